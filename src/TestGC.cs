/*
 * Three seconds after Start, sets Time.timeScale to 0.01, which slows all scaled time to one
 * percent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestGC : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(SetTimeScale());	
	}
	
    public IEnumerator SetTimeScale()
    {
        yield return new WaitForSeconds(3);
        Time.timeScale = 0.01f;
    }
}
