using System.Collections;
using UnityEngine;

/// <summary>
/// The player's sniper rifle, on the GunHanddle object. SetAtStart takes the equipped gun's values
/// from MenuUI.curGunData; each shot costs one bullet and sends an AS_Bullet through the screen centre.
/// </summary>
public class PGun : MonoBehaviour
{
    public static PGun instance;

    public int ClipSize = 5, Clip, gunDamage = 10;
    /// <summary>
    /// maxZoom is the narrowest field of view of the scope; StunFactor is the kick in degrees a shot
    /// gives the view when the scene has the stun effect.
    /// </summary>
    public float reloadTime = 2, maxZoom = 8, StunFactor, range = 1000, hitForce = 20;
    public bool gameEnd, isReloading;

    Camera cam;
    float normalFov;
    Vector3 screenCenter;

    void Awake()
    {
        instance = this;
    }

    public void SetAtStart()
    {
        NewGunData gunData = MenuUI.curGunData;
        if (gunData != null)
        {
            gunDamage = (int)gunData.damageU.value;
            range = gunData.rangeU.value;
            StunFactor = gunData.stabilityU.value;
            maxZoom = gunData.zoomU.value;
            ClipSize = (int)gunData.magazineU.value;
            reloadTime = gunData.reloadU.value;
        }
        Clip = ClipSize;
        gameEnd = isReloading = false;
        cam = FPSCam.instance.GetComponent<Camera>();
        normalFov = cam.fieldOfView;
        UpdateScreenSize();
    }

    public void UpdateScreenSize()
    {
        screenCenter = new Vector3(cam.pixelWidth / 2f, cam.pixelHeight / 2f, 0);
    }

    public void SetStunBySliderValue(float value)
    {
        StunFactor = value;
    }

    /// <summary>
    /// Slider 0 is the camera's own field of view, 1 the gun's maxZoom; any zoom shows the scope.
    /// </summary>
    public void SetFovBySliderValue(float sliderValue)
    {
        cam.fieldOfView = Mathf.Lerp(normalFov, maxZoom, sliderValue);
        UIG.instance.Zooming(sliderValue > 0);
    }

    public float GetSliderValueByZoomValue()
    {
        return Mathf.InverseLerp(normalFov, maxZoom, cam.fieldOfView);
    }

    public void Shoot()
    {
        if (gameEnd || isReloading || Clip <= 0)
            return;
        Clip--;
        UIG.instance.UpdateBulletInClip();

        Ray ray = cam.ScreenPointToRay(screenCenter);
        AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
        bullet.transform.position = ray.origin;
        bullet.transform.rotation = Quaternion.LookRotation(ray.direction);
        bullet.Damage = gunDamage;
        bullet.HitForce = hitForce;
        bullet.Range = range;
        bullet.Fire();

        if (GSet.gs.hasStunEffect && StunFactor > 0)
            StartCoroutine(Stun());

        // An empty clip swaps the fire button for the reload button.
        if (Clip <= 0)
        {
            UIG.instance.SetFireButton(false);
            UIG.instance.SetReloadButton(true);
        }
    }

    /// <summary>
    /// Kicks the view up by StunFactor degrees, then brings it back over about a third of a second.
    /// </summary>
    IEnumerator Stun()
    {
        float back = StunFactor;
        cam.transform.Rotate(Vector3.left * StunFactor);
        while (back > 0)
        {
            yield return null;
            float step = Mathf.Min(back, StunFactor * 3 * Time.deltaTime);
            cam.transform.Rotate(Vector3.right * step);
            back -= step;
        }
    }

    public void Reload()
    {
        if (isReloading)
            return;
        StartCoroutine(IEReload());
    }

    IEnumerator IEReload()
    {
        isReloading = true;
        UIG.instance.SetReloadButton(false);
        yield return new WaitForSeconds(reloadTime);
        Clip = ClipSize;
        isReloading = false;
        UIG.instance.SetFireButton(true);
    }
}
