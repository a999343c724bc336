/*
 * Button for one gun part in the upgrade view: it highlights the part's stat in GunInfo, labelled
 * with gun name plus part text, and marks this part active in UpgradeMenu.
 */
using UnityEngine;
using UnityEngine.UI;
public class GunPart : MonoBehaviour {
    public string gunPartName;
    public string field;
    public Text txtPartName;
    public float sliderValue;
    public int index;
    public bool firstUpgradePart;

    public void ButtonUpgrade() {
        GunInfo.instance.ButtonUpgradesInfo(field, txtPartName.text);
        UpgradeMenu.instance.SetActiveIndex(this);
    }
}
