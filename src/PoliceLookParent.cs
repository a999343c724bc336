/*
 * In Awake, collects the direct children that are active at that moment. Children activated later
 * are not added to the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoliceLookParent : MonoBehaviour {
    public List<GameObject> lstPoliceLookObject = new List<GameObject>();
    // Use this for initialization
    void Awake () 
	{
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeInHierarchy)
                continue;
            lstPoliceLookObject.Add(child.gameObject);
        }
	}
}
