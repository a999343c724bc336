/*
 * Sets up a spawned human's carried items and materials. SetTex turns the HSpawn role and skin
 * settings into flags for a backpack, hand bag, gun, pistol or phone, then picks a material path.
 * Each path leads to SetAccesories, which creates the flagged items once under their grab points
 * and gives them materials. MatHumanUniform applies one random index across groups of meshes.
 * MatParts picks a material for each body part.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatHuman : MatSelect {
	public bool isEnemy;

	
	public bool hasBackpack;
	public bool hasRbag;
	public bool hasGun;
	public bool hasPistol;
	public bool hasMobile;
	public bool hideGun;
	public bool randomMatbackpack;
	public bool randomMatRbag;
	public bool isCorpse;

	public GameObject grabBack;
	public GameObject grabRhand;
	public GameObject grabGun;
	public GameObject grabPistolHos;
	public GameObject grabMobile;
	public GameObject grabNpistol;

	public string gunStringHandle;
	
	[HideInInspector] public GameObject gunObject;
	[HideInInspector] public GameObject gunHandle;
	[HideInInspector] public GameObject gunPrefab;
	[HideInInspector] public List<GameObject> rigidObjects;
	public List<GameObject> subColliders;

	public GameObject deadCorpse;
	public GameObject hit_Head;
	public GameObject lookAt;
	public GameObject camPos;

	public  GameObject backpack;
	public  GameObject rbag;
	public  GameObject rifle;
	public  GameObject pistol;
	public  GameObject mobile;

	public Human hc;

	public SkinSetting skinSettingTemp;

	public bool alreadyInstallAccesories;

	public bool hasAccesoriesMat;

	/// <summary>
	/// Attaches a bag handed over from elsewhere: it is moved under the right-hand grab point with
	/// zeroed local position and rotation, added to the Human's accessories and marked as carried.
	/// </summary>
	public void SetBagReceiver(GameObject rbagReceive) {
		rbag = rbagReceive;
		rbagReceive.transform.SetParent(grabRhand.transform);
		rbagReceive.transform.localPosition = Vector3.zero;
		rbagReceive.transform.localEulerAngles = Vector3.zero;
		rbagReceive.transform.localScale = Vector3.one;
		GetComponent<Human>().accessories.Add(rbagReceive);
		hasRbag = true;
	}
	public void GiveTakeDone()
	{
		GetComponent<Human>().GiveTakeDone();
	}
	/// <summary>
	/// A hit_Head set on this component replaces the Human's. In both cases pivotHead becomes the
	/// parent of the Human's hit_Head, so that hit_Head must exist.
	/// </summary>
	public void SetHitHead() {
		if(hit_Head) {
			hc.hit_Head = hit_Head;   
		}
		hc.pivotHead = hc.hit_Head.transform.parent.gameObject;
	}
	//for custom spawn of human
	
	public void SetTex(HSpawn hspawn, bool isEnemy, Human hc) {
		skinSettingTemp = hspawn.skinSetting;
		// When the skin has either bag material, SetAccesories later forces the matching bag flag
		// through ActivateAccessoriesOnMat.
		if(skinSettingTemp.RbagMat || skinSettingTemp.backpackMat) {
			hasAccesoriesMat = true;		
		}
		SetHitHead();
		if(hspawn.isTest) {
			Debug.Log("TEST");
		}
		if(isEnemy) {
			// Only the first matching role applies. Flags a branch does not touch, and all flags
			// when no role matches, keep their inspector values.
			if(hspawn.canAttack || hspawn.chaser || hspawn.isSniper || hspawn.isGuard || hspawn.isEnemyWar) {
				hasGun = true;
				gunPrefab = Stuffs.stu.gun;
				gunStringHandle = "rifle";
				gunHandle = grabGun;
				
				hasBackpack = hasRbag = false;
			} 
			else if(hspawn.isHostageHolder) {
				hasGun = true;
				hasPistol = true;
				gunPrefab = Stuffs.stu.pistol;
				gunStringHandle = "pistol";
				// The hostage holder's pistol goes on the holster point with the "pistol" handle;
				// hunters below use the same prefab on grabNpistol.
				gunHandle = grabPistolHos;
				hasBackpack = hasRbag = false;

			}
			else if(hspawn.isDrivingCar || hspawn.isDrivingHeli) {
				hasGun = false;
				hasBackpack = hasRbag = false;
			}
			else if(hspawn.mobileBomber) {
				hasMobile = true;
				hasBackpack = hasRbag = false;
			}
			else if(hspawn.giver) {
				hasRbag = true;
				hasBackpack = false;
			}
			else if(hspawn.taker) {
				hasRbag = hasBackpack = false;
			}
			else if(hspawn.hunter) {
				hasGun = true;
				hasPistol = true;
				gunPrefab = Stuffs.stu.pistol;
				gunStringHandle = "Npistol";
				gunHandle = grabNpistol;
				hasBackpack = hasRbag = false;
			}
		}
		else {
			if(hspawn.isHostageHolder) {
				hasBackpack = hasRbag = false;
			}
			else if(hspawn.isPoliceCitizen || hspawn .isNotFirePolice) {
				hasGun = true;
				gunPrefab = Stuffs.stu.gun;
				gunStringHandle = "rifle";
				gunHandle = grabGun;
				hasBackpack = hasRbag = false;
			}
			else if(hspawn.giver) {
				hasRbag = true;
				hasBackpack = false;
			}
			else if(hspawn.targetCitizen) {
				hasRbag = true;
			}
			else if(!hspawn.hasNoAccesories) {
				// With bagAppearChance 0.3, about three in ten such citizens get a backpack; the
				// others keep their inspector flags.
				var appear = Random.Range(0f, 1f) < LevelSettings.bagAppearChance;
				if(appear) {
					hasBackpack = true;
					hasRbag = false;
				}
			}
		}


		// A specific-prefab skin that has its own body material or material list is applied as
		// given. Every other spawn gets a material chosen by SetMatOnHumanPrefab.
		if(hspawn.skinSetting.specificPrefab) {
			if(hspawn.skinSetting.humanMat || hspawn.skinSetting.matLists.Count > 0) {
				SetTexture(hspawn.skinSetting);
			}
			else 
				SetMatOnHumanPrefab(hspawn, hc);
		}
		else 
			SetMatOnHumanPrefab(hspawn, hc);
	}
	/// <summary>
	/// Prefabs registered in skinsByPrefab get a material not already used by their preset skins; others
	/// get any random material.
	/// </summary>
	public void SetMatOnHumanPrefab(HSpawn hspawn, Human hc) {
		if(GameController.gc.skinsByPrefab.ContainsKey(hspawn.humanprefab))
			SetTexture(hspawn.humanprefab, hc);
		else 
			SetRandomMat(hc);
	}

	public GameObject InstallSetParent(GameObject prefabObj, Transform parent, Vector3 localScale) {
		// The object is created at the parent's position, and SetParent keeps the world position,
		// so the local position ends up zero. Local rotation and scale are then set relative to
		// the parent.
		GameObject newObj = Instantiate(prefabObj, parent.position, Quaternion.identity);
		newObj.transform.SetParent(parent);
		newObj.transform.localScale = localScale;
		newObj.transform.localEulerAngles = Vector3.zero;
		return newObj;
	}

	public void InstallAccesories() {
		// Set first, so later SetAccesories calls skip installing.
		alreadyInstallAccesories = true;

		hc = GetComponent<Human>();

		if(hasBackpack) {
			backpack = InstallSetParent(Stuffs.stu.backpack, grabBack.transform, Vector3.one);
			backpack.GetComponent<Accessories>().handle = "HandleBack";
			hc.accessories.Add(backpack);
		}
		if(hasRbag) {
			rbag = InstallSetParent(Stuffs.stu.rbag, grabRhand.transform, Vector3.one);
			rbag.GetComponent<Accessories>().handle = "HandleRHand";
			hc.accessories.Add(rbag);
		}
		// gunPrefab and gunHandle are set by SetTex, so hasGun needs them assigned first. A hidden
		// gun is still created and registered, only deactivated.
		if(hasGun) {
			gunObject = InstallSetParent(gunPrefab, gunHandle.transform, Vector3.one);
			SetHeadGun(gunObject);

			gunObject.GetComponent<Accessories>().handle = gunStringHandle;

			gunObject.GetComponent<EWeapon>().hasLaser = hc.hasLaser;
			hc.accessories.Add(gunObject);
			if(hideGun) {
				gunObject.SetActive(false);
			}
		}
		else if(hasMobile) {
			if(!grabMobile) {
				grabMobile = grabRhand.transform.parent.gameObject;
			}
			mobile = InstallSetParent(Stuffs.stu.mobile, grabMobile.transform, Vector3.one);
			hc.accessories.Add(mobile);
		}
	}
	public void SetHeadGun(GameObject gunObject) {
		hc.headGun = gunObject.GetComponent<EWeapon>().headGun;
	}

	public void SetRandomAccesoriesMat(Human hc) {
		if(hasBackpack) {
			backpack.GetComponent<MatSelect>().SetRandomMat();
		}
		if(hasRbag) {
			rbag.GetComponent<MatSelect>().SetRandomMat();
		}
	}

	/// <summary>
	/// With matList [A, B, C] and preset skins using A and C, only B can be picked. List.Remove
	/// drops one occurrence and ignores materials that are not present. If nothing remains,
	/// base.SetTexture changes nothing, but accessories are still set up.
	/// </summary>
	public virtual void SetTexture(GameObject humanprefab, Human hc) {
		List<Material> listValidMat = new List<Material>();
		foreach(Material mat  in matList) {
			listValidMat.Add(mat);
		}
		foreach(SkinSetting skin in GameController.gc.skinsByPrefab[humanprefab]) {
			listValidMat.Remove(skin.humanMat);
		}
		base.SetTexture(listValidMat);
		SetAccesories();
	}
	/// <summary>
	/// The order matters: skin bag materials first fix the bag flags, then the items are installed
	/// once, then their materials are applied.
	/// </summary>
	public void SetAccesories() {
		if(hasAccesoriesMat) {
			ActivateAccessoriesOnMat(skinSettingTemp);
		}
		if (!alreadyInstallAccesories) {
			InstallAccesories();
		}
		SetAccessories(skinSettingTemp);
	}
	public virtual void SetRandomMat(Human hc) {
		// MatSelect.SetRandomMat skips MatParts and MatHumanUniform. Subclasses that paint their
		// meshes first and then call here keep those materials and only get the accessory setup.
		base.SetRandomMat();
		SetAccesories();
	}

	/// <summary>
	/// Only the first recorded index is used.
	/// </summary>
	public virtual void SetTexture(List<int> lstIntMatSet) {
		SetMesh();
		meshRen.material = matList[lstIntMatSet[0]];
	}

	public virtual void SetTexture(int intMatSet) {
		SetMesh();
		meshRen.material = matList[intMatSet];
	}

	public override void SetTexture(Material curMat) {
		SetMesh();
		meshRen.material = curMat;
	}
	public void ActivateAccessoriesOnMat(SkinSetting skinSetting) {
		//Setup Accesories (bag, or vest, or no bag)
		if(skinSetting.backpackMat) {
			hasBackpack = true;
			hasRbag = false;
		} else if (skinSetting.RbagMat) {
			hasRbag = true;
			hasBackpack = false;
		}
	}
	/// <summary>
	/// A backpack or bag without a skin material gets a random one from its own MatSelect list. The
	/// hand-bag skin material is applied only when the bag object exists.
	/// </summary>
	public void SetAccessories(SkinSetting skinSetting) {
		if(skinSetting.backpackMat) {
			backpack.GetComponent<MatSelect>().SetTexture(skinSetting.backpackMat);
			Debug.Log("set backpack mat" + gameObject + skinSetting.backpackMat + " " + backpack);
		}
		else if(backpack || hasBackpack) {
			backpack.GetComponent<MatSelect>().SetRandomMat();
		}

		if(skinSetting.RbagMat && rbag) {
			rbag.GetComponent<MatSelect>().SetTexture(skinSetting.RbagMat);
		}  
		else if(rbag || hasRbag) {
			rbag.GetComponent<MatSelect>().SetRandomMat();
		}
	}

	public virtual void SetTexture(SkinSetting skinSetting) {

		// Without humanMat the body keeps its current material and only accessories are handled. A
		// material missing from matList records index -1 after NoticeInvalidMat.
		if(skinSetting.humanMat) {
			SetMesh();
			curMat = skinSetting.humanMat;
			meshRen.material = curMat;

			var index = matList.IndexOf(curMat);
			if(index < 0) {
				NoticeInvalidMat();
			}
			curListIndexMatSet.Add(index);
		}
		SetAccesories();
	}
	private void Awake() {
		if(!grabMobile) {
			grabMobile = grabRhand.transform.parent.gameObject;
		}
	}
}
/// <summary>
/// Keeps several mesh groups in step. Each SameMat holds its meshes and its candidate materials,
/// and one shared index picks the material in every group.
/// </summary>
public class MatHumanUniform : MatHuman {
	public List<SameMat> listUniform; 
	public void SetMatFromIndex(SameMat samemat) {
		foreach(GameObject go in samemat.sameMeshList) {
			go.GetComponent<Renderer>().material = samemat.randomMatList[samemat.index];
		}
	}
	public override void SetTexture(List<int> lstIntMatSet) {
		foreach(SameMat samemat in listUniform) {
			samemat.index = lstIntMatSet[0];
			SetMatFromIndex(samemat);
		}
	}

	public override void SetTexture(int curIndexMatSet) {
		foreach(SameMat samemat in listUniform) {
			samemat.index = curIndexMatSet;
			SetMatFromIndex(samemat);
		}
	}

	public override void SetRandomMat(Human hc) {
		// The index range comes from the first group, so every group's randomMatList needs at
		// least that many entries. A first list of 4 gives rd between 0 and 3.
		var rd = Random.Range(0, listUniform[0].randomMatList.Count);
		Debug.Log("sett RANDOM " + rd + "NAME" + gameObject);
		curListIndexMatSet.Add(rd);
		foreach(SameMat samemat in listUniform) {
			samemat.index = rd;
			foreach(GameObject go in samemat.sameMeshList) {
				go.GetComponent<Renderer>().material = samemat.randomMatList[rd];
			}
		}
		base.SetRandomMat(hc);
	}
}
/// <summary>
/// Picks one material for each body part. listBodyParts pairs each part's meshes with its candidate
/// materials. curListIndexMatSet records the chosen indices in part order, and curMat tracks part
/// 0.
/// </summary>
public class MatParts : MatHuman {

	/// <summary>
	/// lstIntMatSet needs one index for each body part, in part order.
	/// </summary>
	public override void SetTexture(List<int> lstIntMatSet) {
		if(listBodyParts.Count > 0) {
			for(int i = 0; i < listBodyParts.Count; i++) {
				MeshParts meshParts = listBodyParts[i];
				StaticCheck.SetTextureList(meshParts.meshLists, meshParts.matLists[lstIntMatSet[i]]);
			}
		}
	}

	/// <summary>
	/// The skin's materials cover the first parts in order, and the remaining parts get random
	/// ones. With three parts and one skin material, there is one fixed choice, two random ones and
	/// three recorded indices. The skin must not list more materials than there are parts.
	/// </summary>
	public override void SetTexture(SkinSetting skinSetting) {
		List<Material> matLists = skinSetting.matLists;
		if(matLists.Count > 0) {
			for(int i = 0 ; i < matLists.Count; i++) {
				if(i == 0) {
					curMat = matLists[i];
				}
				MeshParts meshParts = listBodyParts[i];
				var index = meshParts.matLists.IndexOf(matLists[i]);
				if(index < 0) {
					NoticeInvalidMat();
				}
				curListIndexMatSet.Add(index);
				StaticCheck.SetTextureList(meshParts.meshLists, matLists[i]);
			}
		}
		
		if(matLists.Count < listBodyParts.Count) {
			Debug.Log("hereeeeeeeeee" + gameObject);
			for(int i = matLists.Count; i < listBodyParts.Count; i++) {
				MeshParts meshParts = listBodyParts[i];
				var index = Random.Range(0, meshParts.matLists.Count);

				if(i == 0) {
					curMat = meshParts.matLists[index];
				}

				meshParts = listBodyParts[i];
				curListIndexMatSet.Add(index);

				StaticCheck.SetTextureList(meshParts.meshLists, meshParts.matLists[index]);
			}
		}
		SetAccesories();
	}

	public override void SetRandomMat(Human hc) {
		if(hc.isTest) {
			Debug.Log("LKJLLLLLLLLLLLLLLLLLLAAA NON Human Prefab");
		}
		// With no body parts this returns before the base call, so accessories are not set up.
		if(listBodyParts.Count <= 0) {
			return;
		}
		for(int i = 0; i < listBodyParts.Count; i++) {
			MeshParts meshParts = listBodyParts[i];
			var index = Random.Range(0, meshParts.matLists.Count);
			curListIndexMatSet.Add(index);
			StaticCheck.SetTextureList(meshParts.meshLists, meshParts.matLists[index]);
		}
		base.SetRandomMat(hc);
	}

	/// <summary>
	/// Part 0 loses the first material of each preset skin from its candidates, so every preset
	/// skin needs a non-empty matLists. The other parts are chosen freely.
	/// </summary>
	public override void SetTexture(GameObject humanprefab, Human hc) {
		if(hc.isTest) {
			Debug.Log("LKJLLLLLLLLLLLLLLLLLLAAA Human Prefab");
		}
		List<Material> listValidMat = new List<Material>();
		foreach(Material mat in listBodyParts[0].matLists) {
			listValidMat.Add(mat);
		}
		foreach(SkinSetting skin in GameController.gc.skinsByPrefab[humanprefab]) {
			listValidMat.Remove(skin.matLists[0]);
		}
		SetTexture(listValidMat);
		SetAccesories();
	}

	/// <summary>
	/// listValidMat must not be empty: Random.Range(0, 0) returns 0, which would index an empty
	/// list. Only part 0 draws from it; the other parts draw from their own lists.
	/// </summary>
	public override void SetTexture(List<Material> listValidMat) {
		MeshParts meshParts = listBodyParts[0];
		int rd = Random.Range(0, listValidMat.Count);
		curMat = listValidMat[rd];

		StaticCheck.SetTextureList(meshParts.meshLists, curMat);

		var index = meshParts.matLists.IndexOf(curMat);
		if(index < 0) {
			NoticeInvalidMat();
		}
		curListIndexMatSet.Add(index);

		if(listBodyParts.Count < 2) {
			return;
		}
		for(int i = 1; i < listBodyParts.Count; i++) {
			meshParts = listBodyParts[i];
			rd = Random.Range(0, meshParts.matLists.Count);
			curListIndexMatSet.Add(rd);
			StaticCheck.SetTextureList(meshParts.meshLists, meshParts.matLists[rd]);
		}
	}
}
/// <summary>
/// Inspector grouping of one body part's meshes with the materials it can take.
/// </summary>
[System.Serializable]
public class MeshParts
{
	public List<GameObject> meshLists = new List<GameObject>();
	public List<Material> matLists = new List<Material>();
}
/// <summary>
/// Inspector grouping of meshes that share one material; index is the randomMatList position last
/// applied.
/// </summary>
[System.Serializable]
public class SameMat
{
	public int index;
	public List<GameObject> sameMeshList = new List<GameObject>();
	public List<Material> randomMatList = new List<Material>();
}
