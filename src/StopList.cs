/*
 * Serializable holder for a list of stop-point GameObjects on one level.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class StopList
{
    public List<GameObject> sameLevelStopList = new List<GameObject>();
}
