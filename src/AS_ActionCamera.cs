using UnityEngine;
using System.Collections.Generic;//list
using DG.Tweening;




/// <summary>
/// Marked serializable so Unity can store it in serialized fields. casthitG holds the same three
/// fields plus legacy ones.
/// </summary>
[System.Serializable]
struct casthit
{
    public int index;
    public float distance;
    public string name;
}

/// <summary>
/// raycast info class
/// </summary>
public struct casthitG
{
    /// <summary>
    /// hit index
    /// </summary>
    public int index;
    /// <summary>
    /// target distance
    /// </summary>
    public float distance;
    /// <summary>
    /// target object name
    /// </summary>
    public string name;

    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public GameObject enemy;
    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public float damage;
}

/// <summary>
/// The kill-shot camera. A mission bullet slows time and this camera follows the bullet, then the
/// body part it hit (ObjectLookAt) or the vehicle (targetFollowAfterHit), until GameController ends
/// the slow motion or ClearAll runs.
/// </summary>
[RequireComponent(typeof(Camera))]
public class AS_ActionCamera : MonoBehaviour
{
    public static AS_ActionCamera aac;

    /// <summary>
    /// inSlowMotion: this camera is following a mission bullet. inSlowAnimation mirrors GameController.
    /// </summary>
    public bool inSlowMotion, inSlowAnimation;
    public GameObject targetFollowAfterHit, ObjectLookAt;
    public float followSpeed = 50;

    bool anotherTimeSystem, lookAtMovingObject;
    AS_Bullet bullet;
    GameObject camPos;
    Camera cam;

    void Awake()
    {
        aac = this;
        AS_SniperKit.ActionCam = this;
        cam = GetComponent<Camera>();
        cam.enabled = false;
    }

    public void FollowBullet(AS_Bullet missionBullet)
    {
        bullet = missionBullet;
        ObjectLookAt = camPos = null;
        inSlowMotion = true;
        cam.enabled = true;
        transform.position = bullet.transform.position;
        transform.rotation = bullet.transform.rotation;
        GameController.gc.SetSlowMotion();
        Time.timeScale = GameController.gc.timeScale;

        // A target on a vehicle: after a while the camera takes the vehicle's camera point and watches it.
        Human h = GameController.gc.lstCastHits[0].hit.collider.GetComponentInParent<Human>();
        if (h && h.myVehicles && !AP_BulletFollowPreset.alreadySetMovingTarget)
            StartCoroutine(SetMovingTarget(h.myVehicles));
    }

    System.Collections.IEnumerator SetMovingTarget(Vehicles v)
    {
        AP_BulletFollowPreset.alreadySetMovingTarget = true;
        yield return new WaitForSeconds(v.timeToSetCameraFollowVehicle);
        targetFollowAfterHit = v.gameObject;
        camPos = v.camPos;
    }

    void LateUpdate()
    {
        if (!inSlowMotion)
            return;
        // GameController ended the slow motion; only a moving target keeps the camera on.
        if (!inSlowAnimation && !lookAtMovingObject)
        {
            DisableAllCamera();
            return;
        }
        GameObject target = null;
        if (ObjectLookAt)
            target = ObjectLookAt;
        else if (targetFollowAfterHit)
            target = targetFollowAfterHit;
        else if (bullet)
            target = bullet.gameObject;
        if (!target)
            return;
        Vector3 p = target.transform.position;
        float dt = anotherTimeSystem ? Time.unscaledDeltaTime : Time.deltaTime;
        Vector3 goal;
        if (camPos && target == targetFollowAfterHit)
            goal = camPos.transform.position;
        else
            goal = p - (p - transform.position).normalized * AP_BulletFollowPreset.camHitActionDistance;
        transform.position = Vector3.MoveTowards(transform.position, goal, followSpeed * dt);
        transform.LookAt(p);
    }

    /// <summary>
    /// true: the camera moves in real time (result screen, pause); false: in game time again.
    /// </summary>
    public void SetAnotherTimeSytem(bool another)
    {
        anotherTimeSystem = another;
    }

    public void SetTimeLookAtMovingObject()
    {
        lookAtMovingObject = true;
    }

    public void ClearWhenTargetExplode(GameObject target)
    {
        if (targetFollowAfterHit == target)
        {
            targetFollowAfterHit = null;
            lookAtMovingObject = false;
        }
    }

    /// <summary>
    /// Ends a slow motion that did not finish the mission: back to normal time and the player's view.
    /// </summary>
    public void ClearAll()
    {
        DisableAllCamera();
        GameController.gc.ExitSlowMotion();
        Time.timeScale = 1;
    }

    public void DisableAllCamera()
    {
        inSlowMotion = lookAtMovingObject = false;
        bullet = null;
        cam.enabled = false;
    }
}
