/*
 * Play menu hub. Activate sets up the tutorial hints, the back button and the gun display. Each
 * button handler switches the view to another menu element and then disables this menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayMenu : UIBase {
    public static PlayMenu instance;

    public GameObject tut_CheckMissonHere;

	public Button packages;
	public Button upgrades;
	public Button weapons;
	public Button missions;

    private void Awake()
    {
        instance = this;
    }

    public override void Activate() {

        tut_CheckMissonHere.SetActive(MenuUI.tut_CheckYourMissionHere);

        if (TopPanel.instance && MenuUI.tut_BackButton)
        {
            TopPanel.instance.SetTutBackButton(true);
        }
        
        MenuUI.instance.SetGunObj(true);
        GunInfo.upgradeMenuActive = false;

        TopPanel.instance.backButton.SetActive(true);
		// The back button is pointed at the main menu, so leaving this menu returns there.
		TopPanel.instance.backRef = MenuUI.instance.mainMenu.gameObject;

		// The current gun is selected only after the base activation has run.
		base.Activate ();
		MenuUI.instance.SetFirstCurUsingGun (MenuUI.curUsingGunIndex);
	}

    public void UpgradesButtonClick() {
		SwitchMenu ();
		MenuUI.ActivateElement (MenuUI.instance.gunInfo);
		MenuUI.ActivateElement (MenuUI.instance.upgradeMenu);
		Disable ();
	}

	public void PurchaseButtonClick() {
		// Opens the pay menu without switching or disabling this menu.
		MenuUI.instance.SetPayMenu (true);

	}

	public void WeaponsButtonClick() {
		SwitchMenu ();
		MenuUI.ActivateElement (MenuUI.instance.buyMenu);
		MenuUI.ActivateElement (MenuUI.instance.gunInfo);
		Disable ();
	}

	public void MissionButtonClick() {
        // The mission-check tutorial flag is cleared before the switch, so the hint does not come
        // back on the next Activate.
        MenuUI.tut_CheckYourMissionHere = false;
        SwitchMenu ();
		MenuUI.ActivateElement (MenuUI.instance.selectLevelMenu);
		Disable ();
	}
}
