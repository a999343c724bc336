/*
 * Mission button in a map's list: clicking it paints its background with the selected color and
 * passes its list index to MenuUI. MenuUI can later call SetNormalColor or SetSelectedColor to
 * repaint it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour
{
    public static Color selectedColor;
    public static Color normalColor;
    public static string strSelectedColor = "#3A437EFF";
    public static string strNormalColor = "#000000FF";

    //set In Inspector
    public Button button;
    public Image backGround;
    public int indexInlstMissionsInMap;

    public void ClickOnMission()
    {
        backGround.color = selectedColor;
        // The index must match this mission's position in the current map's mission list, because
        // MenuUI receives only that number.
        MenuUI.instance.ClickOnMission(indexInlstMissionsInMap);
    }
    public void SetNormalColor()
    {
        backGround.color = normalColor;
        Debug.Log("set normal color " + this.gameObject);
    }
    public void SetSelectedColor()
    {
        backGround.color = selectedColor;
        Debug.Log("SET SELECTED COLOR COMPLTETED" + this.gameObject);
    }
}
