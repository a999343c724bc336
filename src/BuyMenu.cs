/*
 * Drives the weapon shop panel: for the gun selected in MenuUI it shows one of the buy, equip or
 * equipped buttons and refreshes the gun list. Activate resets the selection to gun 0, fills every
 * GunButton, then runs SetBuyButton. After a purchase, GunPurchased records it, re-evaluates the
 * buttons and opens the shared dialog on its equip page, whose button calls back into
 * ButtonEquipSelectedGun.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuyMenu : UIBase {
    public static string curGunPurchaseName;
    public static BuyMenu instance;
    public GameObject equip, equipped, buyNow,rInfo;
    public GameObject tutBuy;
    public List<GunButton> lstGunButton = new List<GunButton>();
    public BuyGemMoney buyGemMoney;

    private void Awake() {
        instance = this;
    }

    public void SetAllEquipButton(bool active) {
        equip.SetActive(active);
        equipped.SetActive(active);
        buyNow.SetActive(active);
    }

    public void GunPurchased() {
        // Clearing the flag keeps tutBuy hidden on later refreshes for guns not yet owned.
        MenuUI.tut_Buy = false;
        MenuUI.SetGunPurChasedIndex();
        SetBuyButton();
        MenuUI.instance.dialog.SetActive(true);
        MenuUI.instance.SetActiveConfirm((int)Dialog.DialogMenu.equip);
    }

    public void ButtonEquipSelectedGun() {
        MenuUI.instance.SetCurUsingGun(MenuUI.curSelectedGunIndex, true);
        SetBuyButton();
        // Only the button of the gun now in use is refreshed, so its owned marker updates.
        lstGunButton[MenuUI.curUsingGunIndex].UpdateInfo();
    }

    public void SetBuyButton() {
        bool purchased = MenuUI.CheckGunPurChased(MenuUI.curSelectedGunIndex);
        // All three buttons are hidden first, so exactly one is visible afterwards: equipped when
        // the gun is owned and in use, equip when it is owned only, buy now otherwise.
        SetAllEquipButton(false);
        if (purchased) {
            if (MenuUI.curUsingGunIndex == MenuUI.curSelectedGunIndex) {
                Debug.Log("using" + MenuUI.curUsingGunIndex);
                equipped.SetActive(true);
            }
            else
                equip.SetActive(true);
        } else {
            buyNow.SetActive(true);
            tutBuy.SetActive(MenuUI.tut_Buy);
            buyGemMoney.Activate();
        }
    }

    public void SetFirstInfo() {
        foreach (var g in lstGunButton)
            g.SetFirstInfo();
    }

    public override void Activate() {
        TopPanel.instance.backButton.SetActive(true);
        TopPanel.instance.backRef = MenuUI.instance.playMenu.gameObject;
        MenuUI.instance.SetSelectedGun(0);
        MenuUI.instance.ButtonSetSelectedGun(0);
        SetFirstInfo();
        SetBuyButton();
        base.Activate();
    }
}
