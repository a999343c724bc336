/*
 * Holds the shared waypoint list, loop flag, indicator and travel time that HeliControl reads
 * through the static instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathControl : MonoBehaviour
{

    public static PathControl instance;
    public bool isLooped;

    public GameObject indicator;
    public List<Vector3> lstWpNodes;
    public float time = 35;
    void Awake()
    {
        instance = this;
    }
}
