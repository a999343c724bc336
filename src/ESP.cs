using UnityEngine;

/// <summary>
/// Parent of the enemy spawn points (ESpawn); GameController activates each active child.
/// </summary>
public class ESP : MonoBehaviour
{
	public static ESP instance;

	void Awake()
	{
		instance = this;
	}
}
