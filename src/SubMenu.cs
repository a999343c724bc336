/*
 * Base menu panel component with shared text fields, empty overridable hooks, and self-hiding.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubMenu : MonoBehaviour {
	public Text txtTitle, txtBrief, txtDescription, txtReward, txtHeadShot,txtPremium;

	public virtual void FirstActivate(){
	}
	public void Disable() {
		// Deactivates the whole game object, hiding the panel and its children.
		gameObject.SetActive (false);
	}

	public virtual void UpdateData()
	{
	}
}
