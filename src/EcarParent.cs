/*
 * Spawns one vehicle under this object in Awake and keeps itself reachable through a static
 * instance.
 */
using UnityEngine;

public class EcarParent : SpawnParent
{
    public static EcarParent instance;

    public bool isHeli;
    public int prefabNumber;
    void Awake()
    {
        GameObject vehicle = null;
        instance = this;
        // The prefab comes from Stuffs.stu, so Stuffs must already be set when this Awake runs,
        // and prefabNumber must be a valid index into the chosen list.
        if (isHeli)
        {
            vehicle = Instantiate(Stuffs.stu.heliPrefabs[prefabNumber]);
        }
        else
        {
            vehicle = Instantiate(Stuffs.stu.carPrefabs[prefabNumber]);
        }
        vehicle.transform.position = transform.position;
        // The vehicle is placed at the parent's position, then parented, then given zero local
        // rotation, so it faces the same way as this object.
        vehicle.transform.parent = transform;
        vehicle.transform.localEulerAngles = Vector3.zero;
    }

    void OnDestroy()
    {
        instance = null;

    }
}
