using System.Collections;
using UnityEngine;

/// <summary>
/// An enemy that attacks the player. Once it notices him (a shot near it, a hit, or from the start
/// when its spawn sets an aimTime) it aims for aimTime (else GSet's minAimTime..maxAimTime), then fires:
/// while it fires it counts in numberEnemiesFiring, which keeps GameController's damage loop going.
/// </summary>
public class EnemyA : EnemyC
{
	public static int numberEnemiesFiring;
	public bool isFiring;
	bool attacking;

	public override void SetStartState()
	{
		if (aimTime >= 0) Alert();
		else base.SetStartState();
	}

	public override void GetHit()
	{
		Alert();
	}

	public override void Alert()
	{
		if (attacking || isDead) return;
		attacking = alreadyNoticePlayer = true;
		StartCoroutine(AimAndFire());
	}

	IEnumerator AimAndFire()
	{
		actionState = Humanstate.aim;
		SetSpeedOnAction();
		yield return new WaitForSeconds(aimTime >= 0 ? aimTime : Random.Range(GSet.gs.minAimTime, GSet.gs.maxAimTime));
		if (isDead) yield break;
		actionState = Humanstate.attack;
		SetSpeedOnAction();
		isFiring = true;
		numberEnemiesFiring++;
		GameController.gc.CheckHurtCoroutine();
		if (!alreadySetMuzzle) SetMuzzle();
		SchedulePlayFireSound();
	}

	/// <summary>
	/// CheckHurtCoroutine after EnemyADead clears the loop's flag once nobody fires any more, so a
	/// later attacker starts it again.
	/// </summary>
	public override void Dead(int suffix)
	{
		base.Dead(suffix);
		if (!isFiring) return;
		isFiring = false;
		numberEnemiesFiring--;
		GameController.gc.EnemyADead();
		GameController.gc.CheckHurtCoroutine();
	}
}
