/*
 * Flies a helicopter along PathControl's waypoints with DOTween and fails the mission if it nears
 * the end of the path without starting to fall. Start points the camera and GameController at this
 * vehicle, works out the fall rotation rate, runs the base Vehicles start and then starts the path
 * tween. RemoveCircuit starts the fall: after a delay the tween pauses, the Rigidbody takes over,
 * the nose rotation slows to zero and DestroyWhenHit is switched on. SlowMotion scales every
 * DOTween tween during the game's slow motion and restores them afterwards.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeliControl : Vehicles
{
    public float rotateSpeed = 120;
    public static float timeToNotRotate = 8f;
    public DOTweenPath doPath;

    public static HeliControl instance;
    public iTweenPath tweenPath;

    Vector3 lookAtTransform;
    public GameObject indicator;
    public GameObject explodePos;
    public GameObject explosionPrefab;
    [HideInInspector]
    public PathControl pathControl;
    public bool isLooped;

    public bool isFallingDown = false;
    public bool isDestroyed;

    public bool isAlreadySetSpeed = false;

    [HideInInspector]
    public string pathName;

    public float startRotateSpeed;
    public float decreaseSpeedPerSec;

    public float startDecreaseRotateSpeedTime;

    public float time = 85;
    public float slowDownSpeedFactor = 4;


	// Set reference
	void Awake ()
	{
		AS_Bullet.SetFactorMuzzle(true);
        instance = this;
    }

    public override void Start()
    {
        timeToSetCameraFollowVehicle = 0;
        GameController.gc.targetMovingAfterDead = true;
        AS_ActionCamera.aac.targetFollowAfterHit = gameObject;
        // DestroyWhenHit stays off until StartFallDown turns it back on, so hits cannot destroy
        // the helicopter while it still follows its path.
        GetComponent<DestroyWhenHit>().enabled = false;
        GameController.gc.alreadySetFactor = true;
        startRotateSpeed = rotateSpeed;
        // With the defaults of 120 and 8 this gives a drop of 15 per second, so the fall rotation
        // reaches zero after about eight seconds of scaled time.
        decreaseSpeedPerSec = rotateSpeed / timeToNotRotate;

        base.Start();

        DoTweenStart();
    }


    public void DoTweenStart()
    {
        indicator = PathControl.instance.indicator;
        pathControl = PathControl.instance;
        time = pathControl.time;
        // Looks up the DOTweenPath on the PathControl object only when none is set in the
        // inspector.
        if (!doPath)
        {
            doPath = PathControl.instance.GetComponent<DOTweenPath>();
        }
        SetDotweenPosAtStart();
        // Tweens along the waypoints on a Catmull-Rom curve with resolution 10, looking 0.01 ahead
        // on the path. Completion hides the helicopter, and every waypoint change is checked for
        // the failure point.
        transform.DOPath(pathControl.lstWpNodes.ToArray(), time, PathType.CatmullRom, PathMode.Full3D, 10, Color.blue).OnComplete(MyCallbackOnComplete).OnWaypointChange(MyCallbackOnWaypointChange).SetLookAt(0.01f);
    }

    private void MyCallbackOnComplete()
    {
        DotTweenComplete();
    }

    public IEnumerator WaitForSlowMotion()
    {
        // Waits 12 seconds of scaled time. If the fall still has not started, the mission fails.
        yield return new WaitForSeconds(12f);
        if (!isFallingDown)
        {
            GameController.gc.SetMissionStatusFailed();
        }
    }

    private void MyCallbackOnWaypointChange(int waypointIndex)
    {
        // Fires on the second-to-last waypoint; with five nodes, that is index 3. During slow
        // motion the failure is put off, so a kill that is already under way can still start the
        // fall.
        if (waypointIndex == pathControl.lstWpNodes.Count - 2 && !isFallingDown)
        {
            if (!GameController.gc.inSlowAnimation)
            {
                GameController.gc.SetMissionStatusFailed();
            }
            else
            {
                StartCoroutine("WaitForSlowMotion");
            }
        }

    }

    public void SetDotweenPosAtStart()
    {
        transform.position = pathControl.lstWpNodes[0];
        // Needs at least two nodes. The helicopter faces along the first segment, so the tween
        // starts without a sudden turn.
        transform.forward = pathControl.lstWpNodes[1] - pathControl.lstWpNodes[0];
    }

    /// <summary>
    /// An iTween alternative. It uses the assigned iTweenPath and that path's own PathControl, or
    /// PathControl.instance and its iTweenPath when none is assigned, then places the helicopter
    /// and starts the move.
    /// </summary>
    public void ITweenStart()
    {

        if (!tweenPath)
        {
            pathControl = PathControl.instance;
            tweenPath = pathControl.GetComponent<iTweenPath>();
        }
        else
        {
            pathControl = tweenPath.GetComponent<PathControl>();
        }

        isLooped = pathControl.isLooped;
        time = pathControl.time;
        pathName = tweenPath.pathName;
        SetItweenPosAtStart();
        StartITweenMove();

    }
    public void SetItweenPosAtStart()
    {
        transform.position = tweenPath.nodes[0];
        transform.forward = tweenPath.nodes[1] - tweenPath.nodes[0];
    }


    public void StartITweenMove()
    {
        iTween.LoopType loopType = iTween.LoopType.none;
        if (isLooped)
        {
            loopType = iTween.LoopType.loop;
        }
        else
        {
            loopType = iTween.LoopType.none;
        }
        time = pathControl.time;
        // Moves linearly and oriented to the named path, looping when PathControl asks for it. On
        // completion iTween sends the TweenComplete message to this object.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "orienttopath", true, "looptype", loopType, "easetype", iTween.EaseType.linear, "oncomplete", "TweenComplete", "ignoreTimeScale", false));
    }



    public IEnumerator StartFallDown()
    {
        // The delay is three quarters of GameController.waitEndGameTime.
        yield return new WaitForSeconds(GameController.waitEndGameTime * 3 / 4);
        DOTween.Pause(transform);
        Rigidbody rb = GetComponent<Rigidbody>();
        // Pausing the tween and clearing isKinematic hands the helicopter to physics, so it drops
        // under gravity.
        rb.isKinematic = false;
        isFallingDown = true;
        startDecreaseRotateSpeedTime = Time.time;

        StartCoroutine("RotateInFall");
        GetComponent<DestroyWhenHit>().enabled = true;
    }

    /// <summary>
    /// Ends once rotateSpeed reaches zero or below.
    /// </summary>
    public IEnumerator RotateInFall()
    {
        int i = 0;
        while (rotateSpeed > 0)
        {
            i++;
            // Each frame takes decreaseSpeedPerSec times deltaTime off the speed before rotating,
            // so the pitch rate falls in a straight line to zero.
            rotateSpeed -= decreaseSpeedPerSec * Time.deltaTime;
            transform.Rotate(Vector3.left * rotateSpeed * Time.deltaTime);
            yield return null;
        }
        Debug.Log("finish rotate in " + (Time.time - startDecreaseRotateSpeedTime));
        StopCoroutine("RotateInFall");
    }

    public void CreateExplosion()
    {
        GameObject explosion = Instantiate(explosionPrefab, explodePos.transform.position, Quaternion.identity);
        explosion.transform.parent = transform;
    }

    public void ExplodeWhenHit()
    {
        StartCoroutine("WaitNextExplosion");
        // The object is destroyed 9 seconds after the call, which leaves time for both explosions,
        // spaced 2 seconds apart.
        Destroy(gameObject, 9);
    }

    public IEnumerator WaitNextExplosion()
    {
        CreateExplosion();
        yield return new WaitForSeconds(2);
        CreateExplosion();
    }

    public void StopRotor()
    {
        GetComponent<Animator>().enabled = false;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The camera may already be gone when the scene unloads, so it is checked before its
        // reference to this target is cleared.
        if (AS_ActionCamera.aac)
        {
            AS_ActionCamera.aac.ClearWhenTargetExplode(gameObject);
        }
    }

    public override void RemoveCircuit()
    {
        StartCoroutine("StartFallDown");
    }

    public void DotTweenComplete()
    {
        Debug.Log("PATH COMPLETE");
        // Reaching the end of the path disables the helicopter rather than destroying it.
        gameObject.SetActive(false);
    }

    private void SetSpeed(float curTime)
    {
        iTween.Stop();
    }

    public override void SlowMotion(bool isSlow)
    {
        Debug.Log("slow motion now heli");
        if (isSlow)
        {
            // isAlreadySetSpeed applies the slowdown only once. DOTween.timeScale is global, so
            // every tween runs at 2 percent speed.
            if (!isAlreadySetSpeed)
            {
                DOTween.timeScale = 0.02f;
                isAlreadySetSpeed = true;
            }
        }
        else
        {
            DOTween.timeScale = 1f;
            // Leaving slow motion restores normal tween speed and unsubscribes, so later
            // slow-motion events no longer reach this helicopter.
            GameController.OnSlowMotion -= SlowMotion;
        }
    }
    public void FallDown()
    {
        transform.Rotate(Vector3.left * rotateSpeed * Time.deltaTime);
    }
}
