/*
 * Shared modal dialog with one page per DialogMenu value; SetActiveConfirm shows only the page
 * matching the value and fills it. Whatever is subscribed to the static OnPurchased event receives
 * true from ButtonYes or false from ButtonCancel, once, and then the event is cleared. The confirm
 * pages are filled separately through SetPurchasedInfo. Several buttons hand off to other menus by
 * pressing TopPanel's back button before closing the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour {
    public delegate void PurchasedDelegate(bool purchased);
    /// <summary>
    /// One-shot callback: it is set to null after each answer and when the dialog is destroyed, so
    /// a handler never outlives one purchase or this object.
    /// </summary>
    public static event PurchasedDelegate OnPurchased;

    public static string cantUseTxt = "You <color=#DF7412FF>won't be able to</color> use this weapon until you reach <color=#DF7412FF>";
    public static string MapNameCantUseUntil;
    public Text txtContentCantUseConfirm;
    public Text txtPriceCantUse;
    public Text txtRewardVideo;

    public GameObject gemImageCantUse, moneyImageCantUse;
    public static string notEnoughGem = "GEM";
    public static string notEnoughMoney = "Money";
    public Text notSuitTxt;
    public const string tierTxt = "Your current weapon is not suited for this map, use the gun which has \"TIER\" up to  <color=white>";

    public static Dialog instance;
    public Text txtMoneyGem, txtItemNameConfirm;
    public Text txtNotEnoughTitle, txtNotEnoughPrice;
    public GameObject gemImg, moneyImg;
    public GameObject notEnoughGemImgTop, notEnoughMoneyImgTop;
    public Text txtEquipGunName;
    public Image equipImg;
    public BuyGemMoney curInstance;
    public Transform requireSetParent;
    public GameObject required, tempRequired, confirm, equip, notEnough, requireNotOK, requireGunNotSuit, confirmCantUse, hint, reward,quitConfirmMenu;
    private void OnDestroy() {
        OnPurchased = null;
    }

    public void ButtonYes() {
        // With no handler registered, a press does nothing, so a repeated press after the handler
        // is cleared has no effect.
        if (OnPurchased!=null) {
            // The equip page is switched on before the handler runs, except in the upgrade menu,
            // where no gun is equipped.
            if (!GunInfo.upgradeMenuActive)
                SetActiveConfirm((int)DialogMenu.equip);
            OnPurchased(true);
            OnPurchased = null;
        }
    }

    public void ButtonEquip() {
        // BuyMenu equips the selected gun and refreshes the shop buttons; only then does the
        // dialog close.
        BuyMenu.instance.ButtonEquipSelectedGun();
        MainMenu.instance.PlayButtonClick();
        gameObject.SetActive(false);
    }

    public void ButtonCancel() {
        if (OnPurchased!=null)
            OnPurchased(false);
        OnPurchased = null;
        Disable();
    }

    private void Awake() {
        instance = this;
    }

    /// <summary>
    /// Takes a DialogMenu value cast to int. Each page is toggled against it, so a value outside 0
    /// to 8 hides all nine pages. Only equip, notEnough, requireNotOK, requireGunNotSuit and reward
    /// pages are filled here.
    /// </summary>
    public void SetActiveConfirm(int activeElement) {
        hint.SetActive(activeElement==(int)DialogMenu.hint);
        reward.SetActive(activeElement == (int)DialogMenu.reward);
        equip.SetActive(activeElement == (int)DialogMenu.equip);
        confirm.SetActive(activeElement == (int)DialogMenu.confirm);
        notEnough.SetActive(activeElement == (int)DialogMenu.notEnough);
        requireNotOK.SetActive(activeElement == (int)DialogMenu.requireNotOK);
        requireGunNotSuit.SetActive(activeElement == (int)DialogMenu.requireGunNotSuit);
        confirmCantUse.SetActive(activeElement == (int)DialogMenu.confirmCantUse);
        quitConfirmMenu.SetActive(activeElement == (int)DialogMenu.quitGame);
        if (activeElement == (int)DialogMenu.equip) {
            SetEquipInfo();
        } else if (activeElement == (int)DialogMenu.notEnough) {
            SetNotEnoughInfo();
        } else if (activeElement == (int)DialogMenu.requireNotOK)
            SetRequireNotOK();
        else if (activeElement == (int)DialogMenu.requireGunNotSuit)
            SetRequireGunNotSuit();
        else if (activeElement == (int)DialogMenu.reward) {
            SetRewardInfo();
        }
    }

    public void QuitGame() {
        Application.Quit();
    }

    public void SetRequireGunNotSuit() {
        // Shows the map index one-based: curMapIndex 2 gives the text ending in 3 inside the white
        // colour tag.
        notSuitTxt.text = tierTxt + (MenuUI.curMapIndex + 1).ToString("D1") + "</color>";
    }

    public void GotoUpgrade() {
        // Invoking the back button's onClick runs its listeners as if the player pressed back; the
        // upgrades page is then opened and the back target reset to the play menu.
        TopPanel.instance.backButton.GetComponent<Button>().onClick.Invoke();
        PlayMenu.instance.gameObject.SetActive(true);
        PlayMenu.instance.UpgradesButtonClick();
        TopPanel.instance.backRef = MenuUI.instance.playMenu.gameObject;
        Disable();
    }

    public void GoToWeaponSelect() {
        TopPanel.instance.backButton.GetComponent<Button>().onClick.Invoke();
        // Same back press as GotoUpgrade, but back now leads to the main menu.
        TopPanel.instance.backRef = MenuUI.instance.mainMenu.gameObject;
        Disable();
    }

    public void SetRequireNotOK() {
        // The previous copy is destroyed first, so repeated calls leave a single requirement
        // object under requireSetParent.
        if (tempRequired)
            Destroy(tempRequired);
        tempRequired = Instantiate(required, requireSetParent);
        // Resetting the local transform puts the copy at the parent's origin, unrotated and at
        // unit scale, whatever the prefab's own values.
        tempRequired.transform.localPosition = Vector3.zero;
        tempRequired.transform.localEulerAngles = Vector3.zero;
        tempRequired.transform.localScale = Vector3.one;
    }

    public void SetNotEnoughInfo() {
        Debug.Log("set not enough menu");
        // The top icons follow the currency of the current purchase: exactly one of the two is
        // shown.
        notEnoughGemImgTop.SetActive(BuyGemMoney.curPurChasedByGem);
        notEnoughMoneyImgTop.SetActive(!BuyGemMoney.curPurChasedByGem);
    }

    public void SetRewardInfo() {
        txtRewardVideo.text = "Congrats , you have received "+MenuUI.instance.curGemReward+" <color=#DF7412FF>Diamonds</color> for watching Ads";
    }

    public void SetEquipImg() {
        equipImg.sprite = MenuUI.instance.lstGunPreview[MenuUI.curSelectedGunIndex];
    }

    public void SetEquipInfo() {
        // In upgrade mode the gun preview is hidden and left unchanged; the name always comes from
        // BuyMenu.curGunPurchaseName.
        equipImg.gameObject.SetActive(!GunInfo.upgradeMenuActive);
        if (!GunInfo.upgradeMenuActive)
            SetEquipImg();
        txtEquipGunName.text = BuyMenu.curGunPurchaseName;
        Debug.Log("gun gunName purchased " + BuyMenu.curGunPurchaseName);
    }

    public static void SetMapNameCantUseUntil(int tierIndex) {
        // Must run before SetPurchasedInfo with cantUse true, which reads the map title stored
        // here.
        MapNameCantUseUntil = MenuUI.instance.lstMaps[tierIndex].mapTitle;
    }

    /// <summary>
    /// cantUse fills the can't-use confirm page, otherwise the normal confirm page; both show the
    /// cost with the gem icon or the money icon. In the upgrade menu the item name is the selected
    /// gun part rather than the gun.
    /// </summary>
    public void SetPurchasedInfo(int cost, bool purchasedByGem,bool cantUse) {
        if (cantUse) {
            txtPriceCantUse.text = cost.ToString();
            moneyImageCantUse.SetActive(!purchasedByGem);
            gemImageCantUse.SetActive(purchasedByGem);
            txtContentCantUseConfirm.text = cantUseTxt + MapNameCantUseUntil + "</color>";
        } else {
            txtMoneyGem.text = cost.ToString();
            moneyImg.SetActive(!purchasedByGem);
            gemImg.SetActive(purchasedByGem);
            if (GunInfo.upgradeMenuActive)
                txtItemNameConfirm.text = GunInfo.curGunPartName;
            else
                txtItemNameConfirm.text = BuyMenu.curGunPurchaseName;
        }
    }

    public void SetAllMenu(bool active) {
        // Touches only these three pages, not the others SetActiveConfirm controls.
        confirm.SetActive(active);
        equip.SetActive(active);
        notEnough.SetActive(active);
    }
    
    public void Disable() {
        this.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Callers cast these to int for SetActiveConfirm, so each member's position is its page
    /// number: confirm is 0, quitGame is 8.
    /// </summary>
    public enum DialogMenu {
        confirm,
        equip,
        notEnough,
        requireNotOK,
        requireGunNotSuit,
        confirmCantUse,
        hint,
        reward,
        quitGame,
    }
}
