/*
 * Runs the gun upgrade screen. It remembers which gun part and scroll position are selected, opens
 * that part by calling its button's click handler, and shows the level, tutorial and max-out
 * state. Activate also points the top panel's back button at the play menu.
 */
using DG.Tweening;
using Effect;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpgradeMenu : UIBase
{
    public static UpgradeMenu instance;

    public Text txtCurLevel;
    public Text txtUpToLevel;
    public int curLevelNumber;

    public Scrollbar upgradeScrollBar;
    public float sliderValue = 1f;
    public int curActiveIndex = 5;
    public List<GunPart> lstGunPart = new List<GunPart>();

    public BuyGemMoney buyGemMoney;
    public GameObject maxOut;
    public GameObject rPurChasedInfo;
    public GameObject tut_Upgrade;



    /// <summary>
    /// Only stores the selection. SetPartToUpgrades applies it.
    /// </summary>
    public void SetActiveIndex(GunPart gunPart)
    {
        sliderValue = gunPart.sliderValue;
        curActiveIndex = gunPart.index;
    }

    public void SetPartToUpgrades()
    {
        upgradeScrollBar.value = sliderValue;
        // The scroll position is set before the part's button is clicked. curActiveIndex starts at
        // 5, so lstGunPart needs at least six entries unless an index has been set.
        lstGunPart[curActiveIndex].GetComponent<Button>().onClick.Invoke();
    }

    public void SetFirstUpgradePartIndex()
    {
        foreach (GunPart gunPart in lstGunPart)
        {
            // The loop does not stop at the first match, so the last part flagged firstUpgradePart
            // is the one selected.
            if (gunPart.firstUpgradePart)
            {
                SetActiveIndex(gunPart);
            }
        }
    }


    public void FirstActivate()
    {
        SetFirstUpgradePartIndex();
    }

    public override void Activate()
    {
        // The upgrade flag, back button and selected gun are set up before base.Activate shows the
        // menu.
        GunInfo.upgradeMenuActive = true;
        TopPanel.instance.backButton.SetActive(true);
        TopPanel.instance.backRef = MenuUI.instance.playMenu.gameObject;
        MenuUI.instance.SetSelectedGunToUpgrades(true);
        base.Activate();

    }
    void Awake()
    {
        instance = this;
    }

    public void SetGunPartToUpgrade(string field)
    {
        foreach (GunPart part in lstGunPart)
        {
            // The first part whose field matches has its button clicked, and the search ends. If
            // nothing matches, nothing happens.
            if (part.field == field)
            {
                part.GetComponent<Button>().onClick.Invoke();
                return;
            }
        }
    }

    public void SetTutUpgarde(bool active)
    {
        tut_Upgrade.SetActive(active);
    }

    public void SetLevel(int levelNumber)
    {
        curLevelNumber = levelNumber;
        // For levelNumber 3 this shows "LEVEL 3" and "UPGRADE TO LEVEL 4".
        txtCurLevel.text = "LEVEL " + levelNumber.ToString();
        txtUpToLevel.text = "UPGRADE TO LEVEL " + (levelNumber + 1).ToString();
    }

    public void SetBuyButton()
    {
    }
    public void UpgradePurchased()
    {
        // MenuUI is told about the purchase for the current field before the gun selection is
        // released and the dialog closes.
        MenuUI.instance.NewUpgradesPurchased(GunInfo.curField);
        MenuUI.instance.SetSelectedGunToUpgrades(false);
        Dialog.instance.Disable();
    }

    public void SetMaxOut(bool isActive)
    {
        maxOut.SetActive(isActive);
        if (isActive)
        {
            Debug.Log("max out " + GunInfo.curField);
        }
    }
}
