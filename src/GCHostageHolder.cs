/*
 * A game controller whose Awake runs the shared setup and then registers itself as the static
 * GameController.gc.
 */
using UnityEngine;

public class GCHostageHolder : GameController 
{	
	void Awake () {
		BaseAwake();
		GameController.gc = this;
	}
}
