/*
 * Picks and applies materials for an accessory or body mesh. A material goes to every renderer in
 * meshList when that list has entries, and otherwise to the single renderer SetMesh finds. Chosen
 * matList indices are appended to curListIndexMatSet. SetOnDrop turns an attached item into a
 * loose physics object that is destroyed three seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatSelect : Accessories {
	public List<MeshParts> listBodyParts;

	public List<SameMat> listMatSet;

    public int curIndexMatSet;
    public List<int> curListIndexMatSet = new List<int>();

	//single mat set

	public List<GameObject> meshList = new List<GameObject>();
	public List<Material> matList = new List<Material>();
	public List<Texture> texlist = new List<Texture>();

	public GameObject mesh;
	public Renderer meshRen;
	public Material curMat;

	public GameObject colliderObject;

	public void SetOnDrop()
	{
		transform.parent = null;
		GetComponent<Rigidbody>().isKinematic = false;
		colliderObject.GetComponent<Collider>().enabled = true;
		Destroy(gameObject, 3f);
	}
    public virtual void SetTexture(Material curMat) {
        // Does nothing while matList is empty, even though curMat itself need not come from
        // matList.
        if (matList.Count > 0)
        {
            //change all renderer
            if (meshList.Count > 0)
            {
                foreach (GameObject go in meshList)
                {
                    go.GetComponent<Renderer>().material = curMat;
                }
            }
            else
            {
                SetMesh();
                meshRen.material = curMat;
            }
        }
    }
    public void NoticeInvalidMat()
    {
        Debug.Log("invalid mat");
        GameController.gc.PauseUnityEditor();
    }
	public virtual void SetTexture(List<Material> listValidMat) {
        if (listValidMat.Count > 0)
        {

            int randomIndex = UnityEngine.Random.Range(0, listValidMat.Count);
            curMat = listValidMat[randomIndex];
            // A pick that is missing from matList still records -1 after NoticeInvalidMat.
            var index  = matList.IndexOf(curMat);
            if(index < 0) {
                NoticeInvalidMat();
            }


            curListIndexMatSet.Add(index);
            if (meshList.Count > 0)
            {
                foreach (GameObject go in meshList)
                {
                    go.GetComponent<Renderer>().material = curMat;
                }
            }
            else
            {
                SetMesh();
                meshRen.material = curMat;
            }
        }
	}
	public virtual void SetRandomMat() {
        // MatParts and MatHumanUniform are excluded because they paint their own meshes before
        // calling down here.
        if (matList.Count > 0 && !(this is MatParts) && !(this is MatHumanUniform))
        {
            var index = UnityEngine.Random.Range(0, matList.Count);
            curListIndexMatSet.Add(index);
            if (meshList.Count > 0)
            {
                foreach (GameObject go in meshList)
                {
                    go.GetComponent<Renderer>().material = curMat = matList[index];
                }
            }
            else
            {
                SetMesh();
                meshRen.material = curMat = matList[index];
            }
        }
	}

	/// <summary>
	/// With no mesh assigned, the first Renderer from GetComponentInChildren is used; that search
	/// includes this object itself. Its GameObject is cached for later calls, and such a renderer
	/// must exist.
	/// </summary>
	public virtual void SetMesh() {
		if(!mesh) {
			meshRen = GetComponentInChildren<Renderer>();
			mesh = meshRen.gameObject;
		}
		else {
			meshRen = mesh.GetComponent<Renderer>();
		}
	}
}
