/*
 * Arm and leg hit receiver whose Awake only runs shared human setup.
 */
using UnityEngine;

public class HitArmLeg : Hit_Human
{

    public new void Awake()
    {
        BaseAwake();

    }



}
