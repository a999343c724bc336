/*
 * Pause screen: on first activation it briefly enables the option menu so it can initialise,
 * prepares the test menus when testing, then hides itself. Once the game has started it also fills
 * the mission brief, description and photos from the current scene. Click handlers toggle the
 * settings button and the money and gem test sub-menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : SubMenu {
	public static PauseMenu instance;
	public GameObject settingsButton;
	public OptionMenu optionMenu;
	public TestMenu testMenu;
	public TestMenuMoneyGem testMoneyGemMenu;
	public Image humanImage, sceneImage;
	public GameObject objHumanImage, objsceneImage;
	private void Awake() {
		instance = this;
	}

	public void SetSettingsButton(bool active) {
		settingsButton.SetActive(active);
	}

	public void ClickButtonSettings() {
		SetSettingsButton (false);
		optionMenu.gameObject.SetActive (true);
	}

	public void ClickBackButton() {
		// Closes the money and gem test sub-menu, then reloads the player's money and gem data
		// through MenuUI.
		ActiveSubMenu(false);
		MenuUI.UpdatePlayerMoneyGemData();
	}

	public void ActiveSubMenu(bool active) {
		testMoneyGemMenu.gameObject.SetActive (active);
		if (active) {
			// Field list setup runs only when the sub-menu is opened.
			testMoneyGemMenu.SetLstTestField ();
		}

	}

	public override void FirstActivate() {
		//apply data only one time , we need to activate the obj to set the field into uiBase
		optionMenu.gameObject.SetActive (true);
		optionMenu.FirstActivate ();
		optionMenu.gameObject.SetActive (false);
		//for testing menu
		if (UIG.isTesting) {
			if (testMenu) {
				testMenu.gameObject.SetActive (true);
				testMenu.SetLstTestField ();
			}
			if (testMoneyGemMenu) {
				// The money and gem test menu starts hidden; it is opened through
				// ActiveSubMenu(true).
				ActiveSubMenu (false);
			}
		}
		if (GameController.started) {
			Debug.Log("set brief text "+MenuUI.curScene.sceneData.brief);

			txtBrief.text = MenuUI.curScene.sceneData.brief;
			// Only the description passes through StaticCheck.ConvertLineEnd; the brief is shown
			// as stored.
			txtDescription.text = StaticCheck.ConvertLineEnd(MenuUI.curScene.sceneData.description);
			MissionDetail.SetActivePhotoIfExist (objHumanImage, MenuUI.curScene.sceneData.humanPhoto);
			MissionDetail.SetActivePhotoIfExist (objsceneImage, MenuUI.curScene.sceneData.scenePhoto);
		}
		Disable ();
	}
}
