using System.Collections.Generic;
using Effect;
using UnityEngine;

/// <summary>
/// Main-menu singleton. Its statics hold the player's progress (saved in PlayerPrefs) and the
/// selected map, mission and scene, which the game scenes read after the menu is gone.
/// </summary>
public class MenuUI : MonoBehaviour
{
    public static MenuUI instance;

    public const string kSFXVolume = "sfxVolume";
    public const string kMusicVolume = "musicVolume";
    public const string fDamage = "damage", fRange = "range", fStability = "stability", fZoom = "zoom", fMagazine = "magazine", fReload = "reload";

    public static float sFXVolume = 1, musicVolume = 1;
    public static int playerMoney, playerGem, playerTut;
    public static int curMapIndex, curUnlockedMap, totalNumberOfMap;
    public static int curSceneIndex, curUnlockedScene, totalNumberOfScene;
    public static bool curSceneIsCompleted, curSceneIsTutScene, currentMissionIsRandom;
    public static int curSceneRewards;
    public static int moneyPerHeadshot = 50;
    public static SceneSet curScene;
    public static NewGunData curGunData;
    public static List<PlayerGunLevel> lstPlayerGunLvl = new List<PlayerGunLevel>();
    public static List<bool> lstGunPurchased = new List<bool>();
    public static int curSelectedGunIndex, curUsingGunIndex;
    public static bool alreadyDisplayHint;
    public static GameObject curMenu;
    public static bool rewardVideoWatched;
    // One-shot tutorial hints, each cleared where it is shown or acted on.
    public static bool tut_LetsPlay = true, tut_Buy = true, tut_StartMission = true, tut_Upgrade = true, tut_CheckYourMissionHere = true, tut_BackButton = true;

    public GameObject dialog;
    public MainMenu mainMenu;
    public PlayMenu playMenu;
    public GunInfo gunInfo;
    public UpgradeMenu upgradeMenu;
    public BuyMenu buyMenu;
    public SelectLevelMenu selectLevelMenu;
    public PayMenu payMenu;
    public AudioSource musicSource;
    public List<MapSet> lstMaps = new List<MapSet>();
    public MapSet curMap;
    public MissionSet curMission;
    public SceneSet tutScene;
    public List<Sprite> lstGunPreview = new List<Sprite>();
    public GameObject gunObj;
    public int curGemReward;
    public int curGemPurchase;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        LoadPlayerData();
        ColorUtility.TryParseHtmlString(Mission.strSelectedColor, out Mission.selectedColor);
        ColorUtility.TryParseHtmlString(Mission.strNormalColor, out Mission.normalColor);
        gunInfo.SetStart();
        upgradeMenu.FirstActivate();
        SetMapData();
        GunInfo.UpdateInfoGun(curUsingGunIndex, true);
        RewardAds.RequestRewardVideo();
        GAds.RequestInterstitial();
        AdjustSFXVolume(sFXVolume);
        AdjustMusicVoume(musicVolume);

