/*
 * A persistent singleton that holds shared prefabs, audio clips, particle effects, layer masks and
 * level data, which other scripts reach through Stuffs.stu. EcarParent takes vehicles from
 * heliPrefabs and carPrefabs by index, PlayerDamage spawns deadPlayer, and the gun settings list
 * pairs gun prefabs with their statistics. Scene-specific setup happens in Start, after every
 * Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stuffs : MonoBehaviour
{
    public List<GameObject> tempObjects = new List<GameObject>();

    public AudioClip dangerousAudio;
    public AudioClip missionCompleted;
    public AudioClip missionFailed;
    public bool isUsingFreak2;


    public List<GameObject> cityPrefabs;


    public List<LevelSettings> levelSettings;


    public GameObject deadPlayer;

    public GameObject muzzleFlash;

    public GameObject bombExplosion;
    public GameObject enemyLaser;
    public GameObject gameSettingPrefab;

    public GameObject uig;
    public GameObject espawn;
    public GameObject estop;
    public GameObject eescape;

    public GameObject cspawn;
    public GameObject cstop;

    public GameObject ObjToLook;
    public GameObject hostageLookObj;

    public GameObject cescape;

    public GameObject backpack;
    public GameObject rbag;

    public SceneTxt tempSceneTxt;

    public GameObject gun;


    public GameObject pistol;
    public GameObject mobile;

    public GameObject lookAt;
    public GameObject virtualPath;
    public GameObject pStand;

    public GameObject tempGo;

    public Object tempRef;

    /// <summary>
    /// Hidden from the inspector, so these lists are not edited there.
    /// </summary>
    [HideInInspector]
    public List<HumanPrefabs> hPrefabs;
    [HideInInspector]
    public List<HumanPrefabs> lstMainEnemyPrefabs;
    public List<GameObject> gunPrefabs;

    public List<GameObject> heliPrefabs;
    public List<GameObject> carPrefabs;

    public List<GunSettings> lstGunSettings;
    public GameObject ParticleGround;
    public GameObject ParticleHit;
    public GameObject ParticleFlow;
    public GameObject DecayFX;
    public AudioClip[] HeadShotSounds;
    public AudioClip[] BodySounds;
    public AudioClip[] ObjectSounds;
    public LayerMask nonHumanMask;
    public LayerMask humanMask;
    public LayerMask collidMask;
    public LayerMask headMask;
    public LayerMask enemyToPlayer;
    public LayerMask groundDefault;

    public static Stuffs stu;
    // Use this for initialization
    void Awake()
    {
        // The object is kept across scene loads before the check. A later copy sees stu already
        // set and destroys itself, so the first instance stays the only one.
        DontDestroyOnLoad(gameObject);
        if (stu == null)
        {
            stu = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // In the tutorial scene isUsingFreak2 is forced on. Elsewhere it keeps its inspector
        // value.
        if (MenuUI.curSceneIsTutScene)
        {
            isUsingFreak2 = true;
        }
    }

}
