using UnityEngine;

/// <summary>
/// Enemy spawn point. Active spawns the skin's specific prefab (else a random enemy prefab) and adds
/// the enemy class its flags name: hostage holder, driver, guard, war enemy, attacker, else a plain
/// enemy. Under a HosHolderParent the enemy becomes the group's holder.
/// </summary>
public class ESpawn : HSpawn
{
	public static int dynamicCount;
	public bool isTargetEnemy;

	public override void Active()
	{
		GameController gc = GameController.gc;
		humanprefab = skinSetting.specificPrefab ? skinSetting.specificPrefab : gc.ePrefabs[Random.Range(0, gc.ePrefabs.Count)];
		Spawn();
		if (isHostageHolder)
			hc = humanObject.AddComponent<EnemyH>();
		else if (isDrivingCar || isDrivingHeli)
			hc = humanObject.AddComponent<EnemyD>();
		else if (isGuard)
			hc = humanObject.AddComponent<EnemyGuard>();
		else if (isEnemyWar)
			hc = humanObject.AddComponent<EnemyWar>();
		else if (canAttack)
			hc = humanObject.AddComponent<EnemyA>();
		else
			hc = humanObject.AddComponent<EnemyC>();
		hc.isTargetEnemy = isTargetEnemy;
		hc.runningAway = runningAway;
		hc.aimTime = aimTime;
		hc.isSniper = isSniper;
		hc.hosHolder = GetComponentInParent<HosHolderParent>();
		if (hc.hosHolder) hc.hosHolder.enemy = humanObject;
		if (isEnemyWar) gc.lstEnemyWar.Add((EnemyWar)hc);
		Spawn(hc);
		if (isFirstTut) ArrowMove.instance.SetEnemyTut(humanObject);
	}
}
