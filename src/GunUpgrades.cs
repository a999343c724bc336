/*
 * Component with a static instance field and a static UpdateInfoGun whose body is empty.
 */
using UnityEngine;

public class GunUpgrades : MonoBehaviour {
    public static GunUpgrades instance;

    public static void UpdateInfoGun() {
    }
}
