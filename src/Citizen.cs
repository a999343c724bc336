using UnityEngine;

/// <summary>
/// A citizen. With stop points it walks between them, idling a while at each; a shot near it sends
/// it running for its escape point. Its death fails the mission (Human.Disappear reports it).
/// </summary>
public class Citizen : Human
{
	public override void ReSet(HSpawn hspawn)
	{
		ReSet(hspawn, false);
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
		if (chosenEscapePoint) StartCoroutine(WaitBeforeRunAway(Random.Range(0.2f, 0.8f)));
	}
}
