/*
 * Handles buying or upgrading a gun with money or gems. Activate reads the prices from GunInfo and
 * shows each currency button that applies. ButtonBuyGem records the chosen currency, opens the
 * confirm dialog and subscribes SetOnConfirm to Dialog.OnPurchased. On a yes, BuyItem takes the
 * price from MenuUI's static balance and hands off to the upgrade or buy menu. The currency choice
 * is kept in static fields that all instances share.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGemMoney : MonoBehaviour
{
    public GameObject moneyBuy;
    public GameObject gemBuy;

    public Text moneyTxt;
    public Text gemTxt;

    public int gemCost;
    public int moneyCost;
    public static bool curPurChasedByGem;

    public static string curItemPurchasedName = null;

    public int curCost;


    public void UpdateCost()
    {
        Activate();
    }
    public void Activate()
    {
        // In the upgrade menu both buttons show; otherwise each button depends on its own GunInfo
        // flag.
        if (GunInfo.upgradeMenuActive || GunInfo.canBuyWithMoney)
        {
            moneyCost = GunInfo.buyMoneyCost;
            moneyBuy.SetActive(true);
            moneyTxt.text = moneyCost.ToString();
        }
        else moneyBuy.SetActive(false);
        if (GunInfo.upgradeMenuActive || GunInfo.canBuyWithGem)
        {
            gemCost = GunInfo.buyGemCost;
            gemBuy.SetActive(true);
            gemTxt.text = gemCost.ToString();
        }
        else gemBuy.SetActive(false);

    }


    /// <summary>
    /// resource is passed by ref, so the deduction lands directly in MenuUI.playerMoney or
    /// playerGem. With 500 money and a cost of 300, 200 is left. With 200 money and a cost of 300,
    /// the not-enough dialog opens and nothing changes. Equal amounts succeed and leave 0.
    /// </summary>
    public void BuyGemOrMoneyBased(ref int resource, ref int cost, bool upgrade)
    {

        Debug.Log(" player resource" + resource);
        if (resource < cost)
        {
            Debug.Log("not enough money/gem to buy");
            MenuUI.instance.dialog.SetActive(true);
            Dialog.instance.SetActiveConfirm((int)Dialog.DialogMenu.notEnough);
            return;
        }
        else
        {
            resource = resource - cost;
            TopPanel.instance.SetDisPlayMoneyGem();
            if (upgrade)
            {
                UpgradeMenu.instance.UpgradePurchased();
            }
            else
            {
                BuyMenu.instance.GunPurchased();
            }
        }
    }
    //=======================for confirming buy based on gem or cash=======================
    public void BuyItem(bool purchasedByGem)
    {
        if (purchasedByGem)
        {
            // The price taken is gemCost or moneyCost as last set by Activate, not curCost.
            BuyGemOrMoneyBased(ref MenuUI.playerGem, ref gemCost, GunInfo.upgradeMenuActive);
        }
        else
        {
            BuyGemOrMoneyBased(ref MenuUI.playerMoney, ref moneyCost, GunInfo.upgradeMenuActive);
        }
    }
    public void SetOnConfirm(bool yes)
    {
        if(yes)
            BuyItem(curPurChasedByGem);
    }
    public void ButtonBuyGem(bool purchasedByGem)
    {
        bool cantUse = false;
        if (!GunInfo.upgradeMenuActive)
        {
            BuyMenu.curGunPurchaseName = Stuffs.stu.lstGunSettings[MenuUI.curSelectedGunIndex].gunSettings.gunName;
        }

        Debug.Log("click on button buy");
        MenuUI.instance.dialog.SetActive(true);

        curPurChasedByGem = purchasedByGem;
        // curCost is used only for the dialog display below.
        if (curPurChasedByGem)
            curCost = gemCost;
        else
            curCost = moneyCost;

        // The last buyer's pending handler is removed first, so one Yes confirms once.
        if (Dialog.instance.curInstance)
            Dialog.OnPurchased -= Dialog.instance.curInstance.SetOnConfirm;
        Dialog.OnPurchased += SetOnConfirm;

        if (cantUse)
            MenuUI.instance.SetActiveConfirm((int)Dialog.DialogMenu.confirmCantUse);
        else
            MenuUI.instance.SetActiveConfirm((int)Dialog.DialogMenu.confirm);
        
        // Kept so the next click can remove this instance's handler if it is still pending.
        Dialog.instance.curInstance = this;
        Dialog.instance.SetPurchasedInfo(curCost, curPurChasedByGem, cantUse);

    }
}
