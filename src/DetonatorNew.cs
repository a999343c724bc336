/*
 * Five seconds after Start, the Detonate coroutine spawns the detonator prefab once at this
 * object's position with no rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetonatorNew : MonoBehaviour
{

    public GameObject detonator;


	// Use this for initialization
	void Start ()
    {
        StartCoroutine("Detonate");	
	}

    public IEnumerator Detonate()
    {
        yield return new WaitForSeconds(5);
        Instantiate(detonator, transform.position, Quaternion.identity);
    }
}
