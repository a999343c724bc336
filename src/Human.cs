/*
 * Shared behaviour for NavMesh-driven human characters: setup, a movement and action state
 * machine, reactions to shots and explosions, damage, and death. ReSet finds the components,
 * subscribes to game events, then calls SetSpecificVar and SetStartState so subclasses can start
 * from prepared fields. SetSpeedOnAction turns actionState into animator triggers, a moveSpeed and
 * an agent destination. Update watches for arrival and calls ReachTarget, while OnAnimatorMove
 * feeds root motion into the agent's velocity. Damage goes through ApplyDamage and CountMaxDam to
 * either GetHit or Dead. Dead and ReachFinalPoint both pass through Disappear, which drops the
 * event subscriptions and releases the stop point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
public abstract class Human : DamManage
{

	#region VAR
	/// <summary>
	/// Static, so one value is shared by every human; SetSoundPosition measures from it.
	/// </summary>
	public static Vector3 playerPos;
	public GameObject GameObjectToLook;
	public bool isTargetEnemy;
	public bool inAction;

	public bool canActivateBomb;
	public bool bomberReachTarget;
	public bool bombIsActivated;

	public bool alreadyhasTargetToLookAt;
	public bool alreadysetnav;
	public bool reachFinalStop;
	public bool isChasing;
	public bool isIdle;
	public bool isSniper;
	public bool isWanted;
	public bool isNotFirePolice;
	public bool isWalkingIngroup;
	public bool canAttack;
	public bool runningAway;
	public static float NoRagdollDestroyTime = 4;
	public int dieAnimSelect;
	new public bool isDead = false;
	public bool isTest;

	public bool alreadySetMuzzle;
	public bool isOnVehicle;
	public bool secondSpawn;

	public bool notSetCorpse;
	public bool alreadyHeadShot;

	public float tempMoveSpeed;
	public float playFireSoundTime;
	public bool beingGetHit;
    #region struct
    /// <summary>
    /// Integer codes stored in actionState and switched on by SetSpeedOnAction; RandomState reads
    /// the keys of LevelSettings.RandomActionChance as these codes.
    /// </summary>
    public struct Humanstate
    {
       public const int idle = 0;
       public const int walk = 1;
       public const int runNormal = 2;
       public const int escape = 3;
       public const int mission = 4;
       public const int look = 5;
       public const int aim = 6;
       public const int attack = 7;
       public const int hurt = 8;
	}
	#endregion
	public MatHuman matHuman;
	GameObject deadReplace;
	GameObject muzzle;
	public float idleStartTime;

	public List<Material> avoidIndexMatList = new List<Material>();
	public bool isEscaping;
	public bool injured;
	#region 狀態flag
	public bool alreadyNoticePlayer;
	public bool alreadyReaction;
	public bool goingToEscape;
	public bool goingToMissionPoint;
	public bool alreadyDoAction;
	public bool setPosWhenReach;
	public bool hasLaser;

    #endregion
    public List<GameObject> stopPoints;
    public List<GameObject> escapePoints;
    public List<GameObject> objectToLooks;
    [HideInInspector]
    public AS_Bullet hittedByBullet;

    public Vector3 targetPos;
    public int moveState;
    public int actionState;
    public int tempState;
    public int numberOfTargetsReached;
    public int totalNumberOfTargets;
    public float moveSpeed;
    public float walkSpeed;
    public float runSpeed;
    public float injuredSpeed;
    public float maxDam;
    public float inputDam;
    public float newMaxDam;
    /// <summary>
    /// Static tuning shared by all humans. innerRadius and outerRadius shape the hollow sphere
    /// sampled by SetRandomDestination, and limitFindNavTimes caps its attempts.
    /// </summary>
    public static float randomTargetDistance = 1f;

    public static float avoidDistance = 1;
    public static float innerRadius = 0.4f;
    public static float outerRadius = 1.5f;
    public static int limitFindNavTimes = 200;
    /// <summary>
    /// Static list shared by all instances; each ReSet replaces it with a fresh list.
    /// </summary>
    public static List<int> randomActList = new List<int> { 0, 1, 2 };
    public GameObject deadCorpse;
	public float distancedamage;
	public int deadsuffix;

	public Vector3 hitvelocity;
	public GameObject hitobject;

	public GameObject chosenEscapePoint;
    public GameObject noticeEscapePoint;
	public GameObject missionPoint;

	public NavMeshAgent agent;
	public Animator anim;

    public bool HasPath;
    public bool stopPointNotAvailable;
    public bool @dynamic;
    public NavMeshPathStatus PathStatus = NavMeshPathStatus.PathInvalid;
    public bool PathPending;
    public bool PathStale;

    public float curAnimSpeed = 1f;
    float _smoothAngle;
	bool alreadyAddForce;

	public List<GameObject> accessories = new List<GameObject>();
	public static Vector3 localScale1 =new Vector3 (1, 1, 1);

	public float DeadBodyLifeTime = 20f;
	public bool canSwitchState = true;
	public bool setEscapePos = true;
	public GameObject headGun;

	[HideInInspector]
	public Vehicles myVehicles;
	[HideInInspector]
	public HosHolderParent hosHolder;
	public LineRenderer eLaser;
	public bool laserAvailable;

	public static float elaserRange = 0.8f;

	public GameObject hit_Head;
	public GameObject pivotHead;

    public GameObject stopPointUsed;
    public int numberOfStopPoints;
    [HideInInspector]
    public int stopPointCount;

    public float minAimTime;
	public float maxAimTime;
	public float minFireNoDamTime;
	public float maxFireNoDamTime;
	public float minWaitBetweenDamTime;
	public float maxWaitBetweenDamTime;
	public float timeBeforeGoToShoot;
	public float timeLimit;
	public float damage;
	public float aimTime=-1;
	public float fireNoDamTime=-1;
	#endregion


	#region Death

	/// <summary>
	/// The parameterless death always uses suffix 1.
	/// </summary>
	public override void Dead()
	{
		Dead(1);
	}

    #endregion
    #region CHILD START

    public abstract void SetStartState();


    public virtual void SetSpecificVar()
    {

    }
    #endregion
    #region GIVE or TAKE

    /// <summary>
    /// Besides the flag that mutes PlayFireSound, the state is passed on to the gun's laser when
    /// this human has one.
    /// </summary>
    public void SetGetHitVar(bool isBeingGetHit)
	{
		beingGetHit = isBeingGetHit;
		if(hasLaser) {
			this.matHuman.gunObject.GetComponent<EWeaponLaser > ().SetLaserOnGetHit(isBeingGetHit);
		}
    }
    public IEnumerator WaitGiveTakeDone()
	{
		yield return new WaitForSeconds (1f);
		GiveTakeDone ();
	}

	public virtual void GiveOrTake()
	{
	}

	public virtual void GiveTakeDone()
	{
		Debug.Log ("done    EEEEEEEEEEE");
	}

    #endregion
    #region Find random place

    /// <summary>
    /// Returns a random offset whose length lies between outRadius*innRadius and outRadius. The
    /// cube root of a value drawn from [innRadius³, 1] spreads points evenly by volume rather than
    /// crowding them near the centre. Example: inner 0.4 and outer 1.5 give iCubed 0.064, so
    /// lengths fall between 0.6 and 1.5.
    /// </summary>
    public Vector3 RandHollowSphere(float innRadius, float outRadius)
    {
        Vector3 rnd = UnityEngine.Random.onUnitSphere;
        float iCubed = innRadius * innRadius * innRadius;
        float radius = Mathf.Pow(UnityEngine.Random.Range(iCubed, 1f), 0.3333f);
        return outRadius * rnd * radius;
    }

    /// <summary>
    /// Tries up to limitFindNavTimes random points around origin. Each point is snapped to the
    /// NavMesh within distance, and the first one for which agent.CalculatePath returns true is
    /// returned. A point with no NavMesh nearby just uses up an attempt. If every attempt fails,
    /// origin itself is returned, so callers cannot tell a failure from a real hit.
    /// </summary>
    public Vector3 RandomNavSphere(Vector3 origin, float distance, int layermask, float innerRadius, float outerRadius)
    {
        int count = 0;
        NavMeshPath navPath = new NavMeshPath();
        bool found = false;
        bool hasNavmesh = false;

        while (!found && count < limitFindNavTimes)
        {
            count++;
            Vector3 randomDirection = origin + RandHollowSphere(innerRadius, outerRadius);

            NavMeshHit navHit;
            hasNavmesh = NavMesh.SamplePosition(randomDirection, out navHit, distance, layermask);
            if (!hasNavmesh)
            {

                continue;
            }
            found = agent.CalculatePath(navHit.position, navPath);
            if (found)
            {
                return navHit.position;
            }
        }

        return origin;
    }
    public Vector3 SetRandomDestination(Vector3 targetPosition)
    {
        // A mask of -1 accepts every NavMesh area, and outerRadius doubles as the snapping
        // distance.
        return RandomNavSphere(targetPosition, outerRadius, -1, innerRadius, outerRadius);
    }
    #endregion
    #region ReSet

    public virtual void ReSet(HSpawn hspawn)
    {
    }

    /// <summary>
    /// Only these three subclasses start with the "Action" animation and a reset local pose. The
    /// agent is disabled so it cannot move the body while the pose is snapped to the parent's
    /// origin.
    /// </summary>
    public virtual void SetFirstAnim()
    {
        if (this is EnemyH || this is EnemyD || this is CitizenH)
        {
            agent.enabled = false;
            anim.SetTrigger("Action");

            this.transform.localPosition  = Vector3.zero;
            this.transform.localEulerAngles  = Vector3.zero;
            this.transform.localScale  = localScale1;
        }
    }

    public IEnumerator WaitPlayFireSound()
    {
        if (playFireSoundTime > 0)
        {
            yield return new WaitForSeconds(playFireSoundTime);
            PlayFireSound();
        }
    }
    /// <summary>
    /// Places the gunshot 2 units from the player, toward this human. Example: a human 10 units
    /// east of the player makes the sound come from 2 units east of the player.
    /// </summary>
    public Vector3 SetSoundPosition()
    {
        float closerPlayer = 2;
        Vector3 targetDir = transform.position - playerPos;
        return playerPos + targetDir.normalized * closerPlayer;
    }
    public void PlayFireSound()
    {
        if (beingGetHit || isDead)
        {
            return;
        }
        FPSCam.instance.PlayGunAudio(SetSoundPosition());
    }
    public void SchedulePlayFireSound()
    {
        if (playFireSoundTime > 0)
        {
            // Started by name so that Dead can stop it with StopCoroutine("WaitPlayFireSound")
            // before a delayed shot sound plays.
            StartCoroutine("WaitPlayFireSound");
        }
        else
        {
            PlayFireSound();
        }
    }
    public void SetMuzzle()
    {
        alreadySetMuzzle = true;
        // Parented to headGun so the flash follows the gun; Disappear destroys it and DropGun
        // hides it.
        muzzle = Instantiate(Stuffs.stu.muzzleFlash, this.headGun.transform.position, this.headGun.transform.rotation);
        muzzle.transform.SetParent(this.headGun.transform);
        if(this.hasLaser) {
            matHuman.gunObject.GetComponent<EWeaponLaser > ().InstallLaser();
        }
    }
    public void BombExplode(Vector3 explodePos)
    {
		if (isDead)
		{
			return;
		}
        // A strict distance check: a human exactly at bombRange survives. Any human inside the
        // range dies outright, whatever its hit points.
        if (Vector3.Distance(this.transform.position, explodePos) < LevelSettings.bombRange)
        {
            Dead(1);
            return;
        }
    }
	public void CheckExplode(Vector3 explodePos,float Range,float damage)
	{
        Debug.Log("chekk explode " + this.gameObject.name);

        if (isDead)
		{
			return;
		}
		if (Vector3.Distance(this.transform.position, explodePos) < Range)
		{
            Debug.Log("apply damage"+this.gameObject.name+" dam "+damage);
            // Uses the single-argument ApplyDamage overload, not the bullet overload in this
            // class.
            ApplyDamage(damage);
            return;
		}
	}
	public void SetEnemyHitPoint(int hitPointValue)
	{
		this.hitPoints=hitPointValue;
	}
	/// <summary>
	/// Setup order matters here. Animator and agent must be fetched before SetFirstAnim uses them,
	/// and SetSpeed runs before the subclass hooks read the speeds. SetSpecificVar runs before
	/// SetStartState. The event subscriptions added here are removed in Disappear and OnDestroy.
	/// </summary>
	public void ReSet(HSpawn hspawn,bool isEnemy)
	{
		curAnimSpeed = 1;
		if(!(this is CitizenH)){
			GameController.OnSlowMotion += SlowAnimation;
		}
		if(isTargetEnemy){
			GameController.OnEnemyHitPointChangeTest += SetEnemyHitPoint; //for test
		}
		GameController.OnReactionToHit += ReactionToHit;
		GameController.OnExplode += BombExplode;
		Breakable.OnBreakableExplode += CheckExplode;

		isOnVehicle = hspawn.isOnVehicle;
		if (isOnVehicle) {
			myVehicles =GetComponentInParent<Vehicles> ();
			GameController.gc.targetMovingAfterDead=true;
		}
		if (hspawn.isTest) {
			isTest = true;
		}
		matHuman = GetComponent<MatHuman>();	
		matHuman.hc=this;
		matHuman.SetTex (hspawn, isEnemy,this);
		randomActList = new List<int> { 0, 1, 2 };
        canSwitchState = true;
		anim = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		SetFirstAnim();
		agent.updateRotation = false;
		agent.stoppingDistance = 0.25f;
		if(isEnemy){
			this.hitPoints = GSet.gs.eHitPoint;
			Debug.Log ("hitpoints" + hitPoints+this.gameObject);
		}

		this.SetSpeed ();

		deadCorpse = GetComponent<MatHuman>().deadCorpse;

		// A group member always takes the last escape point; others pick one at random. With no
		// escape points, chosenEscapePoint keeps its previous value.
		if (escapePoints.Count > 0)
		{
			if (hspawn.enemyGroup)
			{
				chosenEscapePoint = escapePoints[escapePoints.Count-1];
			}
			else
			{
				chosenEscapePoint = escapePoints[UnityEngine.Random.Range(0, escapePoints.Count)];
			}
		}

        SetSpecificVar();

        SetStartState();
	}

	public void SetSpeed()
	{
		runSpeed =LevelSettings.runSpeed;
		walkSpeed =LevelSettings.walkSpeed;
		injuredSpeed =LevelSettings.injuredSpeed;
	}
	#endregion
	#region Action
	public void RandomIdleAnim()
	{
		this.actionState = Human.Humanstate.idle;
	    SetSpeedOnAction();
	}

	public virtual void RandomState()
	{

	    if (isDead)
	    {
	        return;
	    }
		// The entries act as ascending cumulative thresholds: the first one whose value is above r
		// wins. Example: with thresholds 0→0.5, 1→0.8 and 2→1.0, r = 0.6 selects state 1. If no
		// value exceeds r, actionState is left unchanged.
		float r = UnityEngine.Random.Range (0f, 1f);

		foreach (KeyValuePair<int,float> entry in LevelSettings.RandomActionChance) {
			if(r< entry.Value){
				this.actionState=entry.Key;
				break;
			}
		}

		SetSpeedOnAction();
	}

	/// <summary>
	/// Escaping humans leave the level when they arrive. Other humans go idle, but only if their
	/// current state allows switching.
	/// </summary>
	public virtual void ReachTarget()
	{
		if (this.isEscaping || this.goingToEscape)
		{
			ReachFinalPoint();
			return;
		}

		if (canSwitchState && ! isDead)
		{
			this.actionState = Human.Humanstate.idle;
			SetSpeedOnAction();
		}
	}

	public virtual void ReachFinalPoint()
	{
		Disappear();
		// Gone: a shot before the delayed Destroy must not run Dead and Disappear again.
		isDead = true;
		Destroy(gameObject,1);
	}

	public virtual Vector3 SetAgentDestination(Vector3 stopTarget){
		return stopTarget;
	}

	/// <summary>
	/// Turns the body to face pos, rotated about Y by a random angle in [angleMin, angleMax].
	/// Example: an angle of 30 faces 30° clockwise, seen from above, from the direction to pos.
	/// Only the yaw is copied to the body, so pitch and roll stay unchanged.
	/// </summary>
	public void LookY(Vector3 pos,float angleMin,float angleMax)
	{
		Transform lookTransform=matHuman.lookAt.transform;
		Vector3 lookDir=(pos-this.transform.position).normalized;
		float lookAngle=UnityEngine.Random.Range(angleMin,angleMax);
		Vector3 lookDirection=SetVectorFromAngle(lookDir, 0, lookAngle, 0);
		matHuman.lookAt.transform.LookAt(transform.position + lookDirection);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, matHuman.lookAt.transform.eulerAngles.y, transform.eulerAngles.z);
	}

	public Vector3 SetVectorFromAngle(Vector3 src, float x, float y, float z)
	{
		return Quaternion.Euler(x, y, z) * src;
	}
    #region Setting action state
    /// <summary>
    /// Dead humans are ignored. Each case sets the animator trigger, canSwitchState and usually
    /// moveSpeed. The hurt case keeps the previous moveSpeed, so a moving human goes on moving
    /// while playing the hit animation. The mission and look cases do not change whether the agent
    /// is enabled.
    /// </summary>
    public void SetSpeedOnAction()
    {
        if (isDead)
        {
            return;
        }

        switch (actionState)
		{
		case Human.Humanstate.idle:
			isIdle = true;
			agent.enabled = false;
			if(isSniper){
				// The int overload of Random.Range excludes its maximum, so snipers get 0 or 1 and
				// others get 0 to 3.
				this.anim.SetFloat("IdleRandom", UnityEngine.Random.Range(0,2));
			}
			else{
				this.anim.SetFloat("IdleRandom", UnityEngine.Random.Range(0,4));
			}
			anim.SetTrigger("Idle");
			canSwitchState = true;
			moveSpeed = 0;
			break;
		case Human.Humanstate.walk:
			agent.enabled = true;
			anim.SetTrigger("Move");
			canSwitchState = true;
			moveSpeed = walkSpeed;
			break;
		case Human.Humanstate.runNormal:
			agent.enabled = true;
			this.agent.destination = this.targetPos;
			if(injured){
				moveSpeed = injuredSpeed;
				anim.SetBool("Injured", true);
				}
				else{
					moveSpeed = runSpeed;
				}
			anim.SetTrigger("Move");
			canSwitchState = true;
			break;
		case Human.Humanstate.escape:
			isEscaping = true;
			goingToEscape = true;
			agent.enabled = true;
			if (setEscapePos)
			{
				this.targetPos = this.chosenEscapePoint.transform.position;
				this.agent.destination = this.targetPos;
			}
			if(injured){
				moveSpeed = injuredSpeed;
				anim.SetBool("Injured", true);
			}
			else{
				moveSpeed = runSpeed;
			}
			anim.SetTrigger("Move");
			canSwitchState = false;
			break;
		case Human.Humanstate.mission:
			canSwitchState = false;
			moveSpeed = 0;
			break;
		case Human.Humanstate.look:
            this.anim.SetFloat("LookRandom", 0.75f);
            anim.SetTrigger("Look");
			canSwitchState = false;
			moveSpeed = 0;
			break;
		case Human.Humanstate.aim:
			agent.enabled = false;
			anim.SetTrigger("aim");
			if(!alreadyhasTargetToLookAt)
			this.transform.LookAt (FPSCam.instance.transform.position);
			canSwitchState = false;
			moveSpeed = 0;
			break;
		case Human.Humanstate.attack:
			agent.enabled = false;
			anim.SetTrigger("fire");
			if(!alreadyhasTargetToLookAt)
			this.transform.LookAt (FPSCam.instance.transform.position);
			canSwitchState = false;
			moveSpeed = 0;
			break;
		case Human.Humanstate.hurt:
			anim.SetTrigger("getHit");
			canSwitchState = true;
			break;

		}
		if (this.actionState != Human.Humanstate.idle)
		{
			isIdle = false;
		}
		// Chasing speeds up movement: walking ×1.5, running or escaping ×1.3. Example: a walkSpeed
		// of 2 while chasing becomes 3. Any positive speed re-enables the agent toward targetPos.
		// A zero speed stops an agent that is still enabled.
		if (moveSpeed > 0)
		{
			if (isChasing)
			{
				if (actionState == Human.Humanstate.walk)
				{
					moveSpeed*=1.5f;
				}
				else
				{
					moveSpeed*=1.3f;
				}
			}
			agent.enabled = true;
			agent.destination = targetPos;
			agent.isStopped=false;
		}
		else
		{
			if (agent.enabled)
			{
				agent.isStopped=true;
			}
		}
	}
    #endregion

    public virtual void SetDestination(){
	}

	/// <summary>
	/// Each frame slerps from the current rotation, not from the starting one, so the turn closes
	/// in faster than linearly. The dead check runs only once, at the start.
	/// </summary>
	IEnumerator RotateInTime(Quaternion currentRotation, Quaternion targetRotation, float time)
	{
		if (isDead)
		{
			yield break;
		}
        float elapsedTime = 0.0f;
		while (elapsedTime < time)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (elapsedTime / time));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
	}

    /// <summary>
    /// Runs only while moving with an enabled agent. Arrival is read as "(remaining distance within
    /// stopping distance and no path pending) or an invalid path". On arrival the speed is zeroed
    /// before ReachTarget, so ReachTarget runs once per arrival. When setEscapePos is off, the
    /// speed is saved first in tempMoveSpeed.
    /// </summary>
    public virtual void Update()
    {
        if (!agent)
        {
            return;
        }
        if (moveSpeed > 0 && agent.enabled)
        {
			HasPath=this.agent.hasPath;
			PathPending=this.agent.pathPending;
			PathStale = this.agent.isPathStale;
			PathStatus=this.agent.pathStatus;

            if (this.agent.remainingDistance <= this.agent.stoppingDistance && !this.PathPending || this.PathStatus == NavMeshPathStatus.PathInvalid)
            {
				if (setPosWhenReach) {
					this.transform.position=agent.destination;
				}
				if(!setEscapePos){
					tempMoveSpeed=moveSpeed;
				}
                moveSpeed = 0;
                ReachTarget();
            }
            else
            {
                Vector3 localVelocity = transform.InverseTransformVector(agent.desiredVelocity);
                float angle = Mathf.Atan2(localVelocity.x, localVelocity.z) * Mathf.Rad2Deg;
                _smoothAngle = Mathf.MoveTowardsAngle(_smoothAngle, angle, (80 * Time.deltaTime));

                // Damped toward moveSpeed over 0.1 s so the blend tree does not jump.
                anim.SetFloat("speed", moveSpeed, 0.1f, Time.deltaTime);
				if (agent.desiredVelocity.sqrMagnitude > Mathf.Epsilon && Mathf.Abs(angle) < 360)
				{
					Quaternion lookRotation = Quaternion.LookRotation(agent.desiredVelocity, Vector3.up);
					// A factor of 50·deltaTime gives about 0.83 at 60 fps, so the body almost
					// snaps to the steering direction.
					transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, 50 * Time.deltaTime);

				}
            }
        }
    }

	public void HostageYell()
	{
		// The int overload gives 15 to 18.
		anim.SetFloat("actionSel", UnityEngine.Random.Range(15,19));
		anim.SetTrigger("Action");
	}
	#endregion
	/// <summary>
	/// Because this method is defined, Unity does not apply root motion to the transform. The
	/// animation's displacement per second is handed to the agent as its velocity instead, so the
	/// agent moves the body.
	/// </summary>
	void OnAnimatorMove()
	{
		if (moveSpeed > 0 && Time.deltaTime > 0f && agent.enabled)
		{
			agent.velocity = anim.deltaPosition / Time.deltaTime;
		}
	}
	/// <summary>
	/// A human in an action keeps refreshing its idle animation. Otherwise, when switching is
	/// allowed, it rolls a new random state.
	/// </summary>
	public virtual void EndOfIdle()
	{
		if (isIdle && inAction )
		{
			RandomIdleAnim();
		}
		if (canSwitchState && !inAction)
		{
			RandomState();
		}
	}

	public virtual IEnumerator Idle(float idleTime)
	{
		this.actionState = Human.Humanstate.idle;
		anim.SetTrigger("Idle");
		yield return new WaitForSeconds(idleTime);
		if (isIdle && inAction)
		{
			RandomIdleAnim();
		}
		if (canSwitchState && !inAction)
		{
			RandomState();
		}
	}

	public bool CanSeePlayer (Vector3 myEyePos, Human human)
	{
		Vector3 targetPosition = FPSCam.instance.transform.position;
		RaycastHit hit;
		// True only when the first collider hit within 400 units on the enemyToPlayer mask has the
		// Player tag. Any blocking collider on that mask hides the player.
		if (Physics.Raycast (myEyePos, targetPosition - myEyePos, out hit, 400, Stuffs.stu.enemyToPlayer.value) && hit.collider.tag == "Player") {
				return true;
		} else {
				Debug.Log ("CANNOT SEE PLAYER" + human.gameObject);
				return false;
		}
	}

	/// <summary>
	/// A strict comparison: a point exactly at noticeRange is not noticed.
	/// </summary>
	public virtual bool CheckReactionInRange(Vector3 myPos, Vector3 pos)
	{
		if (Vector3.Distance (myPos, pos) < LevelSettings.noticeRange) {
			return true;
		}
        return false;
    }

    public void PlayDangerousSound()
    {
        if (isDead)
        {
            return;
        }
        // The camera flag keeps many humans from all starting the same warning sound.
        if (!FPSCam.alreadyPlayAudio)
        {
            FPSCam.instance.SchedulePlayDangerousSound();
        }
    }

	/// <summary>
	/// Checked in a set order: the impact points, then the shooter's position (only when the gun is
	/// not silenced), then hitPos (only when something was hit). The first one in range triggers a
	/// single reaction. alreadyReaction blocks any later reaction.
	/// </summary>
	public virtual void ReactionToHit(Vector3 firePos,Vector3 hitPos,List<Vector3> lstHittedPos,bool hasHitted,bool gunSilence)
	{
		Vector3 myPos=transform.position;
		if (alreadyReaction || isDead)
		{
			return;
		}


        foreach (Vector3 p in lstHittedPos)
        {
            if (CheckReactionInRange(myPos, p))
            {
                ReactionToHit();
                return;
            }
        }

        if ((!gunSilence) && CheckReactionInRange(myPos, firePos))
        {
            ReactionToHit();
            return;
        }

        if(!hasHitted)
        {
            return;
        }

        if (CheckReactionInRange(myPos, hitPos))
        {
            ReactionToHit();
            return;
        }
    }

    public virtual void ReactionToHit()
    {
        canSwitchState = false;
            alreadyReaction = true;
            PlayDangerousSound();
    }

    public void SlowAnimation()
    {

    }
    public void ResetAnimation() {
    }

    public virtual void SlowAnimation(bool slowNow)
	{
		if (isDead)
		{
			GameController.OnSlowMotion -= SlowAnimation; //for test
		}
		if (slowNow)
		{
			if (!anim)
			{
				Debug.Log ("Not found anim AAAAAAAAAAAAAAAAAAAAAAA" + gameObject);
				return;
			}
            // The speed at the moment of slowing is saved and restored later. Example: speed 1
            // with slowAnimationFactor 4 becomes 0.25 and then returns to 1.
            curAnimSpeed = anim.speed;
            anim.speed = curAnimSpeed / LevelSettings.slowAnimationFactor;
		}
		else
		{
			anim.speed = curAnimSpeed;
		}
	}

    public virtual void LookAroundIdle()
	{
		if (!canSwitchState)
		{
			return;
		}
		anim.SetTrigger("Look");
	}

	public IEnumerator WaitBeforeRunAway(float timeToWait)
	{

		// Set before the wait, so shots during the delay cause no second reaction. RunAway also
		// needs it to decide whether to drop the gun.
		alreadyReaction = true;
		yield return new WaitForSeconds(timeToWait);
		RunAway();
	}

	public void DropGun()
	{
		GameObject g = matHuman.gunObject;
		if (! g) {
			return;
		}
		g.GetComponent<MatSelect> ().SetOnDrop ();
		// Removed from accessories so CopyAccessories will not move the dropped gun onto the
		// corpse. alreadySetMuzzle is the same flag that SetMuzzle sets.
		accessories.Remove (g);
		alreadySetMuzzle = true;
		if (muzzle) { muzzle.SetActive (false); }
		if(this.eLaser){
			Destroy (this.eLaser.gameObject);
		}
		matHuman.hasGun = false;
		anim.SetBool("hasGun", false); 
		matHuman.gunObject=null;
		hasLaser = false;
	}

	public virtual void RunAway()
	{
	    if (isDead)
	    {
	        return;
	    }
        actionState = Human.Humanstate.escape;

	    if (matHuman.hasGun && alreadyReaction)
	    {
	        DropGun();
	    }

		SetSpeedOnAction();
	    // Set after SetSpeedOnAction, so this replaces the injured speed that the escape case may
	    // have chosen.
	    moveSpeed = runSpeed;
		isEscaping = true;
		goingToEscape = true;
    }

	#region dam
	/// <summary>
	/// Any hit marks the human as injured and as having noticed the player, and slows it if it is
	/// moving. The stored velocity, hit object and suffix are later used by death and by
	/// CopyTransformsRecurse. On a non-lethal hit, the same bullet reaching this body again does
	/// not call GetHit a second time.
	/// </summary>
	public override void ApplyDamage(float damage, Vector3 velocity, GameObject hit, float distance, int suffix, AS_Bullet bullet)
	{
		if (hitPoints <= 0 || isDead)
		{
			return;
		}
		injured=alreadyNoticePlayer=true;
		anim.SetBool("Injured", injured);
		if (moveSpeed > 0)
		{
			moveSpeed = injuredSpeed;
		}
		hitvelocity = velocity;
		hitobject = hit;
		deadsuffix = suffix;
		distancedamage = distance;
        CountMaxDam(damage, bullet);
		if (hitPoints <= 0)
		{
            if (!isDead)
            {
                Dead(deadsuffix);
            }
			return;
		}
		else
		{
			if (hittedByBullet && hittedByBullet == bullet)
			{
				return;
			}
			hittedByBullet = bullet;
			GetHit();
		}


	}

	public virtual void GetHit()
	{
		return;
	}
	#endregion
	public void VerySlowHostageMotion(bool slowNow)
	{


		if (isDead)
		{
			GameController.OnVerySlowHostageMotion -= VerySlowHostageMotion; //for test
		}
		if (slowNow)
		{
			curAnimSpeed = anim.speed;
			anim.speed = 0.01f;
        }
		else
		{
			anim.speed = curAnimSpeed;
		}
	}

	/// <summary>
	/// Hit points and isDead are set before Disappear, so Disappear reports a dead citizen. With a
	/// corpse prefab (not on a vehicle, and notSetCorpse off), a copy with matching texture,
	/// accessories and bone rotations replaces this body: the copy lasts DeadBodyLifeTime, and this
	/// object is hidden now and destroyed after 1 s. Otherwise the die animation plays in place and
	/// the object is destroyed after NoRagdollDestroyTime.
	/// </summary>
	public virtual void Dead(int suffix)
	{
		this.hitPoints = 0;
		isDead = true;
		base.StopCoroutine ("WaitPlayFireSound");
		if (hasLaser) {
			this.matHuman.gunObject.GetComponent<EWeaponLaser > ().DisableLaserCompletely();
		}
		Disappear ();
		if (!deadCorpse)
		{
			Debug.Log ("NOT Found DDDDDDDDDDDDDDDDDDD");
		}
		if (deadCorpse && ! isOnVehicle && !notSetCorpse) {
			GameController.OnSlowMotion -= SlowAnimation; //for test
			GameController.OnVerySlowHostageMotion -= VerySlowHostageMotion; //for test
			deadReplace = Instantiate (deadCorpse, transform.position, transform.rotation);
			deadReplace.transform.parent = transform.parent;
			deadReplace.GetComponent<MatHuman>().SetTexture(GetComponent<MatHuman> ().curListIndexMatSet);
			// Accessories are moved before the bone rotations are copied, while this hierarchy
			// still holds them.
			CopyAccessories(transform, deadReplace);
			CopyTransformsRecurse (transform, deadReplace);
			Destroy (deadReplace, LevelSettings.DeadBodyLifeTime);
			Destroy (this.gameObject,1);
			this.gameObject.SetActive (false);
		} else {
			if (myVehicles) {
				myVehicles.RemoveCircuit ();
			}
			this.anim.SetFloat ("DieSelect", dieAnimSelect);
			// Resets the speed so the death animation plays at normal speed even during slow
			// motion.
			anim.speed = 1;
			this.anim.SetTrigger ("Die");
			Destroy (this.gameObject,Human.NoRagdollDestroyTime);
		}
	}

	/// <summary>
	/// Removing a handler that was never added, or was already removed in Disappear, has no effect,
	/// so it is fine to repeat the removal here.
	/// </summary>
	public virtual void OnDestroy()
	{
		GameController.OnSlowMotion -= SlowAnimation; 
		GameController.OnEnemyHitPointChangeTest -= SetEnemyHitPoint; 
		GameController.OnVerySlowHostageMotion -= VerySlowHostageMotion; 
		GameController.OnReactionToHit -= ReactionToHit;
		GameController.OnExplode -= BombExplode;
		Breakable.OnBreakableExplode-= CheckExplode;
    }

	public void CheckEnemyChaserAttack(Human enemyH, bool sureDead)
	{
		if(sureDead){
		}
	}
	/// <summary>
	/// In the sureDead case RaycastAll is used, so any collider belonging to this human along the
	/// ray counts, even behind other colliders. In the other case only the first collider hit may
	/// belong to this human. A match sends a head hit pointing downward and kills the human.
	/// </summary>
	public void GetHeadShotPos(bool sureDead,Vector3 origin, Vector3 rayDir, float Range, int LayerMaskValue)
	{
		if (isDead)
		{
			return;
		}
		RaycastHit hit_info;
		if(sureDead){
			RaycastHit[] hit_multiInfo = Physics.RaycastAll (origin, rayDir, Range, LayerMaskValue);
			foreach(RaycastHit hitInfo in hit_multiInfo){
				Hit_Human hit_h=hitInfo .collider.gameObject.GetComponent<Hit_Human> ();
				if(hit_h && hit_h.RootObject==this.gameObject){
					this.hit_Head.GetComponent<Hit_Human> ().OnHit (hitInfo, -Vector3.up, this);
					Dead(1);

					return;
				}

			}
		}
		else if(Physics.Raycast (origin, rayDir, out hit_info,Range, LayerMaskValue)){
			Hit_Human hit_h=hit_info.collider.gameObject.GetComponent<Hit_Human> ();
			if(hit_h && hit_h.RootObject==this.gameObject){
				this.hit_Head.GetComponent<Hit_Human> ().OnHit (hit_info, -Vector3.up, this);
				Dead(1);
				return;
			}

		}
		return;
	}

	/// <summary>
	/// Casts from the enemy's gun toward this human's head pivot. A certain kill uses humanMask and
	/// ignores what lies in between. Otherwise the shot is tried only when this human stands in
	/// front of the enemy, within 90° of its forward direction, and uses collidMask. Without a
	/// headGun the ray starts at the world origin.
	/// </summary>
	public void CheckEnemyChaserAttack(bool sureDead,Human enemyH)
	{
		if(enemyH.isDead||this.isDead){
			return;
		}
		Vector3 enemyPosition=Vector3.zero;
		Vector3 enemyGunPosition=Vector3.zero;
		Vector3 myPosition=this.transform.position;
		if (enemyH.headGun) {
			enemyGunPosition = enemyH.headGun.transform.position;
		}
		if(enemyH.gameObject){
			enemyPosition=enemyH.transform.position;
		}
		if(sureDead){
			GetHeadShotPos(sureDead, enemyGunPosition,pivotHead.transform.position-enemyGunPosition,300,Stuffs.stu.humanMask.value);
		}
		else
		{
			if (Vector3.Dot ((myPosition - enemyPosition).normalized, enemyH.transform.forward) > 0) {
				GetHeadShotPos (sureDead, enemyGunPosition,pivotHead.transform.position-enemyGunPosition,300, Stuffs.stu.collidMask.value);
			}
		}
    }

	/// <summary>
	/// Marking the human as being hit mutes any later fire sound and updates the laser. The
	/// stop-point use count goes down by one, and the event handlers and the active-list entry are
	/// removed. ReachFinalPoint calls this before setting isDead, so a citizen who escapes is not
	/// reported as dead.
	/// </summary>
	public virtual void Disappear()
	{
        SetGetHitVar(true);
        if (muzzle) {
			Destroy (muzzle,0.5f);
		}
		moveSpeed = 0;
		if(stopPointUsed)
		{
            GameController.gc.dicStopPoints[stopPointUsed]--;
		}


		GameController.OnReactionToHit -= ReactionToHit;
		GameController.OnExplode -= BombExplode;
		Breakable.OnBreakableExplode-= CheckExplode;
		GameController.OnVerySlowHostageMotion -= VerySlowHostageMotion; //for test
		GameController.OnSlowMotion -= SlowAnimation; //for test
		GameController.OnEnemyHitPointChangeTest -= SetEnemyHitPoint; //for test
		GameController.gc.lstActiveHuman.Remove (gameObject);
		if (this is Citizen && isDead) {
			GameController.gc.ACitizenDead ();
		}
    }
    /// <summary>
    /// Walks the corpse hierarchy, matching each child by name among the direct children of the
    /// source bone, and copies world rotations. fxDict entries for a bone are moved onto the corpse
    /// bone and then removed, so they move only once. The bone whose name matches the hit object
    /// becomes the action camera's look target.
    /// </summary>
    public void CopyTransformsRecurse(Transform src, GameObject dst)
    {
        dst.transform.rotation = src.rotation;
        string boneName = dst.name;
        if (fxDict.ContainsKey(boneName))
        {
            foreach (GameObject fx in fxDict[boneName])
            {
                if (fx)
                {
                    fx.transform.parent = dst.transform;
                }
            }
            fxDict.Remove(boneName);
        }
        foreach (Transform child in dst.transform)
        {
            Transform curTransform = src.Find(child.name);
            if (curTransform)
            {
                CopyTransformsRecurse(curTransform, child.gameObject);
            }
        }
        if ((hitobject != null) && (dst.name == hitobject.name))
        {
            if (AS_SniperKit.ActionCam)
            {
                AS_SniperKit.ActionCam.ObjectLookAt = dst.gameObject;
            }
            return;
        }
    }
	#region Manage damage

	/// <summary>
	/// Hit points fall only by the amount a hit exceeds the largest damage seen so far. Example:
	/// starting from maxDam 0, a 30 hit costs 30; a later 20 costs nothing; a 50 costs a further
	/// 20. The total loss therefore equals the largest single hit.
	/// </summary>
	public void CountMaxDam(float bulletdam, AS_Bullet bullet)
	{
		if (bulletdam > maxDam)
		{

			newMaxDam = bulletdam;

			float damagecur = newMaxDam - maxDam;
			Debug.Log ("damagecur" + damagecur);
			this.hitPoints -= damagecur;
			maxDam = newMaxDam;
		}

	}

	/// <summary>
	/// Predicts death from a damage value without changing hitPoints.
	/// </summary>
	public bool VirtualCheckDead(int Damage)
	{
		float virtualHitpoint=this.hitPoints;
		virtualHitpoint -= Damage;
		if (virtualHitpoint<=0)
		{
			return true;
		}
		return false;
	}
	#endregion
	#region Касание тригерв

	/// <summary>
	/// Each accessory's handle string picks a grab point on the corpse's MatHuman; unknown handles
	/// are skipped. Setting parent keeps the world pose, so the old local position, rotation and
	/// scale are applied again to keep the same offset from the new handle.
	/// </summary>
	public void CopyAccessories(Transform src, GameObject dst)
	{
		MatHuman matDst = dst.GetComponent<MatHuman> ();
		bool hasAccessory = (accessories.Count > 0);
		if (!hasAccessory) {
			return;
		}
		Debug.Log ("Has accessories");
		for (int i = 0; i < accessories.Count; i++) {
			GameObject accessory = accessories[i];
			string aksHandle = accessory.GetComponent<Accessories> ().handle;
			Transform accessoryHandlePos=null;
			if (aksHandle == "HandleBack") {
				accessoryHandlePos = matDst.grabBack.transform;
			} else if (aksHandle == "HandleRHand") {
				accessoryHandlePos = matDst.grabRhand.transform;
			} else if (aksHandle == "rifle") {
				accessoryHandlePos = matDst.grabGun.transform;
			} else if (aksHandle == "pistol") {
				accessoryHandlePos = matDst.grabPistolHos.transform;
			} else if (aksHandle == "Npistol") {
				accessoryHandlePos = matDst.grabNpistol.transform;
			} else if (aksHandle == "mobile") {
				accessoryHandlePos = matDst.grabMobile.transform;
			} else {
				continue;
			}
			Vector3 v3pos = accessory.transform.localPosition;
			Quaternion heading = accessory.transform.localRotation;
			Vector3 v3scale = accessory.transform.localScale;
			accessory.transform.parent = accessoryHandlePos;
			accessory.transform.localPosition = v3pos;
			accessory.transform.localRotation = heading;
			accessory.transform.localScale = v3scale;
		}
	#endregion
	}
}
