/*
 * Holds the give and take objects, the two participants, and their arrival and death flags,
 * reachable through a static instance.
 */
using UnityEngine;

public class GiveTakeParent : ActionParent {
    public GameObject give; public GameObject take;
    public GameObject giver; public GameObject taker;

    public static GiveTakeParent instance;

    public bool giverCame; public bool takerCame;
    public bool giverIsDead; public bool takerIsDead;

	// Use this for initialization
	void Awake ()
    {
        instance = this;	
	}

    /// <summary>
    /// Clears the static reference so nothing reads a destroyed instance.
    /// </summary>
    void OnDestroy()
    {
        instance = null;

    }

}
