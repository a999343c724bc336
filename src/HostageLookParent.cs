using UnityEngine;

/// <summary>
/// Static handle to the most recently awoken instance.
/// </summary>
public class HostageLookParent : MonoBehaviour {
	public static HostageLookParent instance;
	// Use this for initialization
	void Awake () 
	{
		instance = this;
	}
}
