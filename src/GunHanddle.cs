using UnityEngine;

/// <summary>
/// Holds the player's gun: the PGun on this object and the gun model hidden when the player dies.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public static GunHanddle gunhandle;
    public PGun CurrentGun;
    public GameObject curGunObject;

    void Awake()
    {
        gunhandle = this;
        CurrentGun = GetComponent<PGun>();
    }

    public void SetAtStart()
    {
        CurrentGun.SetAtStart();
    }

    public void Reload()
    {
        CurrentGun.Reload();
    }

    public void Shoot()
    {
        CurrentGun.Shoot();
    }
}
