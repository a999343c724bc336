/*
 * Base for spawnable vehicles. Start subscribes SlowMotion to GameController's slow-motion event
 * and OnDestroy removes it, while subclasses override SlowMotion and RemoveCircuit.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vehicles : SpawnParent
{
    public bool hasEscaped;

    public List<GameObject> spawnParentList;
    public bool isEnemyCar = true;
    public GameObject camPos;
    public Rigidbody rigid;

    public float timeToSetCameraFollowVehicle;
    public void BaseAwake()
    {
        rigid.useGravity = false;
    }

    public virtual void RemoveCircuit()
    {

    }

    /// <summary>
    /// Activates only the spawn parents that are active in the hierarchy, marking each as riding a
    /// vehicle before calling its Active. Entries without a SpawnParent are skipped.
    /// </summary>
    public override void Active()
    {
        foreach (GameObject go in spawnParentList)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            Debug.Log("active in car" + go);
            SpawnParent sp = go.GetComponent<SpawnParent>();

            if (sp)
            {
                sp.isOnVehicle = true;
                sp.Active();
            }
        }
    }

    public virtual void Start()
    {
        GameController.OnSlowMotion += SlowMotion;
    }

    public virtual void SlowMotion(bool isSlow)
    {
    }

    public virtual void OnDestroy()
    {
        GameController.OnSlowMotion -= SlowMotion;
    }
}
