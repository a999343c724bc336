/*
 * A spawn point that instantiates humanprefab at its own transform, parents it there, and
 * registers it with GiveTakeParent as giver or taker when flagged. Spawn(Human) instead configures
 * an existing Human: it copies this point's path lists, sets hit points to 10, adds it to the
 * controller's active list, and then calls ReSet with this spawner.
 */
using System.Collections.Generic;
using UnityEngine;

public class HSpawn : SpawnParent
{	
	[HideInInspector]
	public GameObject humanprefab;
	[HideInInspector]
	public GameObject humanObject;

	public Human hc;
	
	public bool isTest;
	public bool secondSpawn;
	public bool isDynamic;
	public bool canAttack;
	public bool isHostageHolder;
	public bool isDrivingCar;
	public bool isDrivingHeli;
	public bool mobileBomber;
	public bool runningAway;
	public bool chaser;
	public bool giver;
	public bool taker;
	public bool hunter;
	public bool targetCitizen;
	public bool enemyGroup;
	public bool enemyMeet;
	public bool isSniper;
	public bool isGuard;
	public bool isEnemyWar;
	public bool isPoliceCitizen;
	public bool isNotFirePolice;
	public bool isEnemyPrison;
	public bool isWanted;
	public bool isFirstTut;
	public bool hasNoAccesories;

	public SkinSetting skinSetting;

	public bool DynamicSpawn;

	[HideInInspector]
	public bool setScale;

	public float aimTime = -1f;
	public float fireNoDamTime = -1f;
	public float spawnRate;
	public float spawnTime;

	public bool isBusy;
	public float idleStartTime;
	public List<GameObject> stopPoints;
	public List<GameObject> escapePoints;
	public List<GameObject> objectToLooks;

	[HideInInspector]
	public static bool alreadySetTime;
	
	/// <summary>
	/// A single static counter shared by all spawners. It is incremented on each Spawn(Human) call
	/// and never reset here.
	/// </summary>
	public static int count = 0;
	
	public void BaseStart(){
	}

	public void Spawn(Human hc){
		count++;
		
		hc.stopPoints = stopPoints;
		// Hard-coded to 10, independent of GSet.eHitPoint.
		hc.hitPoints = 10f;
		hc.escapePoints = escapePoints;
		hc.objectToLooks = objectToLooks;
		GameController.gc.lstActiveHuman.Add(hc.gameObject);
		
		// The lists and registration are done before ReSet, so ReSet already sees them.
		hc.ReSet(this);
	}

	public override void Active(){
	}

	public virtual void Spawn (){
		humanObject = Instantiate(humanprefab,transform.position,transform.rotation);
		// HosHolderParent.Active sets setScale, so hostage-group humans start at unit scale.
		if(setScale){
			humanObject.transform.localScale = Vector3.one;
		}
		// SetParent without a second argument keeps the world transform, so the scale set above
		// stays as world scale.
		humanObject.transform.SetParent(this.transform);

		if(GiveTakeParent.instance){
			// If both flags are set, giver wins and taker is ignored.
			if(giver){
				GiveTakeParent.instance.giver = humanObject;
			}else if(taker){
				GiveTakeParent.instance.taker = humanObject;
			}
		}
	}
}
