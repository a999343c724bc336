/*
 * Flies a patrol at constant speed through stop-point positions cached at Start, looping back to
 * the first point. It detects arrival when the direction to the target flips against the direction
 * recorded when that target was chosen. Separately, once rotateNow is set, it rolls on z toward a
 * random angle, waits a random time, and then picks a new angle, repeating indefinitely.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helicopter : MonoBehaviour 
{
	public List<Vector3> lstV3 = new List<Vector3>();
	public Vector3 stopTarget;

	public List<GameObject> lstStopPoints = new List<GameObject>();

	public Vector3 dist;
	public Vector3 startDir;
	public Vector3 curDir;
	public Vector3 curPos;

	public int curIndex;
	public int maxIndex;

	public bool stopNow;
	public bool changingTarget;
	public bool rotateNow;
	public bool isMovingToDestroy;

	public bool waitingForRotate;

	public float step;
	public float moveTime;

	public float minDistance = 1f;
	public float minDistanceAngle = 4f;
	public float randomAngle;
	public float maxAngle = 27f;
	public float minAngle = -27f;

	public float minWaitTime = 1f;
	public float maxWaitTime = 1.5f;
	public float randomWaitTimeToRotate;

	public float minRotateTime = 4f;
	public float maxRotateTime = 5f;
	public float randomRotateTime;

	void Start () {
		curIndex = 0;

		// Positions are cached once here, so stop objects moved later do not change the route.
		maxIndex = lstStopPoints.Count;

		foreach (GameObject obj in lstStopPoints)
		{
			lstV3.Add(obj.transform.position);
		}

		stopTarget = lstV3[0];
		startDir = (stopTarget - transform.position).normalized;
	}


	void SetNextTarget(){
		// With three points, curIndex goes 0, 1, 2, and at 2 (>= maxIndex-1) wraps back to 0.
		if(curIndex>=maxIndex-1){
			curIndex = 0;
		}else{
			curIndex++;
		}

		stopTarget = lstV3[curIndex];
		startDir = (stopTarget - transform.position).normalized;
		// Cleared at once, so the next frame already flies toward the new target with no pause.
		stopNow = false;
	}

	void Update(){
		if(!stopNow){
			// Speed is step/moveTime units per second; for example, step 10 and moveTime 5 gives 2
			// units/s.
			transform.position = curPos = Vector3.MoveTowards(transform.position, stopTarget, step/moveTime*Time.deltaTime);

			curDir = (stopTarget - curPos).normalized;

			// A non-positive dot means the target was reached or passed. Landing exactly on it
			// gives a zero direction and a dot of 0, which also counts.
			if(Vector3.Dot(curDir,startDir)<=0f){
				stopNow = true;
				SetNextTarget();
			}
		}

		if(rotateNow){
			Rotate();
		}
	}

	public void Rotate(){
		float zAngle = transform.localEulerAngles.z;
		// Maps 0–360 to -180–180, so 350 becomes -10 and compares correctly with the ±27 random
		// range.
		if(zAngle>180f) zAngle-=360f;

		// Snaps within minDistanceAngle; for example, target 20 and current 17 differ by 3 < 4, so
		// it snaps.
		if(Mathf.Abs(randomAngle-zAngle) < minDistanceAngle){
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,randomAngle);
			rotateNow = false;
			// waitingForRotate prevents a second wait coroutine from stacking while one is
			// pending.
			if(!waitingForRotate) StartCoroutine("WaitForRotate");
		}else{
			// Lerping from the current angle each frame eases out. At 60 fps with rate 4, each
			// frame closes about 6.7% of the remaining gap.
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.Lerp(zAngle, randomAngle, Time.deltaTime*randomRotateTime) );
		}
	}

	public void RotateToTarget(){

	}

	public IEnumerator WaitForRotate(){
		waitingForRotate = true;
		randomWaitTimeToRotate = Random.Range(minWaitTime,maxWaitTime);
		yield return new WaitForSeconds(randomWaitTimeToRotate);
		RotateHelicopter();
	}

	public void RotateHelicopter(){
		waitingForRotate = false;
		randomAngle = Random.Range(minAngle,maxAngle);
		randomRotateTime = Random.Range(minRotateTime,maxRotateTime);
		rotateNow = true;
	}
}
