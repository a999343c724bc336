/*
 * A hostage citizen that stays in a held animation, switches to a released animation when its
 * captor dies first, and tells its captor when it dies itself. The update and hit-reaction
 * overrides are empty, so this citizen does nothing per frame and does not react to shots.
 */
using System.Collections.Generic;
using UnityEngine;

public class CitizenH : Citizen
{
	public void HitByEnemyHoldMe(){
	}

	public override void Update(){
	}

	public override void ReactionToHit(Vector3 firePos,Vector3 hitPos,List<Vector3> lstHittedPos,bool hasHitted,bool gunSilence){

	}

	public override void ReactionToHit(){

	}

	public override void OnDestroy(){
		GameController.OnSlowMotion -= SlowAnimation;
		GameController.OnVerySlowHostageMotion -= VerySlowHostageMotion;
		base.OnDestroy();
	}

	public override void SetFirstAnim(){
		// Drops the general slow-motion handler and listens only for the hostage-specific one.
		// OnDestroy removes both subscriptions.
		GameController.OnSlowMotion -= SlowAnimation;
		GameController.OnVerySlowHostageMotion += VerySlowHostageMotion;
		dieAnimSelect = 3;
		hit_Head.layer = LayerMask.NameToLayer("HeadHostage");
		base.SetFirstAnim();
		anim.SetFloat("actionSel",ActionAnim.HostageBeingHeld);
	}

	public void EnemyHoldMeDead(){
		if(isDead) return;

        anim.SetTrigger("Action");
		anim.SetFloat("actionSel",ActionAnim.HostageReleased);
	}
	
	public override void Dead (int suffix){
		hitPoints = 0;
        isDead = true;
		// When the captor is an EnemyH, it stops its pending attack timer and, unless it is being
		// hit, drops its gun.
		if(hosHolder.enemy){
			EnemyH holder = hosHolder.enemy.GetComponent<EnemyH>();
			if(holder){
				holder.MyHostageDead();
			}
		}

		base.Dead(suffix);
	}
}
