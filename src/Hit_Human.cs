/*
 * Turns a bullet hit on a human body part into blood decal, splash and flow effects, hit audio and
 * damage on the root object's Human component. BaseAwake must run first, because it sets the
 * tag-based damage multiplier and the root object used for damage lookups. Hits are ignored once
 * hit points reach zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hit_Human : AS_BulletHiter
{
    /// <summary>
    /// Looks up the Human on the root object only when none is cached, then reuses it.
    /// </summary>
    public override DamManage SetDamManage()
    {

        if (!damageManage )
            damageManage = RootObject.GetComponent<Human>();

        return damageManage;
    }

    public void BaseAwake()
    {
        DamageMult = GameController.CheckTagDamage(gameObject.tag);
        if (!RootObject)
        {
            // Prefers the nearest Human ancestor; without one, falls back to the hierarchy's top
            // object.
            if (GetComponentInParent <Human>())
            {
                RootObject = GetComponentInParent<Human>().gameObject;
            }
            else
            {

                RootObject = transform.root.gameObject;
            }
        }
    }

    /// <summary>
    /// Effect-only variant: no damage or audio, and the flow effect is parented to this part.
    /// </summary>
    public void OnHit(RaycastHit hit, Vector3 direction, DamManage damageManage)

    {

        if (damageManage.hitPoints <= 0f)
        {
            return;
        }

        // Blood Decal
        var decal = Instantiate(Stuffs.stu.DecayFX, hit.point, Quaternion.identity);
        // Subtracting 0.2 up tilts the decal toward the ground; direction (0,0,1) gives forward
        // (0,-0.2,1).
        decal.transform.forward = direction - Vector3.up * 0.2f;
        Destroy(decal, LevelSettings.DecayDuration);

        // Blood Splash
        var particle = Instantiate(Stuffs.stu.ParticleHit, hit.point, hit.transform.rotation);
        particle.transform.forward = hit.normal;
        particle.transform.parent = transform;
        particle.name = "FX";

        // Auto destroy timer
        Destroy(particle, LevelSettings.ParticleLifeTime);

        // Blood Flow
        var hitparticle = Instantiate(Stuffs.stu.ParticleFlow, transform.position, hit.transform.rotation);
        hitparticle.transform.SetParent(gameObject.transform);
        Destroy(hitparticle, LevelSettings.ParticleParticleFlowLifeTime);
    }


    /// <summary>
    /// Stores an effect under this part's GameObject name in the manager's dictionary, creating the
    /// list on first use.
    /// </summary>
    public void AddFxToDict (GameObject hitparticle,DamManage damageManage)
    {
        Dictionary<string, List<GameObject>> fxDict = damageManage.fxDict;

        string partName = gameObject.name;

        if (fxDict.ContainsKey(partName))
        {
            fxDict[partName].Add(hitparticle);
        }
        else
        {


            List<GameObject> fxs = new List<GameObject>();
            fxs.Add(hitparticle);
            fxDict.Add(partName, fxs);
        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {


        if (damageManage.hitPoints <= 0f)
        {
            return;
        }

        // Damage is attributed to the pivot object when one is set, else to this part.
        GameObject pivot = pivotObject ? pivotObject : gameObject;

        damageManage = RootObject.GetComponent<Human>();

        // Distance travelled by bullet prefab
        var distance = Vector3.Distance(bullet.pointShoot, hit.point);


        if (Stuffs.stu.DecayFX)
        {// Blood Decal
            var decal = Instantiate(Stuffs.stu.DecayFX, hit.point, Quaternion.identity);
            decal.transform.forward = bullet.initialDirection.normalized - Vector3.up * 0.2f;
            Destroy(decal, LevelSettings.DecayDuration);
        }

        // Blood Splash
        var particle = Instantiate(Stuffs.stu.ParticleHit, hit.point, hit.transform.rotation);
        particle.transform.forward = hit.normal;
        particle.transform.parent = transform;
        particle.name = "FX";

        // Auto destroy timer
        Destroy(particle, LevelSettings.ParticleLifeTime);

        // Blood Flow
        if (Stuffs.stu.ParticleFlow)
        {

            var hitparticle = Instantiate(Stuffs.stu.ParticleFlow, transform.position, hit.transform.rotation);
            // Here the flow effect follows the bullet, not the body part.
            hitparticle.transform.SetParent(bullet.transform);
            Destroy(hitparticle, LevelSettings.ParticleParticleFlowLifeTime);
        }





        AddAudio(hit.point);

        if (damageManage)
        {
            Debug.Log("oNHITTTTTTTTTTTTTTTTTTTT");
            // Final damage is bullet damage times the tag multiplier; 20 with multiplier 1.5 gives
            // 30.
            var dmg = bullet.Damage * DamageMult;
            damageManage.ApplyDamage(dmg, bullet.transform.forward * bullet.HitForce, pivot, distance, Suffix, bullet);
        }

    }


}
