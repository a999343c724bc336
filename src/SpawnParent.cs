/*
 * Base for spawn groups that activate their nested groups when a spawn pass calls Active.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SpawnParent : MonoBehaviour
{
    [HideInInspector]
    public bool isOnVehicle;

    public virtual void Active()
    {
        // Only direct children that are active in the hierarchy are considered. Stop-point groups
        // activate at once, and all other groups wait in laterGroups.
        List<SpawnParent> laterGroups = new List<SpawnParent>();
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeInHierarchy)
                continue;
            SpawnParent spawnParent = child.GetComponent<SpawnParent>();
            if (spawnParent)
            {
                if (spawnParent is EStopParent)
                    spawnParent.Active();
                else
                    laterGroups.Add(spawnParent);
            }
        }
        // Running the other groups second means stop points are already registered when they
        // activate; each group then recurses into its own children.
        foreach(SpawnParent group in laterGroups)
        {
            group.Active();
        }
    }
}
