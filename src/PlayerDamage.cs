/*
 * Tracks the player's hit points and handles a single death, which ends control and fails the
 * mission.
 */
using UnityEngine;

public class PlayerDamage : DamManage
{

    public bool alreadyDead;


    public bool endGame;


    public GameObject deadCorpse;

    public static PlayerDamage instance;

    public void SetHitPoint()
    {
        hitPoints = GSet.gs.playerHitPoint;
    }

    void Awake()
    {
        instance = this;

    }
    public override void ApplyDamage(float damage)
    {
        // Damage is ignored once hit points are at or below zero or when endGame is set. For
        // example, 100 hit points take three hits of 30 to reach 10, and a fourth hit leaves -20
        // and calls Dead.
        if (hitPoints <= 0 || endGame)
            return;
        hitPoints -= damage;
        if (hitPoints <= 0f && !alreadyDead)
        {
            Dead();
        }

    }

    public override void Dead()
    {
        // alreadyDead makes the death steps run only once, even if Dead is called directly more
        // than once.
        if (alreadyDead)
            return;
        alreadyDead = true;

        // Disables input, spawns the corpse, hides the current gun and turns off the action
        // cameras before the mission is marked failed.
        FPSInputController.fpsinput.DisableControl(true);
        Instantiate(Stuffs.stu.deadPlayer, transform.position, transform.rotation);
        GunHanddle.gunhandle.curGunObject.SetActive(false);
        AS_ActionCamera.aac.DisableAllCamera();

        GameController.gc.SetMissionStatusFailed();

    }


}
