/*
 * Passes its isOnVehicle flag to each direct child that has an HSpawn, then activates that child.
 */
using UnityEngine;

public class SpawnExtra : SpawnParent
{
    public override void Active()
    {
        foreach (Transform child in transform)
        {
            HSpawn hs = child.GetComponent<HSpawn>();
            if (hs)
            {
                hs.isOnVehicle = isOnVehicle;
                hs.Active();
            }
        }
    }
}
