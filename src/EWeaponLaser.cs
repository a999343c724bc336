/*
 * Draws an enemy laser beam. InstallLaser spawns a LineRenderer under headGun and records the
 * player camera position, and then each Update redraws the beam while laserAvailable is set. When
 * hasLaser is set, Start subscribes SetLaserDisable to slow motion, so a true flag hides the beam
 * and false shows it again. DisableLaserCompletely or OnDestroy removes that subscription.
 */
using DG.Tweening;
using UnityEngine;

public class EWeapon : MonoBehaviour
{
    public GameObject headGun;
    public bool hasLaser;

}

public class EWeaponLaser : EWeapon
{
    public static float minLaserTimeGap = 0.1f, maxLaserTimeGap = 0.15f;
    public static float timeGapDisableLaser = 0.1f;

    public LineRenderer eLaser;

    GameObject laser;

    public bool laserAvailable;

    public bool alreadySetTime;

    public bool beingGetHit;

    public bool laserActive;

    public static bool inSlowMotion;

    public float elaserRange;

    public float nextTimeLaser;
    public float nextTimeDisableLaser;

    Vector3 targetPos;

    Vector3 playerCamPos;

    void Update()
    {
        if (laserAvailable)
        {
            SetLaser();
        }
    }

    void Start()
    {
        if (hasLaser)
        {
            GameController.OnSlowMotion += SetLaserDisable;
        }
    }

    public void DisableLaserCompletely()
    {
        GameController.OnSlowMotion -= SetLaserDisable;
        if (laser)
        {
            laser.SetActive(false);
        }
    }

    public void OnDestroy()
    {
        GameController.OnSlowMotion -= SetLaserDisable;
    }

    /// <summary>
    /// Does nothing before InstallLaser has created the laser. Otherwise it toggles both the beam
    /// object and the Update redraw.
    /// </summary>
    public void SetLaserDisable(bool disabled)
    {
        if (laser)
        {
            laser.SetActive(!disabled);
            laserAvailable = !disabled;
        }
    }


    public void InstallLaser()
    {
        elaserRange = LevelSettings.enemyC_laserLimitRange;
        laser = Instantiate(Stuffs.stu.enemyLaser, headGun.transform.position, Quaternion.identity);
        eLaser = laser.GetComponent<LineRenderer>();
        eLaser.transform.SetParent(headGun.transform);
        laserAvailable = true;
        // The camera position is read only once, so the beam keeps aiming near where the camera
        // was at install time.
        playerCamPos = FPSCam.instance.transform.position;
    }

    Vector3 GetRandomUnitPerpendicular(Vector3 v)
    {
        // A random angle on the unit circle is rotated to face along v, which gives a unit vector
        // perpendicular to the gun-to-camera line. That vector jitters the aim point by one unit.
        float azimuth = UnityEngine.Random.Range(0.0f, Mathf.PI * 2);
        Vector3 pos = new Vector3(Mathf.Cos(azimuth), Mathf.Sin(azimuth), 0);
        return Quaternion.LookRotation(v) * pos;
    }

    public void SetLaserOnGetHit(bool isBeingGetHit)
    {
        beingGetHit = isBeingGetHit;
        SetLaserDisable(isBeingGetHit);
    }

    public void SetLaser()
    {
        Vector3 fromPos = headGun.transform.position;
        targetPos = playerCamPos + GetRandomUnitPerpendicular(playerCamPos - fromPos).normalized;
        Vector3 targetDir = (targetPos - fromPos).normalized;

        eLaser.SetPosition(0, fromPos);
        // The beam always spans elaserRange along the jittered direction, whatever the distance to
        // the camera.
        eLaser.SetPosition(1, fromPos + elaserRange * targetDir);
    }



}
