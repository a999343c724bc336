/*
 * Failure screen: on first activation it fills brief and failure description from the current
 * scene once the game has started, then hides itself.
 */
using UnityEngine;

public class FailedMenu : SubMenu {
    public static FailedMenu instance;

    private void Awake() {
        instance = this;
    }

    public override void FirstActivate() {
		if (GameController.started) {
			txtBrief.text = MenuUI.curScene.sceneData.brief;
			txtDescription.text = MenuUI.curScene.sceneData.failedDescription;
		}
		Disable ();
	}

    public override void UpdateData() {
    }
}