        TopPanel.instance.SetStartState();
        TopPanel.instance.SetDisPlayMoneyGem();
        DisableAllElement(null);
        dialog.SetActive(false);
        SetPayMenu(false);
        ActivateElement(mainMenu);
        mainMenu.SetTutLetPlay();
    }

    /// <summary>
    /// First start (no saved keys): 1000 money, 100 gems, tutorial not played, gun 0 owned and
    /// equipped, the first scene unlocked, sound on.
    /// </summary>
    static void LoadPlayerData()
    {
        playerMoney = PlayerPrefs.GetInt("playerMoney", 1000);
        playerGem = PlayerPrefs.GetInt("playerGem", 100);
        playerTut = PlayerPrefs.GetInt("playerTut", 0);
        curUsingGunIndex = PlayerPrefs.GetInt("curUsingGun", 0);
        curUnlockedScene = PlayerPrefs.GetInt("unlockedScene", 0);
        sFXVolume = PlayerPrefs.GetFloat(kSFXVolume, 1);
        musicVolume = PlayerPrefs.GetFloat(kMusicVolume, 1);
        lstGunPurchased = new List<bool>();
        lstPlayerGunLvl = new List<PlayerGunLevel>();
        for (int i = 0; i < Stuffs.stu.lstGunSettings.Count; i++)
        {
            lstGunPurchased.Add(PlayerPrefs.GetInt("gunPurchased" + i, i == 0 ? 1 : 0) == 1);
            lstPlayerGunLvl.Add(LoadGunLevel(i));
        }
    }

    static PlayerGunLevel LoadGunLevel(int gun)
    {
        PlayerGunLevel level = new PlayerGunLevel();
        level.damageLvl = GunPartLevel(gun, fDamage);
        level.rangeLvl = GunPartLevel(gun, fRange);
        level.stabilityLvl = GunPartLevel(gun, fStability);
        level.zoomLvl = GunPartLevel(gun, fZoom);
        level.magazineLvl = GunPartLevel(gun, fMagazine);
        level.reloadLvl = GunPartLevel(gun, fReload);
        return level;
    }

    static int GunPartLevel(int gun, string field)
    {
        return PlayerPrefs.GetInt("gun" + gun + field);
    }

    /// <summary>
    /// Numbers the missions in each map and the scenes in play order (sceneNumber), reads which
    /// scenes are completed, and finds the last unlocked map: the one holding the last unlocked scene.
    /// </summary>
    void SetMapData()
    {
        totalNumberOfMap = lstMaps.Count;
        totalNumberOfScene = curUnlockedMap = 0;
        for (int m = 0; m < lstMaps.Count; m++)
        {
            List<MissionSet> missions = lstMaps[m].lstMissionsInMap;
            for (int i = 0; i < missions.Count; i++)
            {
                missions[i].indexInlstMissionsInMap = i;
                missions[i].missionObject.GetComponent<Mission>().indexInlstMissionsInMap = i;
                for (int s = 0; s < missions[i].lstScenesInMission.Count; s++)
                {
                    SceneSet scene = missions[i].lstScenesInMission[s];
                    scene.orderNumber = s;
                    scene.sceneNumber = totalNumberOfScene++;
                    scene.isCompleted = PlayerPrefs.GetInt("sceneCompleted" + scene.sceneNumber) == 1;
                    if (scene.sceneNumber <= curUnlockedScene)
                        curUnlockedMap = m;
                }
            }
        }
        curMap = lstMaps[curMapIndex];
        curMission = curMap.lstMissionsInMap[0];
        curSceneIndex = 0;
        curScene = curMission.lstScenesInMission[0];
    }

    public static void AdjustSFXVolume(float v)
    {
        foreach (SoundEffect s in FindObjectsOfType<SoundEffect>())
            s.GetComponent<AudioSource>().volume = v;
    }

    public void AdjustMusicVoume(float v)
    {
        musicSource.volume = v;
    }

    public static void UpdateAudioData()
    {
        PlayerPrefs.SetFloat(kSFXVolume, sFXVolume);
        PlayerPrefs.SetFloat(kMusicVolume, musicVolume);
        PlayerPrefs.Save();
    }

    public static void UpdatePlayerMoneyGemData()
    {
        PlayerPrefs.SetInt("playerMoney", playerMoney);
        PlayerPrefs.SetInt("playerGem", playerGem);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// On mission success: adds the reward, marks the scene completed and unlocks the next one in
    /// play order (the tutorial scene only adds the reward), saves.
    /// </summary>
    public static void UpdatePlayerDataInGame()
    {
        playerMoney += GameController.curSceneReward;
        if (!curSceneIsTutScene)
        {
            curScene.isCompleted = true;
            PlayerPrefs.SetInt("sceneCompleted" + curScene.sceneNumber, 1);
            curUnlockedScene = Mathf.Max(curUnlockedScene, curScene.sceneNumber + 1);
            PlayerPrefs.SetInt("unlockedScene", curUnlockedScene);
        }
        PlayerPrefs.SetInt("playerTut", playerTut);
        UpdatePlayerMoneyGemData();
    }

    /// <summary>
    /// The watched video doubles the reward: the reward is added once more.
    /// </summary>
    public static void UpdatePlayerVideoRewardMoney()
    {
        playerMoney += GameController.curSceneReward;
        UpdatePlayerMoneyGemData();
    }

    /// <summary>
    /// The main menu's video gives curGemReward gems once, shown in the dialog's reward panel.
    /// </summary>
    public void GiveVideoReward()
    {
        rewardVideoWatched = true;
        playerGem += curGemReward;
        UpdatePlayerMoneyGemData();
        TopPanel.instance.SetDisPlayMoneyGem();
        dialog.SetActive(true);
        SetActiveConfirm((int)Dialog.DialogMenu.reward);
        mainMenu.SetRewardButtonActive();
    }

    public static void UnlockAllScene()
    {
        curUnlockedScene = totalNumberOfScene - 1;
        PlayerPrefs.SetInt("unlockedScene", curUnlockedScene);
        PlayerPrefs.Save();
    }

    public static bool CheckGunPurChased(int gunIndex)
    {
        return lstGunPurchased[gunIndex];
    }

    /// <summary>
    /// The price was already taken, so the money and gems are saved with the gun.
    /// </summary>
    public static void SetGunPurChasedIndex()
    {
        lstGunPurchased[curSelectedGunIndex] = true;
        PlayerPrefs.SetInt("gunPurchased" + curSelectedGunIndex, 1);
        instance.buyMenu.lstGunButton[curSelectedGunIndex].UpdateInfo();
        UpdatePlayerMoneyGemData();
    }

    public void NewUpgradesPurchased(string field)
    {
        tut_Upgrade = false;
        PlayerPrefs.SetInt("gun" + curUsingGunIndex + field, GunInfo.GetGunLevelFromField(field, lstPlayerGunLvl[curUsingGunIndex]) + 1);
        lstPlayerGunLvl[curUsingGunIndex] = LoadGunLevel(curUsingGunIndex);
        UpdatePlayerMoneyGemData();
    }

    /// <summary>
    /// curGunData is the menu's own copy of the equipped gun's stats at its current levels.
    /// </summary>
    public static void SetPlayerGunData(string field, float value, float displayValue)
    {
        if (curGunData == null)
            curGunData = new NewGunData();
        GeneralUpgrades gu = GunInfo.GetGunFieldFromString(field, curGunData);
        gu.value = value;
        gu.displayValue = displayValue;
    }

    public static void DisableAllElement(GameObject caller)
    {
        foreach (UIBase menu in new UIBase[] { instance.mainMenu, instance.playMenu, instance.gunInfo, instance.upgradeMenu, instance.buyMenu, instance.selectLevelMenu })
            menu.gameObject.SetActive(false);
    }

    public static void ActivateElement(UIBase element)
    {
        element.gameObject.SetActive(true);
        element.Activate();
    }

    public void SetActiveConfirm(int dialogMenu)
    {
        Dialog.instance.SetActiveConfirm(dialogMenu);
    }

    /// <summary>
    /// While the pay menu is open the back button shows and only closes it.
    /// </summary>
    public void SetPayMenu(bool active)
    {
        payMenu.gameObject.SetActive(active);
        TopPanel.closeOnly = active;
        TopPanel.instance.backButton.SetActive(active || curMenu != null);
    }

    /// <summary>
    /// The showcase gun and its info panel show or hide together.
    /// </summary>
    public void SetGunObj(bool active)
    {
        if (gunObj)
            gunObj.SetActive(active);
        gunInfo.gameObject.SetActive(active);
    }

    public void SetFirstCurUsingGun(int gunIndex)
    {
        GunPosInstall.instance.ShowGun(gunIndex);
        GunInfo.UpdateInfoGun(gunIndex, true);
    }

    public void SetSelectedGun(int gunIndex)
    {
        curSelectedGunIndex = gunIndex;
    }

    public void ButtonSetSelectedGun(int gunIndex)
    {
        SetSelectedGun(gunIndex);
        GunPosInstall.instance.ShowGun(gunIndex);
        GunInfo.UpdateInfoGun(gunIndex, false);
        buyMenu.SetBuyButton();
    }

    /// <summary>
    /// Equips and saves; with updateInfo the equipped gun's stats (curGunData) are loaded at once.
    /// </summary>
    public void SetCurUsingGun(int gunIndex, bool updateInfo)
    {
        curUsingGunIndex = gunIndex;
        PlayerPrefs.SetInt("curUsingGun", gunIndex);
        PlayerPrefs.Save();
        if (updateInfo)
            GunInfo.UpdateInfoGun(gunIndex, true);
    }

    /// <summary>
    /// first reopens the part opened last; otherwise the rows of the current part are refreshed.
    /// </summary>
    public void SetSelectedGunToUpgrades(bool first)
    {
        if (first)
            upgradeMenu.SetPartToUpgrades();
        else
            GunInfo.UpdateInfoGun(curUsingGunIndex, true);
    }

    public void SetCurSceneIsTutScene()
    {
        curScene = tutScene;
    }

    public void ActivateSelectLevelMenu()
    {
        ChangeMap(0);
    }

    /// <summary>
    /// Shows only the missions of the new map, selects its first mission, then the bottom panel
    /// shows the map and whether it is locked.
    /// </summary>
    public void ChangeMap(int numberIncreased)
    {
        curMapIndex += numberIncreased;
        curMap = lstMaps[curMapIndex];
        foreach (MapSet map in lstMaps)
            foreach (MissionSet mission in map.lstMissionsInMap)
                mission.missionObject.SetActive(map == curMap);
        ClickOnMission(0);
        BottomPanel.instance.SetButton();
    }

    public void SetOnMapUnlock(bool isUnlocked)
    {
        Mpanel.instance.SetOnMapUnlock(isUnlocked);
        selectLevelMenu.SetOnMapUnlock(isUnlocked);
    }

    public void ClickOnMission(int indexInlstMissionsInMap)
    {
        curMission = curMap.lstMissionsInMap[indexInlstMissionsInMap];
        foreach (MissionSet mission in curMap.lstMissionsInMap)
            mission.missionObject.GetComponent<Mission>().SetNormalColor();
        curMission.missionObject.GetComponent<Mission>().SetSelectedColor();
        selectLevelMenu.SetArrowPos(curMission.missionObject.transform);
        curSceneIndex = 0;
        SetCurScene();
    }

    public void ChangeScene(int numberIncreased)
    {
        curSceneIndex += numberIncreased;
        SetCurScene();
    }

    /// <summary>
    /// Fills the mission panels from curMission's scene at curSceneIndex. Scenes beyond the last
    /// unlocked one cannot be started.
    /// </summary>
    void SetCurScene()
    {
        curScene = curMission.lstScenesInMission[curSceneIndex];
        curSceneIsCompleted = curScene.isCompleted;
        curSceneRewards = curScene.sceneData.rewards;
        Mpanel.instance.Set();
        MissionDetail.instance.Set();
        Mpanel.instance.SetNextPrevButton(curSceneIndex > 0, curSceneIndex < curMission.lstScenesInMission.Count - 1);
        Mpanel.instance.startButton.interactable = MissionDetail.instance.startButton.interactable = curScene.sceneNumber <= curUnlockedScene;
    }

    public void ActivateRandomMission(bool random)
    {
        currentMissionIsRandom = random;
    }

    public void SetWhenLoadScene()
    {
        LoadingMenu.instance.LoadScene(curScene.buildIndex);
    }
}
