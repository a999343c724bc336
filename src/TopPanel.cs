/*
 * Top menu bar that shows the money and gem balances and handles the back button. Awake stores the
 * instance so UIBase.SetBackRef can record which menu back returns to. BackButtonClick hides
 * MenuUI.curMenu, shows that recorded menu and calls its Activate, which makes it the current
 * menu. While closeOnly is set, back only closes the pay menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : UIBase
{
	public bool hasToDisableBackButton;
	public Text money;
	public Text gem;
	public GameObject backRef;
	public GameObject backButton;
	public GameObject tut_BackButtonObj;
	public GameObject addButton;
	public static TopPanel instance;

	public static bool closeOnly = false;

	void Awake() {
		instance = this;
	}

	public void SetStart()
	{
		closeOnly = false;
		backButton.SetActive(true);
	}

	public void SetAddButton(bool active) {
		addButton.SetActive(active);
	}

	public void SetStartState(){
		SetTutBackButton (false);
	}

	public void SetTutBackButton(bool active){
		tut_BackButtonObj.SetActive (active);
	// Showing the tutorial back button clears MenuUI's tutorial flag.
	if(active){
			MenuUI.tut_BackButton = false;
		}
	}

	public void SetDisPlayMoneyGem()
	{
		money.text = MenuUI.playerMoney.ToString();
		gem.text = MenuUI.playerGem.ToString();
	}

	public void SetActivePurchaseButton() {
		MenuUI.instance.SetPayMenu (true);
	}

	public void UpdatedMoney()
	{
		money.text = MenuUI.playerMoney.ToString();
		gem.text = MenuUI.playerGem.ToString();
	}

    public void BackButtonClick()
    {
		//Pop UpMenu Payment;
		if(closeOnly){
			MenuUI.instance.SetPayMenu (false); return;
		}

		SetTutBackButton (false);
        // With no back target recorded, the click only hides the tutorial back button.
        if (backRef)
        {
			MenuUI.curMenu.SetActive (false);
         	backRef.SetActive(true);
		// The recorded object must carry a UIBase so its Activate can make it the current menu.
		backRef.GetComponent<UIBase>().Activate();
	
        }
    }
}
