using UnityEngine;

/// <summary>
/// Parent of the citizen spawn points (CSpawn); GameController activates each active child.
/// </summary>
public class CSP : MonoBehaviour
{
	public static CSP instance;

	void Awake()
	{
		instance = this;
	}
}
