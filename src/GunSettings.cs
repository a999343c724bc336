/*
 * A serializable pair of gun prefab and its GunStatistics, listed in Stuffs.lstGunSettings.
 */
using UnityEngine;
[System.Serializable]
public class GunSettings   {
    public GameObject gunPrefab;
    public GunStatistics gunSettings;
}
