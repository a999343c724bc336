/*
 * Runs one gameplay scene as a single MonoBehaviour that Awake stores in the static gc field.
 * Start resets static counters, sorts human prefabs by role, sets spawn flags from the mission
 * number, and activates enemy and citizen spawn points under the scene's spawn parents. During
 * play other components report deaths, hits, bombs and timeouts here, and these lead to
 * SetMissionStatusFailed or SetMissionStatusComplete, which act only while missionStatus is 0 and
 * then run WaitForEndGamePanel followed by EndGame. Static events broadcast hits, explosions, slow
 * motion and citizen deaths, and OnDestroy clears them. Several coroutines are started and stopped
 * by their string names, so renaming those methods breaks the StopCoroutine calls.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

using System.Linq;
using UnityEngine.Analytics;

public class GameController : MonoBehaviour {
    /// <summary>
    /// Damage multipliers used by CheckTagDamage; for example a head hit from a gun dealing 40
    /// becomes 3 * 40 = 120.
    /// </summary>
    public const float HeadMultDamage = 3;
    public const float ArmMultDamage = .1f;
    public const float LegMultDamage = .1f;
    public const float BodyMultDamage = 1;

    [HideInInspector]
    public bool isTutScene;

    [HideInInspector]
    public bool alreadyCheckClearTarget;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start sets it to true.
    /// </summary>
    public static bool started;

    public bool inSlowAnimation, citizenDead, isPausing, endGame, targetMovingAfterDead, vehicle;

    public List<CitizenPolice> lstPoliceCitizen = new List<CitizenPolice>();
    public List<EnemyWar> lstEnemyWar = new List<EnemyWar>();

    /// <summary>
    /// Rebuilt by CheckTarget when a shot is predicted to finish the mission, holding the hits
    /// sorted nearest first from the shot point.
    /// </summary>
    public List<casthitG> lstCastHits;

	/// <summary>
	/// Enemy Attack , it doesn't apply anywhere.
	/// </summary>
    public RaycastHit lockedTarget;

    /// <summary>
    /// enemy who is damaging to player , for slow motion effect
    /// </summary>
    public List<Human> listEDam;
    public GameObject curBullet;

    public List<Material> mateList = new List<Material>();

    public List<GameObject> cPrefabs = new List<GameObject>();
    public List<GameObject> policePrefabs = new List<GameObject>();
    public List<GameObject> ePrefabs = new List<GameObject>();

    /// <summary>
    /// Set in BaseAwake; the most recently awakened controller replaces any earlier one.
    /// </summary>
    public static GameController gc;
    public GameObject ParticleHit;
    public GameObject ParticleFlow;
    public float timeScale;

    public bool ParticleSticky = true;
    public float ParticleParticleFlowLifeTime = 5;
    public float DecayDuration = 10;

    public bool HasAction = true;

    public GameObject RootObject;
    public GameObject DecayFX;

    public int Suffix;
    /// <summary>
    /// Multiplied by MenuUI.moneyPerHeadshot in SetRewardMoney to give moneyHeadshot.
    /// </summary>
    public int numberOfHeadshot;
    public int moneyHeadshot;

    public static bool countHeadshot = true;

    public AudioClip[] Sounds;

    public bool isFinal;
    public bool inMotion;

    public float BaseActionDistance, NoticeDistance;
    public float curTimeScale;


    public List<GameObject> lstActiveHuman = new List<GameObject>();


    public bool alreadyMotion;

    public bool hasOverTime;
    public bool alreadySetFactor;
    public static float ParticleLifeTime = 5;
    /// <summary>
    /// Delays in seconds used by WaitForEndGamePanel and EndGame; WaitForSeconds runs on scaled
    /// time, so slow motion stretches them in real time.
    /// </summary>
    public static float waitEndGameTime = 1;
    public static float waitFreezeGame = 19;
    public static float waitResetTimeScale = 3;

    public int Mission;
    /// <summary>
    /// Mission state: 0 while playing, -1 after failure, 1 after completion; the status setters and
    /// several callbacks act only while it is 0.
    /// </summary>
    public int missionStatus;

    public int totalTargetEnemyToPass;

    /// <summary>
    /// Decremented by ATargetEnemyDead; CheckResult completes the mission once it reaches zero or
    /// less.
    /// </summary>
    public int numberTargetRemaining;
    public int totalNumberEnemySpawn;


    public int totalNumberTargetEnemySpawn;

    /*********************DICTIONARY*******************/

    public List<GameObject> lstStopPoints = new List<GameObject>();
    public List<GameObject> lstAllStopPoints = new List<GameObject>();
    public List<GameObject> lstTargetEnemySpawn;
    public List<GameObject> lstEnemySpawn;
    public List<GameObject> lstCitizenSpawn;

    public List<GameObject> lstRealTargetEnemySpawn;
    public List<GameObject> lstRealEnemySpawn;

    /// <summary>
    /// Filled in Start, grouping every skin setting that names the same specific prefab under that
    /// prefab.
    /// </summary>
    public Dictionary<GameObject, List<SkinSetting>> skinsByPrefab = new Dictionary<GameObject, List<SkinSetting>>();
    public Dictionary<GameObject, stopE> dicStopE = new Dictionary<GameObject, stopE>();
    /// <summary>
    /// Per stop point reservation count; CheckAvailableStopPoint hands out a point whose count is
    /// zero or less and increments it.
    /// </summary>
    public Dictionary<GameObject, int> dicStopPoints = new Dictionary<GameObject, int>();

    public GameObject eSpawnParent;
    public GameObject cSpawnParent;
    public GameObject hosHolderParent;

    /*******************************************************/

    public bool EnemyCanAtt;
    public bool DynamicSpawn;
    public bool NumberEnemyFixed;

    public bool endVehicleIsHeli;

    public float timeLimit;

    public static int totalNumberOfMap;
    public static int curUnlockedMap;
    public static int curMapIndex;
    public static int curmissionIndex;
    public static int totalNumberSceneInMission;
    public static int curSceneIndex;
    public static int curUnlockedScene;
    public static int curMissionIndex;
    public static int coinsReward;
    public static int currentMoney;
    public static int curSceneReward;
    public static bool currentMissionIsRandom;

    #region enemyAttackship
    public delegate void ChaneEHitPointDelegate(int hitPoint);

    public static event ChaneEHitPointDelegate OnEnemyHitPointChangeTest;

    /// <summary>
    /// Restarts the attack loop when an attacker dies, so the random wait before the next damage
    /// begins again, and stops it entirely once no enemy is firing.
    /// </summary>
    public void EnemyADead()
    {
        // Stopping by name ends every coroutine on this behaviour that was started with the string
        // "EnemyAttack".
        StopCoroutine("EnemyAttack");

        Debug.Log("enemy dead" + Time.time);
        if (EnemyA.numberEnemiesFiring > 0)
        {
            StartCoroutine("EnemyAttack");
        }
    }

    public void ChangeEnemyHitPointTest(int eHitpoint)
    {
        if (OnEnemyHitPointChangeTest != null)
        {
            OnEnemyHitPointChangeTest(eHitpoint);
        }
    }

    public bool hurtCoroutineStart;

    /// <summary>
    /// hurtCoroutineStart keeps the attack loop from running twice; with two firing enemies,
    /// repeated calls start it once, and at zero firing it is stopped and the flag cleared.
    /// </summary>
    public void CheckHurtCoroutine()
    {
        if (EnemyA.numberEnemiesFiring == 0)
        {
            StopCoroutine("EnemyAttack");
            hurtCoroutineStart = false;
        }

        if (!hurtCoroutineStart && EnemyA.numberEnemiesFiring > 0)
        {
            hurtCoroutineStart = true;
            StartCoroutine("EnemyAttack");
        }
    }

    /// <summary>
    /// Loops until stopped with StopCoroutine("EnemyAttack"), so it must be started by its string
    /// name for that stop to reach it.
    /// </summary>
    public IEnumerator EnemyAttack()
    {
        while (true)
        {
            // Float Random.Range picks a wait between the configured minimum and maximum, both
            // included.
            float damTime = Random.Range(GSet.settings.eAttack_minWaitBetweenDamTime, GSet.settings.eAttack_maxWaitBetweenDamTime);
            yield return new WaitForSeconds(damTime);
            MakeDamage(GSet.settings.eAttack_damage);
            Debug.Log("make damage" + Time.time);
        }
    }

    /// <summary>
    /// Damage is skipped while the action camera is in slow motion.
    /// </summary>
    public void MakeDamage(float damage)
    {
        if (AS_ActionCamera.aac.inSlowMotion)
        {
            return;
        }
        PlayerDamage.instance.ApplyDamage(damage);
    }

    #endregion enemyAttackship

    #region new Event

    public delegate void ReactionDelegate(Vector3 firePos, Vector3 hitPos, List<Vector3> lstHittedPos, bool hasHitted, bool gunSilence);

    public static event ReactionDelegate OnReactionToHit;

    public delegate void EnemyChaserDelegate(bool sureDead, Human eh);

    public static event EnemyChaserDelegate OnEnemyChaserAttack;

    public delegate void ExplodeDelegate(Vector3 explodePos);

    public static event ExplodeDelegate OnExplode;

    public delegate void SlowMotionDelegate(bool isSlow);

    public static event SlowMotionDelegate OnSlowMotion;
    public static event SlowMotionDelegate OnVerySlowHostageMotion;

    public delegate void NoParamDelegate();

    public static event NoParamDelegate OnTargetCitizenDead;

    public static event NoParamDelegate OnCitizenDead;

    #endregion

    public void BaseAwake() {
        gc = this;
    }

    void Awake() {
        BaseAwake();
    }

    /// <summary>
    /// Static events outlive the scene, so clearing them drops handlers of destroyed objects before
    /// the next scene subscribes.
    /// </summary>
    public void OnDestroy() {
        OnReactionToHit = null;
        OnEnemyChaserAttack = null;
        OnExplode = null;
        OnSlowMotion = null;
        OnVerySlowHostageMotion = null;
        OnTargetCitizenDead = null;
        OnCitizenDead = null;
    }

    /// <summary>
    /// Used as the level name in the "levelstarted" analytics event.
    /// </summary>
    public string ShowLevelName() {
        if (MenuUI.currentMissionIsRandom)
            return "random scene";
        else
            return "level " + MenuUI.curScene.sceneData.level.ToString();
    }

    public static void ResetHostageSlowMotion() {
        if (OnVerySlowHostageMotion != null) {
            OnVerySlowHostageMotion(false);
        }
    }

    // Use this for initialization
    void Start() {
        lstEnemySpawn = new List<GameObject>();
        lstRealTargetEnemySpawn = new List<GameObject>();
        lstTargetEnemySpawn = new List<GameObject>();
        lstRealEnemySpawn = new List<GameObject>();
        lstActiveHuman = new List<GameObject>();
        listEDam = new List<Human>();

        // These are statics that survive a scene reload, so each Start zeroes them.
        EnemyA.numberEnemiesFiring = 0;
        HSpawn.count = 0;
        ESpawn.dynamicCount = 0;



        /******************NOTIFY SECTION**********************/
        moneyHeadshot = 0;
        curSceneReward = 0;
        if (MenuUI.instance != null) {
            // The analytics event is sent only when a MenuUI instance exists.
            Analytics.CustomEvent("levelstarted", new Dictionary<string, object> {
                { "level name", ShowLevelName() }
            });
        }

        started = true;

        //New GC Settings
        AS_Bullet.SetFactorMuzzle(false);

        Human.playerPos = FPSCam.instance.gameObject.transform.position;
        EnemyA.numberEnemiesFiring = 0;
        EnemyGuard.numberEnemiesFiring = 0;

        CharacterMotor.motor.disableGravity = false;
        GSet.gs.GSStart();
        GunHanddle.gunhandle.SetAtStart();
        FPSController.fpsc.SetAtStart();
        DestroyWhenHit.groundDefaultLayer = Stuffs.stu.groundDefault;

        // Time.timeScale persists between scenes, and EndGame leaves it at 0, so it is restored
        // here.
        Time.timeScale = 1f;  //at start to ensure this time is ok

        if (!UIG.instance)
                          Instantiate(Stuffs.stu.uig);

        AS_Bullet.SetStaticVarAtStart();

        AP_BulletFollowPreset.alreadySetMovingTarget = false;
        Debug.Log("GC START                                 BBBBBBB .");
        this.Mission = GSet.gs.Mission;
        // Loaded from GSet.gs, then recomputed after the mission switch so a mission override
        // takes effect.
        totalTargetEnemyToPass = numberTargetRemaining = GSet.gs.totalTargetEnemyToPass;

        ePrefabs = new List<GameObject>();
        cPrefabs = new List<GameObject>();
        policePrefabs = new List<GameObject>();

        // A prefab flagged for several roles is added to each matching list.
        foreach (HumanPrefabs hp in Stuffs.stu.hPrefabs) {
            if (hp.citizen) {
                cPrefabs.Add(hp.prefabs);
            }

            if (hp.enemy) {
                ePrefabs.Add(hp.prefabs);
            }

            if (hp.police) {
                policePrefabs.Add(hp.prefabs);
            }
        }



        // Mission 1 forces a single target, 3 enables enemy attacks, 4 enables dynamic spawning, 5
        // both, and 6 turns dynamic spawning off; 2 and any other number keep the inspector
        // values.
        switch (Mission) {
            case 1:
                totalTargetEnemyToPass
                = totalNumberTargetEnemySpawn
                = totalNumberEnemySpawn
                = 1;
                break;

            case 2:
                break;

            case 3:
                EnemyCanAtt = true;
                break;

            case 4:
                DynamicSpawn = true;
                break;

            case 5:
                EnemyCanAtt = true;
                DynamicSpawn = true;
                break;

            case 6: //little harder version of 5
                DynamicSpawn = false;
                break;
        }

        // Mission 1 set totalTargetEnemyToPass to 1 above, so the remaining count is copied again
        // here.
        numberTargetRemaining = totalTargetEnemyToPass;

        if (StaticSpawnParent.instance) {
            StaticSpawnParent.instance.Active();
        }

        if (EStopParent.instance) {
            EStopParent.instance.Active();
        }

        if (ESP.instance) {
            eSpawnParent = ESP.instance.gameObject;
        }

        if (CSP.instance) {
            cSpawnParent = CSP.instance.gameObject;
        }

        if (EcarParent.instance) {
            EcarParent.instance.Active();
        }



        // Two passes: the first fills the spawn lists and skin dictionary and sets DynamicSpawn on
        // each spawn point, and the second calls Active, so no spawn point activates before those
        // lists are complete.
        if (eSpawnParent) {
            ESpawn espawn;
            foreach (Transform tf in eSpawnParent.transform) { //Iterator.

                // Inactive children are not registered and not activated.
                if (!tf.gameObject.activeInHierarchy) {
                    continue;
                }

                lstEnemySpawn.Add(tf.gameObject);

                espawn = tf.GetComponent<ESpawn>();

                SkinSetting skin = espawn.skinSetting;

                GameObject go = skin.specificPrefab;
                // A skin is registered only when it names a specific prefab and has a human
                // material or at least one material list.
                if (go) {
                    if (skin.humanMat || skin.matLists.Count > 0) {
                        if (skinsByPrefab.ContainsKey(go)) {
                            skinsByPrefab[go].Add(skin);
                        } else {
                            List<SkinSetting> skl = new List<SkinSetting>();
                            skl.Add(skin);
                            skinsByPrefab.Add(go, skl);
                        }
                    }
                }




                if (espawn.isTargetEnemy) {
                    lstTargetEnemySpawn.Add(tf.gameObject);
                }

                if (DynamicSpawn) {
                    espawn.DynamicSpawn = true;
                } else {
                    espawn.DynamicSpawn = false;
                }
            }

            foreach (Transform tf in eSpawnParent.transform) { //Another Iterator.
                if (!tf.gameObject.activeInHierarchy) {
                    continue;
                }

                tf.GetComponent<ESpawn>().Active();
            }
        }

        if (cSpawnParent) {
            foreach (Transform tf in cSpawnParent.transform) {
                if (!tf.gameObject.activeInHierarchy) {
                    continue;
                }
                lstCitizenSpawn.Add(tf.gameObject);
                tf.GetComponent<CSpawn>().Active();
            }
        }

        // When the scene has a time limit, the countdown starts at the end of setup.
        if (hasOverTime) {
            SetCountOverTime();
        }

    }

    #region new function

    /// <summary>
    /// Reports the chaser attack with sureDead false, then fails the mission.
    /// </summary>
    public void EnemyChaserAttack(Human eh) {
        if (OnEnemyChaserAttack != null) {
            OnEnemyChaserAttack(false, eh);
        }
        SetMissionStatusFailed();
    }


    public void AMobileBombPlanted(Vector3 bombPos) {
        StartCoroutine(ScheduleBombExplode(bombPos));
    }
    /// <summary>
    /// Call this function after planting the bomb !
    /// </summary>
    public IEnumerator ScheduleBombExplode(Vector3 bombPos) {
        yield return new WaitForSeconds(GSet.settings.ePhone_timeBombExplodeAfterActivated);
        BombExplode(bombPos);
    }

    /// <summary>
    /// The explosion effect and OnExplode fire every time, while the mission is failed only if it
    /// is still running.
    /// </summary>
    public void BombExplode(Vector3 explodePos) {
        Instantiate(Stuffs.stu.bombExplosion, explodePos, Quaternion.identity);
        if (missionStatus == 0) {
            SetMissionStatusFailed();
        }

        if (OnExplode != null) {
            OnExplode(explodePos);
        }
    }

    public void TargetCitizenDead() {
        if (OnTargetCitizenDead != null) {
            OnTargetCitizenDead();
        }
    }

    /// <summary>
    /// Fails a running mission at once; citizenDead also makes a later CheckResult fail.
    /// </summary>
    public void ACitizenDead() {
        citizenDead = true;

        if (missionStatus == 0) {
            SetMissionStatusFailed();
        }

        if (OnCitizenDead != null) {
            OnCitizenDead();
        }
    }

    /// <summary>
    /// Zeroes maxDam and newMaxDam on every live enemy in the damage list, replaces the list with
    /// an empty one, then turns on the very slow hostage motion.
    /// </summary>
    public void ResetMaxDam() {
        Debug.Log("reset max dam");
        foreach (Human eh in gc.listEDam) {
            if (eh) {
                eh.maxDam = eh.newMaxDam = 0;
            }
        }
        listEDam = new List<Human>();

        if (OnVerySlowHostageMotion != null) {
            OnVerySlowHostageMotion(true);
        }
    }

    public void PauseUnityEditor() {
    }

    /// <summary>
    /// Returns early when slow motion is already on, so OnSlowMotion(true) and the timer shutdown
    /// happen once per slow-motion period.
    /// </summary>
    public void SetSlowMotion() {
        if (inSlowAnimation) {
            return;
        }

        AS_ActionCamera.aac.inSlowAnimation = true;
        inSlowAnimation = true;

        if (OnSlowMotion != null) {
            OnSlowMotion(true);
        }

        UIG.instance.DisableTimeCounter();
    }

    /// <summary>
    /// This function is used to QuitSlow Motion Immediately
    /// </summary>
    public void ExitSlowMotion() {
        inSlowAnimation = false;
        AS_ActionCamera.aac.inSlowAnimation = false;
        if (OnSlowMotion != null) {
            OnSlowMotion(false);
        }

        ResetHostageSlowMotion();

    }

    public void SetReaction(Vector3 firePos, Vector3 hitPos, List<Vector3> lstHittedPos, bool hasHitted, bool gunSilence) {
        if (OnReactionToHit != null) {
            OnReactionToHit(firePos, hitPos, lstHittedPos, hasHitted, gunSilence);
        }

    }

    /// <summary>
    /// Runs only during slow motion, and alreadyCheckClearTarget stops a second check from starting
    /// while one is waiting.
    /// </summary>
    public void CheckClearTarget() {
        if (inSlowAnimation && !alreadyCheckClearTarget) {
            StartCoroutine("IECheckClearTarget");
        }
    }

    /// <summary>
    /// Delays CheckResult by half a scaled second.
    /// </summary>
    public IEnumerator WaitCheckResult() {
        yield return new WaitForSeconds(.5f);
        Debug.Log("wait time over,check result now");
        CheckResult();
    }

    /// <summary>
    /// After 3 scaled seconds the flag is cleared first, so a later call can start a new check,
    /// then the action camera is cleared only if the mission is still running and slow motion is
    /// still on.
    /// </summary>
    public IEnumerator IECheckClearTarget() {
        alreadyCheckClearTarget = true;
        yield return new WaitForSeconds(3f);
        alreadyCheckClearTarget = false;
        if (missionStatus == 0 && inSlowAnimation) {
            AS_ActionCamera.aac.ClearAll();
        }
    }

    /// <summary>
    /// A dead citizen is checked before the target count, so a shot that kills the last target and
    /// a citizen still fails.
    /// </summary>
    public void CheckResult() {
        if (missionStatus != 0) {
            return;
        }

        if (citizenDead) {
            Debug.Log("At least one citizen dead");
            SetMissionStatusFailed();
            return;
        }

        if (numberTargetRemaining <= 0) {
            SetMissionStatusComplete();
            return;
        }

        Debug.Log("not isCompleted yet");
    }

    public void SetCountOverTime() {
        StartCoroutine("CountOverTime");
    }

    /// <summary>
    /// Shows the on-screen counter, waits timeLimit scaled seconds, then fails a mission still in
    /// progress; both status setters stop it by name.
    /// </summary>
    public IEnumerator CountOverTime() {
        UIG.instance.timeCounter.gameObject.SetActive(true);
        UIG.instance.timeCounter.StartCountTime(timeLimit);
        Debug.Log("timestart " + Time.time);
        Debug.Log("timeLimit " + timeLimit);
        yield return new WaitForSeconds(timeLimit);
        if (missionStatus == 0) {
            SetMissionStatusFailed();
        }
    }

    public void StopPlayingSound() {
        FPSCam.instance.StopPlayingSound();
    }

    /// <summary>
    /// Sound, the time counter and targetMovingAfterDead are reset on every call; the rest runs
    /// only on the first transition out of 0.
    /// </summary>
    public void SetMissionStatusFailed() {
        StopPlayingSound();
        UIG.instance.DisableTimeCounter();
        // Cleared before the end sequence starts, so WaitForEndGamePanel skips the
        // look-at-moving-object step after a failure.
        targetMovingAfterDead = false;
        if (missionStatus != 0) {
            return;
        }

        PGun.instance.gameEnd = true;  
        UIG.instance.DisableOnSlowMotion(true);  //only bullet time button exist.

        FPSInputController.fpsinput.DisableControl(true);

        StopCoroutine("CountOverTime");
        missionStatus = -1;

        Debug.Log("Mission Failed" + Time.time);
        StartCoroutine("WaitForEndGamePanel");
    }




    /// <summary>
    /// For example 3 headshots at 50 each give 150, and with 200 scene rewards curSceneReward
    /// becomes 350.
    /// </summary>
    public void SetRewardMoney() {
        moneyHeadshot = MenuUI.moneyPerHeadshot * numberOfHeadshot;
        curSceneReward = MenuUI.curSceneRewards + moneyHeadshot;
    }

    /// <summary>
    /// isGem chooses whether value is added to the gem balance or the money balance; a negative
    /// value subtracts.
    /// </summary>
    public void ChangePlayerMoney(bool isGem, int value) {
        if (isGem) {
            MenuUI.playerGem += value;
        } else {
            MenuUI.playerMoney += value;
        }
    }





    /// <summary>
    /// The tutorial flag is set before the status guard, so it changes even if the mission had
    /// already ended.
    /// </summary>
    public void SetMissionStatusComplete() {
        if (MenuUI.playerTut == 0) {
            MenuUI.playerTut = 1;
            Debug.Log("finish Tut set");
        }

        UIG.instance.DisableTimeCounter();
        if (missionStatus != 0) {
            return;
        }

        PGun.instance.gameEnd = true;
        UIG.instance.DisableOnSlowMotion(true);

        FPSInputController.fpsinput.DisableControl(true);

        StopCoroutine("CountOverTime");
        missionStatus = 1;

        // SetRewardMoney runs first so curSceneReward is set before MenuUI.UpdatePlayerDataInGame
        // is called.
        SetRewardMoney();
        MenuUI.UpdatePlayerDataInGame();

        StartCoroutine("WaitForEndGamePanel");
    }

    /// <summary>
    /// Marks the player's damage handler as ended, waits waitEndGameTime, leaves slow motion,
    /// clears the slow-motion events, restores normal time and starts EndGame.
    /// </summary>
    public IEnumerator WaitForEndGamePanel() {

        PlayerDamage.instance.endGame = true;
        if (targetMovingAfterDead) {
            Debug.Log("LOOK ATtMovingObject");
            AS_ActionCamera.aac.SetTimeLookAtMovingObject();
        }

        yield return new WaitForSeconds(waitEndGameTime);
        AS_ActionCamera.aac.SetAnotherTimeSytem(true);
        ExitSlowMotion();
        // Cleared after the exit event fires so nothing can re-enter slow motion once the result
        // is showing.
        OnSlowMotion = null;
        OnVerySlowHostageMotion = null;
        Time.timeScale = 1;

        StartCoroutine("EndGame");
    }



    #endregion

    /// <summary>
    /// Head means  3
    /// HumanBody means  1.0
    /// ArmLeg means  0.1
    /// other  1
    /// </summary>
    /// <param name="stag"></param>
    /// <returns></returns>
    public static float CheckTagDamage(string stag) {
        // Tags are compared exactly, so case differences fall through to the default.
        if (stag == "Head") {
            return HeadMultDamage;
        }

        if (stag == "HumanBody") {
            return BodyMultDamage;
        }

        if (stag == "ArmLeg") {
            return ArmMultDamage;
        }

        // Any other tag, including untagged colliders, gives a multiplier of 1.
        return 1;
    }

    /// <summary>
    /// Scales the gun damage by the tag multiplier, for example Head with 25 gives 75 and ArmLeg
    /// with 25 gives 2.5; any other tag returns a flat 1, not gunDamage.
    /// </summary>
    public static float CheckTagDamage(string stag, int gunDamage) {
        if (stag == "Head") {
            return HeadMultDamage * gunDamage;
        }

        if (stag == "HumanBody") {
            return BodyMultDamage * gunDamage;
        }

        if (stag == "ArmLeg") {
            return ArmMultDamage * gunDamage;
        }

        return 1;
    }

    /// <summary>
    /// Predicts whether one shot through all these hits kills every remaining target; if so it
    /// keeps the strongest hits sorted by distance from point and starts the mission bullet.
    /// </summary>
    public void CheckTarget(RaycastHit[] humanHits, int gunDamage, Vector3 point) {
        Human eh = null;

        int count = humanHits.Length;

        string stag;
        float damage = 0, maxDam = 0;
        int numberEnemySupposeToDead = 0;
        Dictionary<GameObject, float> dic = new Dictionary<GameObject, float>();

        RaycastHit currentHit;


        EnemyC eCheck = null;

        for (int i = 0; i < humanHits.Length; i++) {
            currentHit = humanHits[i];

            eh = null;
            eCheck = null;
            // The as cast gives null when the damage manager is not a Human, and such hits match
            // neither branch below.
            eh = currentHit.collider.gameObject.GetComponent<AS_BulletHiter>().SetDamManage() as Human;
            stag = currentHit.collider.tag;
            damage = CheckTagDamage(stag, gunDamage);
            // maxDam is the highest damage among all hits, including citizens and non-target
            // enemies.
            if (damage > maxDam) {
                maxDam = damage;
            }

            if (eh is Citizen) {
                // A shot that would kill any citizen ends the check with no mission bullet.
                if (damage >= eh.hitPoints) {
                    return;
                }
            } else if (eh is EnemyC) {
                eCheck = eh as EnemyC;

                if (!eCheck.isTargetEnemy || eCheck.isDead) {
                    continue;
                }
                // One enemy can be hit on several colliders, so only its highest damage is kept.
                if (!dic.ContainsKey(eCheck.gameObject)) {
                    dic.Add(eCheck.gameObject, damage);
                } else if (damage > dic[eCheck.gameObject]) {
                    dic[eCheck.gameObject] = damage;
                }
            }
        }

        foreach (KeyValuePair<GameObject, float> kvp in dic) {
            // An enemy counts as killed when its hit points are at or below the predicted damage.
            if (kvp.Key.GetComponent<EnemyC>().hitPoints <= kvp.Value) {
                numberEnemySupposeToDead++;
            }
        }

        Debug.Log("dc count" + dic.Count);

        Debug.Log("numberEnemySupposeToDead" + numberEnemySupposeToDead);

        // For example with 2 targets remaining and 2 predicted kills the bullet is triggered; zero
        // predicted kills never triggers it.
        if (numberEnemySupposeToDead >= numberTargetRemaining && numberEnemySupposeToDead > 0) {
            lstCastHits = new List<casthitG>();
            for (int i = 0; i < humanHits.Length; i++) {
                eh = null;
                RaycastHit hit = humanHits[i];
                Collider hitCollider = hit.collider;
                eh = hitCollider.gameObject.GetComponent<AS_BulletHiter>().SetDamManage() as Human;
                stag = hitCollider.tag;
                damage = CheckTagDamage(stag, gunDamage);
                // No hit can exceed maxDam, so this keeps only the hits that reach the highest
                // damage, whatever kind of human was hit.
                if (damage >= maxDam) {
                    casthitG ch = new casthitG();
                    ch.distance = Vector3.Distance(point, hit.point);
                    ch.hit = hit;
                    lstCastHits.Add(ch);
                }
            }
            // Nearest hit to the shot point first.
            lstCastHits.Sort((casthitG x, casthitG y) => {
                return x.distance.CompareTo(y.distance);
            });
            gc.SetMissionBullet();
        }
    }

    /// <summary>
    /// A template object is created, cloned at the hit point and then destroyed; the clone gets the
    /// object hit sounds and is destroyed after 3 seconds.
    /// </summary>
    public void AddHitObjectAudio(Vector3 point) {
        GameObject template = new GameObject("SoundHit");
        template.AddComponent<AS_SoundOnHit>();
        // Clones the template object, which is then destroyed.
        GameObject actualObject = Instantiate(template, point, Quaternion.identity);
        Object.Destroy(template);
        actualObject.GetComponent<AS_SoundOnHit>().Sounds = Stuffs.stu.ObjectSounds;
        Object.Destroy(actualObject, 3);
    }

    public void UpdateScreenSize() {
        GunHanddle.gunhandle.GetComponent<PGun>().UpdateScreenSize();
    }

    /// <summary>
    /// Returns the first point, in dictionary order, whose count is zero or less after incrementing
    /// its count, or null when none is free.
    /// </summary>
    public GameObject CheckAvailableStopPoint() {
        if (dicStopPoints.Count == 0) {
            return null;
        }

        foreach (KeyValuePair<GameObject, int> kvp in dicStopPoints) {
            if (kvp.Value <= 0) {
                dicStopPoints[kvp.Key]++;
                return kvp.Key;
            }
        }

        return null;
    }

    public void SetMissionBullet() {
        inMotion = true;
        alreadyMotion = true;

    }

    /// <summary>
    /// Does not check for completion itself and can go below zero; the guide is updated only when
    /// the settings enable an enemy count.
    /// </summary>
    public void ATargetEnemyDead() {
        numberTargetRemaining--;

        if (GSet.gs.hasEnemyCount) {
            UIG.instance.UpdateTargetRemainingGuide(numberTargetRemaining);
        }
    }


    public void CheckTarget(string stag, int gunDamage, RaycastHit hit) {
        // The EnemyC is looked up on the collider or any parent, so child hit colliders still
        // resolve to their enemy.
        EnemyC eh = hit.collider.gameObject.GetComponentInParent<EnemyC>();
        if (eh) {
            Debug.Log("check targetPos");
            eh.CheckHit(CheckTagDamage(stag, gunDamage));
        }
    }

    /// <summary>
    /// The current scale is saved before freezing, so ResumeGame restores a slow-motion rate rather
    /// than forcing 1.
    /// </summary>
    public void Pause() {
        AS_ActionCamera.aac.SetAnotherTimeSytem(true);
        FPSInputController.fpsinput.DisableControl(true);
        curTimeScale = Time.timeScale;
        Time.timeScale = 0;
        isPausing = true;
        Debug.Log("time scale pause" + Time.timeScale);
    }

    public void ResumeGame() {
        isPausing = false;
        FPSInputController.fpsinput.DisableControl(false);
        Time.timeScale = curTimeScale;
        AS_ActionCamera.aac.SetAnotherTimeSytem(false);
    }

    /// <summary>
    /// Shows the result, win when missionStatus is positive, then after waitFreezeGame seconds
    /// freezes time.
    /// </summary>
    public IEnumerator EndGame() {
        AS_ActionCamera.aac.SetAnotherTimeSytem(true);
        FPSCam.instance.SetEndGameAudio();
        UIG.instance.DisplayResult(missionStatus > 0);
        yield return new WaitForSeconds(waitFreezeGame);
        Debug.Log("freezeD THE GAME");
        Time.timeScale = 0;

    }

    /// <summary>
    /// Reloads the active scene by build index, through the loading menu when one exists.
    /// </summary>
    public void RestartScene() {
        int curIndex = SceneManager.GetActiveScene().buildIndex;
        if (LoadingMenu.instance != null) {
            LoadingMenu.instance.LoadScene(curIndex);
        } else {
            SceneManager.LoadScene(curIndex);
        }
    }
}
