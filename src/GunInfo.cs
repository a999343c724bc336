/*
 * Computes and shows a gun's six stat rows from its level table and the player's saved levels,
 * both in the weapon select view and in the upgrade view. SetStart builds dicElementValue and
 * parses the bar colours; until it runs, lstElementValue is empty and no row is filled.
 * UpdateInfoGun fills each row's GunField with current, min, max and next values and next costs,
 * then calls DisplayUI. DisplayUI writes texts, bars and colours and, in upgrade mode, drives
 * UpgradeMenu's level, max-out state and buy button. The static upgradeMenuActive and curField
 * choose the mode and the highlighted stat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GunInfo : UIBase {
    public static bool isUpgrade;
    public static string curField;
    public static string curGunPartName;
    public static string curUsingGunName;
    public static GunInfo instance;
    public bool upgradeIsActive;
    public GameObject mainUpgradePart;
    public Text gunName;
    public List<ElementValue> lstElement = new List<ElementValue>();
    public static int buyMoneyCost, buyGemCost;
    public static int tierMax;
    public static bool upgradeMenuActive = false;
    public static bool canBuyWithMoney = true, canBuyWithGem = true;
    public static List<ElementValue> lstElementValue = new List<ElementValue>();
    public static Dictionary<string, ElementValue> dicElementValue = new Dictionary<string, ElementValue>();
    /// <summary>
    /// Maps a stat key to a row position. UpdateInfoGun writes each stat into the row at that
    /// position, whatever that row's own key, so the inspector list must follow this order.
    /// </summary>
    public static Dictionary<string, int> dicElementOrder = new Dictionary<string, int>
    {
        {MenuUI.fDamage,0},
        {MenuUI.fRange,1},
        {MenuUI.fStability,2},
        {MenuUI.fZoom,3},
        {MenuUI.fMagazine,4},
        {MenuUI.fReload,5},
    };

    public static string upgradeColorValue = "#07CA21FF";
    public static string selectWeaponColorValue = "#87381BFF";
    public static Color upgradeColor, selectWeaponColor;
    public static List<string> lstGunFieldStr = new List<string>() 
    {
        MenuUI.fDamage,
        MenuUI.fRange,
        MenuUI.fStability,
        MenuUI.fZoom,
        MenuUI.fMagazine,
        MenuUI.fReload
    };
    /// <summary>
    /// Reload comes first, so GetFieldToUpgrade suggests reload until it is maxed, then damage, and
    /// so on.
    /// </summary>
    public static List<string> lstGunFieldStrUpgradeOrder = new List<string>()
    {
        MenuUI.fReload,
        MenuUI.fDamage,
        MenuUI.fRange,
        MenuUI.fStability,
        MenuUI.fZoom,
        MenuUI.fMagazine
    };

    public static float minMapRequired;
    public static bool maxOutdamage, maxOutrange, maxOutstability, maxOutzoom, maxOutmagazine, maxOutreload;

    public static float reloadTime;

    public override void Activate() {
    }

    private void Awake() {
        instance = this;
    }
    

    public void SetStart() {
        // Parses the hex strings into the two bar colours; if parsing fails, the output colour is
        // left at default.
        ColorUtility.TryParseHtmlString(upgradeColorValue,out upgradeColor);
        ColorUtility.TryParseHtmlString(selectWeaponColorValue,out selectWeaponColor);
        upgradeMenuActive = false;
        lstElementValue = lstElement;
        dicElementValue = new Dictionary<string, ElementValue>();
        foreach(var e in lstElementValue) {
            // Dictionary.Add throws on a repeated key, so each row needs a distinct field string.
            dicElementValue.Add(e.field, e);
        }
    }

    public void ButtonUpgradesInfo(string field, string partName) {
        curField = field;
        // Uses the gun name stored by the last UpdateInfoGun outside upgrade mode, then redraws
        // the gun in use with this stat highlighted.
        curGunPartName = (curUsingGunName + " " + partName);
        UpdateInfoGun(MenuUI.curUsingGunIndex,true);
    }

    /// <summary>
    /// Returns the first stat in upgrade order that is still below its max level.
    /// </summary>
    public static string GetFieldToUpgrade(int gunIndexToUpdate) {
        foreach (var field in lstGunFieldStrUpgradeOrder) {
            if (!CheckFieldMax(field, gunIndexToUpdate)) {
                return field;
            }
        }
        // When every stat is maxed it falls back to reload, the first entry.
        return lstGunFieldStrUpgradeOrder[0];
    }


    /// <summary>
    /// The max level is read from the base entry of the level table, not the last one. Example:
    /// maxLevel 5 and a saved level of 4 returns false; a saved level of 5 or more returns true.
    /// </summary>
    public static bool CheckFieldMax(string field,int gunIndexToUpdate) {
        int nowlevel = 0, maxLevel;
        GunStatistics gs = Stuffs.stu.lstGunSettings[gunIndexToUpdate].gunSettings;
        PlayerGunLevel gunlevel = MenuUI.lstPlayerGunLvl[gunIndexToUpdate];
        NewGunData baseLevelData = gs.lstNewGunLevel[0];
        nowlevel = GetGunLevelFromField(field, gunlevel); //fetch player level
        maxLevel = GetGunFieldFromString(field, baseLevelData).maxLevel;
        if (nowlevel < maxLevel)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Same test as CheckFieldMax across all six stats; it stops with false at the first stat still
    /// under its max.
    /// </summary>
    public static bool CheckAllFieldMax(int gunIndexToUpdate) {
        int nowlevel = 0, maxLevel;
        GunStatistics gs = Stuffs.stu.lstGunSettings[gunIndexToUpdate].gunSettings;
        PlayerGunLevel gunlevel = MenuUI.lstPlayerGunLvl[gunIndexToUpdate];
        NewGunData baseLevelData = gs.lstNewGunLevel[0];
        foreach (var field in lstGunFieldStr) {
            nowlevel = GetGunLevelFromField(field, gunlevel); //fetch player level
            maxLevel = GetGunFieldFromString(field, baseLevelData).maxLevel;
            if (nowlevel < maxLevel)
                return false;
        }
        return true;
    }

    // update when using the gun and update the info when press an upgrade as well
    // gunIndexToUpdate to show the info , gunPlayerUsing to determine if we need to update MenuUI cur info or not
    public static void UpdateInfoGun(int gunIndexToUpdate,bool gunPlayerUsing) {

        // Entry 0 of the level table is the base level and the last entry is the max level. Each
        // saved level indexes straight into the table, so saved levels must lie within it.
        GunStatistics gs = Stuffs.stu.lstGunSettings[gunIndexToUpdate].gunSettings;
        List<NewGunData> levelData = gs.lstNewGunLevel;
        NewGunData maxLevelData = levelData[levelData.Count - 1];
        NewGunData minLevelData = levelData[0];
        PlayerGunLevel gunlevel = MenuUI.lstPlayerGunLvl[gunIndexToUpdate];
        int level = 0;
        foreach (var e in lstElementValue) {
            string field = e.field;
            GunField gf = lstElementValue[dicElementOrder[field]].gunField;
            // Both the row's curLevel and the local level receive the player's level, which then
            // picks the level entry for the current value.
            gf.curLevel = level = GetGunLevelFromField(field, gunlevel); //fetch player level
            GeneralUpgrades gu = GetGunFieldFromString(field, levelData[level]);
            gf.cur = gu.displayValue;
            if (gunPlayerUsing) {
                // Only for the gun in use are the values pushed into MenuUI's live gun data.
                MenuUI.SetPlayerGunData(field, gu.value, gu.displayValue);
                // The hint flag is set once, the first time the gun in use has every stat maxed.
                if (!MenuUI.alreadyDisplayHint && CheckAllFieldMax(gunIndexToUpdate)) {
                    MenuUI.alreadyDisplayHint = true;
                }
            }
            gf.max = GetGunFieldFromString(field, maxLevelData).displayValue;
            gf.min = GetGunFieldFromString(field, minLevelData).displayValue;
            bool inverseField;
            bool maxedOut;
            // Inverse stats improve as they fall, so for them maxed means cur at or below the
            // max-level value, otherwise at or above it. Example: inverse cur 1.5 against max 1.2
            // is not maxed, while 1.2 is.
            inverseField = gf.inverseField = gu.inverse;
            if (inverseField) {
                maxedOut = gf.MaxOut = gf.cur <= gf.max;
            } else {
                maxedOut = gf.MaxOut = gf.cur >= gf.max;
            }
            if (!maxedOut) {
                // Next value and costs come from the following level entry. For a maxed stat they
                // keep their previous values, and DisplayUI then uses 0 for next instead.
                GeneralUpgrades guNext = GetGunFieldFromString(field, levelData[level+1]);
                gf.next = guNext.displayValue;
                gf.nextMoney = guNext.moneygem.moneyCost;
                gf.nextGem = guNext.moneygem.gemCost;
            }
            // Outside upgrade mode the gun's own purchase prices and name are copied. This runs
            // once per row but writes the same values each time.
            if (!upgradeMenuActive) {
                canBuyWithMoney = gs.canBuyWithMoney;
                canBuyWithGem = gs.canBuyWithGem;
                buyMoneyCost = gs.moneyGemToBuy.moneyCost;
                buyGemCost = gs.moneyGemToBuy.gemCost;
                string txtGunName = gs.gunName;
                instance.gunName.text = txtGunName;
                curUsingGunName = txtGunName;
            }
        }
        DisplayUI();
    }

    public static int GetGunLevelFromField(string field, PlayerGunLevel gunlevel) {

        if (field == MenuUI.fDamage)
            return gunlevel.damageLvl;
        else if (field == MenuUI.fRange)
            return gunlevel.rangeLvl;
        else if (field == MenuUI.fStability)
            return gunlevel.stabilityLvl;
        else if (field == MenuUI.fZoom)
            return gunlevel.zoomLvl;
        else if (field == MenuUI.fMagazine)
            return gunlevel.magazineLvl;
        else if (field == MenuUI.fReload)
            return gunlevel.reloadLvl;

        // An unknown key yields level 0.
        return 0;
    }

    public static GeneralUpgrades GetGunFieldFromString(string field, NewGunData gundata) {

        if (field == MenuUI.fDamage)
            return gundata.damageU;
        else if (field == MenuUI.fRange)
            return gundata.rangeU;
        else if (field == MenuUI.fStability)
            return gundata.stabilityU;
        else if (field == MenuUI.fZoom)
            return gundata.zoomU;
        else if (field == MenuUI.fMagazine)
            return gundata.magazineU;
        else if (field == MenuUI.fReload)
            return gundata.reloadU;
        // An unknown key yields null.
        return null;
    }


    public static void DisplayUI() {
        // In upgrade mode max-out is cleared first and set again below only if the highlighted
        // stat is maxed.
        instance.upgradeIsActive = upgradeMenuActive;
        if (upgradeMenuActive) {
            UpgradeMenu.instance.SetMaxOut(false);
        }
        string field;
        float cur, next, max, min;
        bool isIndexField;
        bool selectedFieldMaxed = false;
        foreach (var e in lstElementValue) {
            field = e.field;
            // Only the row whose key equals curField is treated as highlighted.
            if (curField == field)
                isIndexField = true;
            else
                isIndexField = false;
            if (upgradeMenuActive && isIndexField) {
                UpgradeMenu.instance.SetLevel(e.gunField.curLevel);
                if (!e.gunField.MaxOut) {
                    // For the highlighted, unmaxed stat both currencies are allowed and the buy
                    // prices become that stat's next-level costs, replacing the gun's purchase
                    // prices.
                    canBuyWithMoney = canBuyWithGem = true;
                    Debug.Log("buy gem cos previous"+buyGemCost + " next "+e.gunField.nextGem);
                    buyGemCost = e.gunField.nextGem;
                    buyMoneyCost = e.gunField.nextMoney;
                }
            }
            cur = e.gunField.cur;
            if (!e.gunField.MaxOut) {
                next = e.gunField.next;
            } else {
                // A next of 0 also keeps the up arrow hidden below.
                next = 0f;
                if (isIndexField && upgradeMenuActive) {
                    UpgradeMenu.instance.SetMaxOut(true);
                    selectedFieldMaxed = true;
                }
            }
            max = e.gunField.max;
            min = e.gunField.min;
            if(upgradeMenuActive&&isIndexField)
                e.txtUpgradeValue.text = (next - cur).ToString("####0.00");
            e.txtCurValue.text = cur.ToString("####0.00");
            if (!upgradeMenuActive)
                e.txtCurMaxValue.text = cur.ToString("####0.00") + " / <color=yellow>" + max.ToString("####0.00") + "</color>";
            e.upImage.SetActive((next != 0) && upgradeMenuActive && isIndexField);
            // Bars are scaled between min and max: min 10, max 30, cur 15 gives 0.25. For an
            // inverse stat max is below min and the ratio still rises as the value improves: min
            // 2.0, max 1.2, cur 1.6 gives 0.5.
            float camount = (cur - min) / (max - min);
            // A zero fill is raised to 0.01 so the bar never looks empty.
            if (camount == 0) camount = 0.01f;
            e.imgCurValue.fillAmount = camount;
            // The second bar shows next on the same scale, in upgradeColor on the highlighted
            // upgrade row and in selectWeaponColor elsewhere.
            e.imgUpgradeValue.fillAmount = (next - min) / (max - min);
            if(upgradeMenuActive&&isIndexField)
                e.imgUpgradeValue.color = upgradeColor;
            else
                e.imgUpgradeValue.color = selectWeaponColor;
            // The select view shows only the cur / max text. The upgrade view shows the current
            // value on every row and the gain only on the highlighted, unmaxed row.
            e.txtCurMaxValue.gameObject.SetActive(!upgradeMenuActive);
            e.txtUpgradeValue.gameObject.SetActive(upgradeMenuActive && isIndexField && !e.gunField.MaxOut);
            e.txtCurValue.gameObject.SetActive(upgradeMenuActive);
        }
        // The buy control appears only while the highlighted stat can still be upgraded.
        if (upgradeMenuActive) {
            if (!selectedFieldMaxed) {
                UpgradeMenu.instance.buyGemMoney.gameObject.SetActive(true);
                UpgradeMenu.instance.SetTutUpgarde(MenuUI.tut_Upgrade);
                UpgradeMenu.instance.buyGemMoney.Activate();
            } else
                UpgradeMenu.instance.buyGemMoney.gameObject.SetActive(false);
        }
    }


}
