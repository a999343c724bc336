/*
 * A SpawnParent that sets its static instance in Awake and clears it on destroy.
 */
using UnityEngine;

public class StaticSpawnParent : SpawnParent
{
    public static StaticSpawnParent instance;
    void Awake()
    {
        instance = this;

    }

    void OnDestroy()
    {
        instance = null;

    }
}
