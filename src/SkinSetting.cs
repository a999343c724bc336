/*
 * Serializable skin settings with data only: two flags, two prefabs, a material and a SameMat list
 * for each of human, backpack and Rbag, and index and material lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkinSetting{
	public bool hasBackpack;
	public bool hasRBag;
	
	public GameObject specificPrefab;
	public GameObject citizenPrefab;
	
	public Material humanMat;
	public Material backpackMat;
	public Material RbagMat;

	[HideInInspector]
	public int matIndex;

	public List<SameMat> humanMatSet;
	public List<SameMat> backpackMatSet;
	public List<SameMat> RbagMatSet;

	public List<int> matHumanIndexLst = new List<int>();
	public List<Material> matLists = new List<Material>();
	public List<int> matPartsIndexLst = new List<int>();
}
