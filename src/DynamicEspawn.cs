using UnityEngine;

/// <summary>
/// An HSpawn subtype with no added behaviour.
/// </summary>
public class DynamicEspawn : HSpawn
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
