using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's bullet. Fire casts along its forward at once: it goes through every human part on
/// the line and stops at the first other collider, so its hits land in the frame of the shot. A shot
/// that will finish the mission is handed to the action camera first, which slows time.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
    /// <summary>
    /// Vehicle scenes double the reach of the bullet.
    /// </summary>
    static float muzzleFactor = 1;
    static int layerMask;

    public Vector3 pointShoot, initialDirection;
    public int Damage;
    public float HitForce, Range;

    public static void SetFactorMuzzle(bool vehicleScene)
    {
        muzzleFactor = vehicleScene ? 2 : 1;
    }

    /// <summary>
    /// The bullet hits what lies on the human, head and non-human layers of Stuffs.
    /// </summary>
    public static void SetStaticVarAtStart()
    {
        layerMask = Stuffs.stu.humanMask.value | Stuffs.stu.headMask.value | Stuffs.stu.nonHumanMask.value;
    }

    public void Fire()
    {
        GameController gc = GameController.gc;
        pointShoot = transform.position;
        initialDirection = transform.forward;
        float reach = Range * muzzleFactor;
        RaycastHit[] hits = Physics.RaycastAll(pointShoot, initialDirection, reach, layerMask);
        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

        List<RaycastHit> humanHits = new List<RaycastHit>();
        List<Vector3> hitPoints = new List<Vector3>();
        int stop = -1;
        for (int i = 0; i < hits.Length && stop < 0; i++)
        {
            AS_BulletHiter hiter = hits[i].collider.GetComponent<AS_BulletHiter>();
            hitPoints.Add(hits[i].point);
            if (hiter && hiter.SetDamManage() is Human)
                humanHits.Add(hits[i]);
            else
                stop = i;
        }

        // The kill-shot check: when these hits will finish the mission, GameController sets inMotion.
        gc.CheckTarget(humanHits.ToArray(), Damage, pointShoot);
        if (gc.inMotion)
        {
            gc.inMotion = false;
            AS_ActionCamera.aac.FollowBullet(this);
        }

        foreach (RaycastHit h in humanHits)
        {
            AS_BulletHiter hiter = h.collider.GetComponent<AS_BulletHiter>();
            transform.position = h.point;
            hiter.OnHit(h, this);
            gc.listEDam.Add(hiter.SetDamManage() as Human);
        }
        transform.position = pointShoot + initialDirection * reach;
        if (stop >= 0)
        {
            transform.position = hits[stop].point;
            AS_BulletHiter hiter = hits[stop].collider.GetComponent<AS_BulletHiter>();
            if (hiter)
                hiter.OnHit(hits[stop], this);
        }

        // Each human counts the largest hit of this shot once; then everyone near the shot or a hit reacts.
        gc.ResetMaxDam();
        gc.SetReaction(pointShoot, transform.position, hitPoints, hitPoints.Count > 0, false);
        gc.CheckClearTarget();
        Destroy(gameObject, LevelSettings.ParticleParticleFlowLifeTime);
    }
}
