using UnityEngine;

/// <summary>
/// Spawns one helicopter or car prefab at this point as a child. prefabNumber must be a valid index
/// into the chosen Stuffs list.
/// </summary>
public class EcarParent : SpawnParent
{
    public static EcarParent instance;

    public bool isHeli;
    public int prefabNumber;
    /// <summary>
    /// Depends on Stuffs.stu already being set when this Awake runs.
    /// </summary>
    void Awake()
    {
        GameObject objectSource = null;
        instance = this;
        if (isHeli)
        {
            objectSource = Instantiate(Stuffs.stu.heliPrefabs[prefabNumber]);
        }
        else
        {
            objectSource = Instantiate(Stuffs.stu.carPrefabs[prefabNumber]);
        }
        objectSource.transform.position = transform.position;
        objectSource.transform.parent = transform;
        objectSource.transform.localEulerAngles = Vector3.zero;
    }

    void OnDestroy()
    {
        instance = null;

    }
}
