/*
 * A scene-wide settings singleton reached through gs, alongside the static LevelSettings chosen by
 * difficulty. GSStart first reads the current menu scene's data, maps its hit-point levels to
 * values through the LevelSettings tables, and pushes them to PlayerDamage and FPSController. It
 * then selects settings for the loaded difficulty. The city install methods place a clamped city
 * prefab at the origin, and one of them nests it under a root that is then static-batched.
 */
using UnityEngine;

public class GSet : MonoBehaviour {
    public static GSet gs;

    public int Mission = 0;
    public int gunObjectIndex = 0;

    public int cityPrefabNumber;
    public bool hasEnemyCount;
    public int eHitPoint = 10;
    public int playerHitPoint = 100;

    public float minimumX = 360f;
    public float maximumX = -360f;
    public float minimumY = -60f;
    public float maximumY = 60f;

    public float minSpawnTime = 3f;
    public float maxSpawnTime = 4f;
    public int NumTargetEnemy = 1;
    public float enemyHolderAttackTime = 15.0f;
    public float timeBeforeActivateBomb = 20.0f;
    public float timeActivateBomb = 4.0f;
    public float chaseBeforeAttackTime = 10f;
    public float timeBeforeSniperGoToShoot = 15.0f;
    public float timeSniperIdle = 2.0f;
    public float enemyGuardCosinFOV = 0.37f;
    public float minAimTime = 2.0f;
    public float maxAimTime = 3.0f;

    public float minWaitToDamageTime = 4.0f;
    public float maxWaitToDamageTime = 5.0f;
    public float hurtTime = 0.5f;

    public float minWaitBetweenDamTime = 2.5f;
    public float maxWaitBetweenDamTime = 3.0f;

    public float HeadMultDamage = 3.0f;
    public float ArmMultDamage = 0.1f;
    public float LegMultDamage = 0.1f;
    public float BodyMultDamage = 1.0f;
    public int totalTargetEnemyToPass = 1;

    public bool hasStunEffect = true;
    SceneTxt temp;

    public SceneData curSceneData;
    public int difficultyLvl = 0;
    public GameObject stuffs;
    public static LevelSettings settings;

    public GameObject wantedEnemy;

    void Awake(){
        // Resets the vertical look limits to ±60, overriding any inspector values.
        minimumY = -60f;
		maximumY = 60f;
        gs = this;
    }

    public void InstallCity(){
        // Clamp keeps the index inside the prefab list; with three prefabs, 7 becomes 2 and -1
        // becomes 0.
        cityPrefabNumber = Mathf.Clamp(cityPrefabNumber,0,Stuffs.stu.cityPrefabs.Count-1);
        GameObject obj = Instantiate(Stuffs.stu.cityPrefabs[cityPrefabNumber]);
        obj.transform.position = Vector3.zero;
        obj.transform.eulerAngles = Vector3.zero;
    }

    public void InstallCityBatching(){
        cityPrefabNumber = Mathf.Clamp(cityPrefabNumber,0,Stuffs.stu.cityPrefabs.Count-1);
        GameObject root = new GameObject("cityRoot");
        root.transform.position = Vector3.zero;
        GameObject obj = Instantiate(Stuffs.stu.cityPrefabs[cityPrefabNumber],root.transform);
        obj.transform.position = Vector3.zero;
        obj.transform.eulerAngles = Vector3.zero;
        // The prefab is parented under root so that Combine batches all its static meshes
        // together.
        StaticBatchingUtility.Combine(root);
    }

    void OnDestroy () {
        // Clearing the static reference stops later code from reaching a destroyed instance
        // through gs.
        gs = null;
    }

    public void GSStart(){
        ReadLevelFromSceneRef();
        // This runs after ReadLevelFromSceneRef because difficultyLvl is assigned there; in the
        // other order it would index with a stale level.
        settings = Stuffs.stu.levelSettings[difficultyLvl];
    }

    public void ReadLevelFromSceneRef(){
        // Both levels default to 0, so without a current scene the lookups below use each table's
        // first entry, and the 100/10 resets are overwritten.
        int enemyHitPointLevel = 0;
        int playerHitPointLevel = 0;

        playerHitPoint = 100;
        eHitPoint = 10;

        if(MenuUI.curScene != null){
            curSceneData = MenuUI.curScene.sceneData;
            hasEnemyCount = curSceneData.hasEnemyCount;
            difficultyLvl = curSceneData.difficultyLvl;
            Debug.Log("Difficulty level  LOADED HHHH "+difficultyLvl);

            enemyHitPointLevel = curSceneData.eHitPointLevel;
            playerHitPointLevel = curSceneData.playerHitPointLevel;
            hasStunEffect = curSceneData.hasStunEffect;
        }

        eHitPoint = LevelSettings.lstLevelEnemyHitPoints[enemyHitPointLevel];
        playerHitPoint = LevelSettings.lstLevelPlayerHitPoints[playerHitPointLevel];

        // Called only after both hit-point values are set, so the player and controller start with
        // the new values.
        PlayerDamage.instance.SetHitPoint();
        FPSController.fpsc.SetAtStart();
    }
}
