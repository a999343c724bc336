using UnityEngine;

/// <summary>
/// Citizen spawn point. Active spawns the skin's specific prefab (else a random citizen prefab) and
/// adds the citizen class its flags name: hostage, police, else a plain citizen. Under a
/// HosHolderParent the citizen becomes the group's hostage.
/// </summary>
public class CSpawn : HSpawn
{
	public override void Active()
	{
		GameController gc = GameController.gc;
		if (skinSetting.specificPrefab)
			humanprefab = skinSetting.specificPrefab;
		else if (isPoliceCitizen)
			humanprefab = gc.policePrefabs[Random.Range(0, gc.policePrefabs.Count)];
		else
			humanprefab = gc.cPrefabs[Random.Range(0, gc.cPrefabs.Count)];
		Spawn();
		if (isHostageHolder)
			hc = humanObject.AddComponent<CitizenH>();
		else if (isPoliceCitizen)
			hc = humanObject.AddComponent<CitizenPolice>();
		else
			hc = humanObject.AddComponent<Citizen>();
		hc.hosHolder = GetComponentInParent<HosHolderParent>();
		if (hc.hosHolder) hc.hosHolder.hostage = humanObject;
		if (isPoliceCitizen) gc.lstPoliceCitizen.Add((CitizenPolice)hc);
		Spawn(hc);
	}
}
