using UnityEngine;

/// <summary>
/// An enemy. With stop points it walks between them, idling a while at each; a shot near it makes
/// it look around (or flee, when its spawn says runningAway). A target enemy's death lowers the
/// targets remaining, counts a headshot when the killing hit was on a part tagged Head, and has the
/// result checked.
/// </summary>
public class EnemyC : Human
{
	public override void ReSet(HSpawn hspawn)
	{
		ReSet(hspawn, true);
	}

	public override void SetStartState()
	{
		if (stopPoints.Count > 0) RandomState();
	}

	public override void RandomState()
	{
		targetPos = SetAgentDestination(stopPoints[Random.Range(0, stopPoints.Count)].transform.position);
		base.RandomState();
		WaitIdle();
	}

	public override void ReachTarget()
	{
		base.ReachTarget();
		WaitIdle();
	}

	void WaitIdle()
	{
		if (isIdle && canSwitchState && !isDead) StartCoroutine(Idle(Random.Range(2f, 5f)));
	}

	public override void ReactionToHit()
	{
		base.ReactionToHit();
		Alert();
	}

	public virtual void Alert()
	{
		if (runningAway)
		{
			StartCoroutine(WaitBeforeRunAway(0.5f));
			return;
		}
		actionState = Humanstate.look;
		SetSpeedOnAction();
	}

	/// <summary>
	/// Takes the damage a shot is about to do: one that kills the last target starts the mission bullet.
	/// </summary>
	public void CheckHit(float damage)
	{
		if (isTargetEnemy && !isDead && damage >= hitPoints && GameController.gc.numberTargetRemaining <= 1)
		{
			GameController.gc.SetMissionBullet();
		}
	}

	public override void Dead(int suffix)
	{
		base.Dead(suffix);
		if (!isTargetEnemy) return;
		if (GameController.countHeadshot && hitobject && hitobject.tag == "Head")
		{
			alreadyHeadShot = true;
			GameController.gc.numberOfHeadshot++;
		}
		GameController.gc.ATargetEnemyDead();
		GameController.gc.StartCoroutine("WaitCheckResult");
	}
}
