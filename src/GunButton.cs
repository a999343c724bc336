/*
 * One entry in the weapon shop list, tied by index to a gun in Stuffs.stu.lstGunSettings.
 * SetFirstInfo writes the gun's name and owned marker; UpdateInfo refreshes only the owned marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunButton : MonoBehaviour {
    public Text gunName, tier;
    public GameObject ownedTitle;

    public int index;

    public void SetFirstInfo() {
        Debug.Log("gun index" + index);
        GunStatistics g = Stuffs.stu.lstGunSettings[index].gunSettings;
        gunName.text = g.gunName;
        ownedTitle.SetActive(MenuUI.CheckGunPurChased(index));
    }

    public void UpdateInfo() {
        ownedTitle.SetActive(MenuUI.CheckGunPurChased(index));
    }

}
