/*
 * One stat row of the gun info panel: it holds the stat key, its GunField data, value texts, two
 * fill bars and an up arrow, all written by GunInfo.DisplayUI.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ElementValue : MonoBehaviour {
    public GunField gunField;
    public string field;
    public Text txtCurValue, txtUpgradeValue, txtCurMaxValue;
    public Image imgCurValue, imgUpgradeValue;
    public GameObject upImage;

    public void SetValueInt() {
    }
}
