/*
 * A captor that shoots its hostage after a delay unless something stops it first. On start it
 * waits attackTime and then attacks, and being hit starts a shorter 0.7-second attack instead. If
 * the captor dies first, the CitizenH switches to its released animation. If the hostage dies
 * first, the captor drops its gun and switches to look. The hostageDead flag is what cancels every
 * pending attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyH : EnemyC
{
	public float attackTime;

	public bool hostageDead;

    /// <summary>
    /// GSet.settings must already be assigned by GSet.GSStart, or this read fails.
    /// </summary>
    public override void SetSpecificVar(){
		if(isOnVehicle){
			attackTime = GSet.settings.e_Holder_attackTime_OnCar;
		}else{
			attackTime = GSet.settings.eHolder_attackTime;
		}
    }

	public IEnumerator WaitForAttackTime(){
		yield return new WaitForSeconds(attackTime);
		// This coroutine is started by its string name, so StopCoroutine("WaitForAttackTime")
		// elsewhere can cancel it.
		if(!hostageDead) AttackHostage();
	}

	public IEnumerator WaitToAttackHostage(){
		yield return new WaitForSeconds(0.7f);
		if(!isDead&&!hostageDead) AttackHostage();
	}

	public override void Update(){}

	public override void ReactionToHit(){
		Debug.Log("reaction to hit enemy h");
		// alreadyReaction limits the 0.7-second delayed attack to one trigger per captor.
		if(alreadyReaction || isDead) return;
		alreadyReaction = true;
		StartCoroutine(WaitToAttackHostage());
	}

	public override void GetHit(){
		if(beingGetHit||isDead) return;
		
		tempState = actionState;
		actionState = Humanstate.hurt;
		anim.SetFloat("hitRandom",1f);

		SetSpeedOnAction();
		SetGetHitVar(true);

		// Stopping and restarting HurtTime by name resets the hurt window on each new hit instead
		// of stacking timers.
		StopCoroutine("HurtTime");
		StartCoroutine("HurtTime");
	}

	public IEnumerator HurtTime(){
		yield return new WaitForSeconds(GSet.gs.hurtTime);
		SetGetHitVar(false);

		// After the hurt window the captor moves on to Humanstate.look.
		actionState = Humanstate.look;
		SetSpeedOnAction();
	}

	public override void SetFirstAnim(){
		dieAnimSelect = (int)ActionAnim.flyingDead;
		base.SetFirstAnim();
		anim.SetFloat("actionSel",ActionAnim.EnemyHoldHostage);
	}
	
	public override void SetStartState(){
		StartCoroutine("WaitForAttackTime");
	}

	public void AttackHostage(){
		// Returns early if the captor has no hit points, there is no hostage, or the hostage is
		// already dead.
		if(hitPoints <= 0 || !hosHolder.hostage || hostageDead) return;
		StopCoroutine("WaitForAttackTime");

		// An inactive hostage returns here after the timer has been stopped, but hostageDead stays
		// false.
		if(!hosHolder.hostage.activeSelf) return;

		hostageDead = true;
		RaycastHit hitInfo;
		Human hostage = hosHolder.hostage.GetComponent<Human>();
		GameObject pivotHead = hostage.pivotHead;
		GameObject hostageHead = hostage.hit_Head;
		Vector3 hitDir = pivotHead.transform.position - headGun.transform.position;

		// Casts from the gun toward the hostage head pivot, up to 10 units, against headMask only.
		// A miss still kills the hostage below, just without the hit effect.
		if(Physics.Raycast(headGun.transform.position, hitDir, out hitInfo, 10f, Stuffs.stu.headMask.value)){
			hostageHead.GetComponent<Hit_Human>().OnHit (hitInfo, -Vector3.up, hostage);
		}

        // For a CitizenH hostage, Dead calls back MyHostageDead on this captor, so the captor then
        // drops its gun unless it is being hit.
        hostage.Dead(1);
	}

	public void MyHostageDead(){
		hostageDead = true;
		if(isDead) return;
		StopCoroutine("WaitForAttackTime");

		if(!beingGetHit){
			DropGun();
			actionState = Humanstate.look;
			SetSpeedOnAction();
		}
	}

	public override void Dead(int suffix){
		// The release animation is requested only for a hostage that is alive and active.
		if(hosHolder.hostage && !hostageDead && hosHolder.hostage.activeSelf) {
			CitizenH citizenH = hosHolder.hostage.GetComponent<CitizenH>();
			if(citizenH){
				citizenH.EnemyHoldMeDead();
			}
		}

		StopCoroutine("WaitForAttackTime");
		base.Dead(suffix);
	}
}
