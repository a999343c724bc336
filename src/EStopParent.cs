/*
 * Registers its stop points with GameController when a spawn pass calls Active, and keeps itself
 * reachable through a static instance.
 */
using UnityEngine;

public class EStopParent : SpawnParent {
    public static EStopParent instance;


    void OnDestroy()
    {
        instance = null;

    }

    /// <summary>
    /// Overrides the base recursion, so Active registers only this object's stop points and does
    /// not activate any child groups.
    /// </summary>
    public override void Active()
    {
        AddToListStopPoint();
    }

    void Awake()
    {
        instance = this;

    }


    public void AddToListStopPoint()
    {
        foreach (Transform child in transform)
        {
            GameObject go = child.gameObject;
            if(!go.activeInHierarchy)
                continue;
            // Each active direct child is stored in the dictionary with the value 0 and is also
            // appended to the list.
            GameController.gc.dicStopPoints.Add(go, 0);
            GameController.gc.lstStopPoints.Add(go);
        }
    }
}
