/*
 * In-game HUD controller reached through the static instance set in Awake. Start builds the clip's
 * bullet icons once, picks the day or night scope sprite, and runs SetStart. SetStart briefly
 * activates the pause, success and failed menus so each FirstActivate runs, hides them, and then
 * either starts the first-play tutorial or hides it. Buttons forward to GunHanddle and
 * GameController. Menu and retry actions wait for an interstitial ad to close when one appears.
 * The static tutorial events fire once each, on the first shot or zoom.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIG : MonoBehaviour
{
    public delegate void TutDeleGate();
    /// <summary>
    /// Each event is invoked at most once, because Shoot and SetFovBySliderValue null it after
    /// invoking. Being static, they are also cleared in OnDestroy.
    /// </summary>
    public static event TutDeleGate ActivateTutOnFire,ActivateTutOnZoom;
    public static bool isTesting = false;
    public Text txtTestSceneName;
    public GameObject test;
    public TimeCounter timeCounter;

    private void Start()
    {
        // Builds nothing when no PGun exists yet or when the icons were already built.
        if (PGun.instance && !alreadyConstructbullet)
        {
            
            ConstructBullet(PGun.instance.ClipSize);
        }
        
        SetDayNightScope();
        SetStart();

        if(isTesting)
        {
            txtTestSceneName.text = SceneManager.GetActiveScene().name;
        }

    }

    public void DisableTimeCounter()
    {
        timeCounter.gameObject.SetActive(false);
    }

    public static UIG instance;
    public GameObject CrosshairImg, CrosshairZoom, crossSet, fireButton, reloadButton, gunSet, settingButton,
        fixedCanvas, pauseMenu, accomplishedMenu, failedMenu, totalMenu, firstTut,dialog;

    public GameObject missionGuideParent, txtmissionGuide,imgWanted;

    public Slider zoomSlider;


    public BulletSet bulletSet;

    public bool isWaitingActivateFire;
    public bool isTutScene;

    public bool alreadyConstructbullet;

    public Sprite dayScope, nightScope;

    public void SetDialog(bool active)
    {
        dialog.SetActive(active);
    }

    public void CloseDialogButton()
    {
        dialog.SetActive(false);
    }

    /// <summary>
    /// Needs DayNight.instance. The zoom crosshair takes the night sprite when isNight is set,
    /// otherwise the day sprite.
    /// </summary>
    public void SetDayNightScope()
    {
        Image imageCrosshair = CrosshairZoom.GetComponent<Image>();
        if (DayNight.instance.isNight)
        {
            imageCrosshair.sprite = nightScope;
           
        }
        else
        {
            imageCrosshair.sprite = dayScope;
        }
    }


    public void UnlockAllScene()
    {
        MenuUI.UnlockAllScene();


    
    }

    public void FinishButton()
    {
        GameController.gc.SetMissionStatusComplete();
    }

    /// <summary>
    /// Only the first call builds icons, so a later call with another clip size is ignored.
    /// </summary>
    public void ConstructBullet(int numberOfBullet)
    {
        if(!alreadyConstructbullet)
        {
            bulletSet.ConstructBullet(numberOfBullet);
            alreadyConstructbullet = true;
        }
        
    }

    public void UpdateBulletInClip()
    {
        bulletSet.SetBulletInClip(PGun.instance.Clip);
    }

    public void SetTut(bool active)
    {
        firstTut.SetActive(active);
        fixedCanvas.SetActive(active);
    }

    void Awake()
    {
        instance = this;
     }

    public void SetGuideEnabled(bool enabled)
    {
        missionGuideParent.SetActive(enabled);
    }

    /// <summary>
    /// Hides the whole guide when there is no current scene or no scene data. Otherwise the wanted
    /// photo shows only if one is set. The text uses the scene's inGameGuide first, then a live
    /// remaining-targets count when GSet reports enemy counting, and is hidden in any other case.
    /// </summary>
    public void SetGuide()
    {
        if(MenuUI.curScene == null)
        {
            SetGuideEnabled(false);
            return;
        }

        SceneData sd = MenuUI.curScene.sceneData;
        if(sd == null)
        {
            SetGuideEnabled(false);
            return;
        }

        if (sd.humanPhoto != null)
        {
            imgWanted.SetActive(true);
            imgWanted.GetComponent<Image>().sprite = sd.humanPhoto;
        }
        else
        {
            imgWanted.SetActive(false);
        }

        if (sd.inGameGuide != string.Empty)
        {
            txtmissionGuide.SetActive(true);            
            txtmissionGuide.GetComponent<Text>().text = ("Target : " + sd.inGameGuide);
        }
        else if(GSet.gs.hasEnemyCount)
        {
            txtmissionGuide.SetActive(true);
            UpdateTargetRemainingGuide(GameController.gc.numberTargetRemaining);
        }
        else
        {
            txtmissionGuide.SetActive(false);
        }
    }

    public void UpdateTargetRemainingGuide(int numberOfRemaing)
    {
        txtmissionGuide.GetComponent<Text>().text = "Targets Remaining : " + numberOfRemaing;
    }


    public void SetStart()
    {
        test.SetActive(isTesting);

        // The menus are activated first so each FirstActivate runs while its menu is active. All
        // three are hidden again right after.
        pauseMenu.SetActive(true);
        accomplishedMenu.SetActive(true);
        failedMenu.SetActive(true);
        SetDialog(false);

        gunSet.SetActive(true);
        zoomSlider.gameObject.SetActive(true);
        CrosshairZoom.SetActive(false);

        pauseMenu.GetComponent<PauseMenu>().FirstActivate();
        failedMenu.GetComponent<FailedMenu>().FirstActivate();
        accomplishedMenu.GetComponent<SucessMenu>().FirstActivate();


        pauseMenu.SetActive(false);
        failedMenu.SetActive(false);
        accomplishedMenu.SetActive(false);

        settingButton.SetActive(true);

        // A playerTut of 0 marks the first play. The fire button and zoom slider stay hidden, and
        // while isWaitingActivateFire stays true, SetFireButton and SetReloadButton show no
        // buttons.
        if (MenuUI.playerTut == 0)
        {

            isTutScene = true;
            isWaitingActivateFire = true;
            fireButton.SetActive(false);
            zoomSlider.gameObject.SetActive(false);
            SetTut(true);
            GameController.gc.isTutScene = true;
            firstTut.GetComponent<FirstTut>().ActivateTut();
        }
        else
        {
            GameController.gc.isTutScene = false;
            SetTut(false);
        }

        GameController.OnSlowMotion += DisableOnSlowMotion;

        SetGuide();


    }

    /// <summary>
    /// When an interstitial appears, the scene change waits for the ad-close event; otherwise it
    /// happens at once. Retry follows the same pattern.
    /// </summary>
    public void GoToMenuButton()
    {
        if (GAds.IfInterstitialAdsAppear())
        {
            GAds.OnResumeAfterAdsClose += GoToMenuButtonAfterAds;
            GAds.ShowAds();
        }
        else
        {
            GoToMenuButtonAfterAds();
        }
    }

    public void GoToMenuButtonAfterAds()
    {
        // Resets timeScale to 1 so scene 0 starts at normal speed. It uses the loading menu when
        // one exists and loads directly otherwise.
        Time.timeScale = 1;

        if (LoadingMenu.instance != null)
        {
            LoadingMenu.instance.LoadScene(0);
        }
        else
        {
            SceneManager.LoadScene(0);
        }

    }

    /// <summary>
    /// UpdateVideoReward runs when RewardAds raises its completion event, and OnDestroy removes
    /// that handler.
    /// </summary>
    public void RewardButtonClick()
    {
        RewardAds.OnResumeAfterRewardAdsComplete += UpdateVideoReward;
        RewardAds.ShowRewardVideo();

    }

    public void HasNoVideoReward()
    {
        Debug.Log("HAS NO VIDEO REWARD");
        if (SucessMenu.instance)
        {
            SucessMenu.instance.HasNoVideoReward();
        }
    }

    /// <summary>
    /// Shows the dialog, lets the success menu refresh its reward display when one exists, then
    /// calls MenuUI.UpdatePlayerVideoRewardMoney.
    /// </summary>
    public void UpdateVideoReward()
    {
        SetDialog(true);
        Debug.Log("SUCCESS UPDATE VIDEO REWARD");
        if(SucessMenu.instance)
        {
            SucessMenu.instance.UpdateVideoReward();
        }

        MenuUI.UpdatePlayerVideoRewardMoney();
    }

    public void Retry()
    {

        if (GAds.IfInterstitialAdsAppear())
        {
            GAds.OnResumeAfterAdsClose += RetryAfterAds;
            GAds.ShowAds();
        }
        else
        {
            RetryAfterAds();
        }
    }

    public void CloseVideoReward()
    {
        SucessMenu.instance.CloseVideoReward();
    }

    public void RetryAfterAds()
    {
        GameController.gc.RestartScene();
    }

    public void Zooming(bool zooming)
    {
        CrosshairZoom.SetActive(zooming);
    }

    public void ActiveCrossHair(bool active)
    {
        crossSet.SetActive(active);
    }

    public float GetSliderValue()
    {
        return zoomSlider.value;
    }

    public void SetSliderByZoomValue()
    {
        zoomSlider.value = PGun.instance.GetSliderValueByZoomValue();
    }
    /// <summary>
    /// The first zoom fires ActivateTutOnZoom once. After that, the current gun's field of view
    /// follows the slider value.
    /// </summary>
    public void SetFovBySliderValue()
    {
        if(ActivateTutOnZoom != null)
        {
            ActivateTutOnZoom();
            ActivateTutOnZoom = null;
        }
        GunHanddle.gunhandle.CurrentGun.SetFovBySliderValue(zoomSlider.value);
    }
    public void ReloadButon()
    {
        GunHanddle.gunhandle.Reload();
    }
    /// <summary>
    /// In the tutorial scene, every shot hides the tutorial overlay and the fixed canvas. The first
    /// shot also fires ActivateTutOnFire once before GunHanddle shoots.
    /// </summary>
    public void Shoot()
    {
        if(isTutScene)
        {
            SetTut(false);
        }

        if(ActivateTutOnFire != null)
        {
            ActivateTutOnFire();
            ActivateTutOnFire = null;
        }

        GunHanddle.gunhandle.Shoot();
    }

    public void SetSliderZero()
    {
        zoomSlider.value = 0;
    }

    public void SetGunMenu(bool isEnabled)
    {
        gunSet.SetActive(isEnabled);
        zoomSlider.value = 0;
    }

    public void SetReloadButton(bool isEnabled)
    {
        // Stays hidden while the tutorial waits for the first fire, whatever isEnabled says.
        if(isEnabled && !isWaitingActivateFire)
        {
            reloadButton.SetActive(true);
        }
        else
        {
            reloadButton.SetActive(false);
        }
    }
    public void SetFireButton(bool isEnabled)
    {

        // Refreshing the clip icons whenever the button appears keeps them matched to
        // PGun.instance.Clip.
        if (isEnabled && !isWaitingActivateFire)
        {
            fireButton.SetActive(true);
            if (PGun.instance)
            {
                UpdateBulletInClip();
            }
        }
        else
        {
            fireButton.SetActive(false);
        }
    }

    public void OnDestroy()
    {
        RewardAds.OnResumeAfterRewardAdsComplete -= UpdateVideoReward;
        GameController.OnSlowMotion -= DisableOnSlowMotion;
        // These events are static, so they are nulled here to drop handlers that would otherwise
        // outlive this HUD.
        ActivateTutOnFire = null;
        ActivateTutOnZoom = null;
}

    /// <summary>
    /// When slow motion starts, the HUD is hidden. When it ends, the gun set, guide and settings
    /// button come back only while missionStatus is still 0, so a result screen keeps its layout.
    /// </summary>
    public void DisableOnSlowMotion(bool slowNow)
    {
        if(!slowNow && GameController.gc.missionStatus != 0)
        {
            return;
        }

        gunSet.SetActive(!slowNow);
        missionGuideParent.SetActive(!slowNow);
        settingButton.SetActive(!slowNow);
        // Only the start of slow motion hides the tutorial; its end does not bring it back.
        if(slowNow)
        {
            if(isTutScene)
            {
                firstTut.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Pause and ResumeGame mirror each other: the HUD and guide go off with the pause menu on,
    /// then the reverse, each ending with the matching GameController call.
    /// </summary>
    public void Pause()
    {
        gunSet.SetActive(false);
        settingButton.SetActive(false);
        pauseMenu.SetActive(true);
        SetGuideEnabled(false);
        GameController.gc.Pause();
    }

    public void ResumeGame()
    {
        gunSet.SetActive(true);
        settingButton.SetActive(true);
        pauseMenu.SetActive(false);
        SetGuideEnabled(true);
        GameController.gc.ResumeGame();
    }

    /// <summary>
    /// Hides the guide, pause menu, gun set and settings button, then shows exactly one result menu
    /// and has it refresh its data.
    /// </summary>
    public void DisplayResult(bool completed)
    {
        missionGuideParent.SetActive(false);

        pauseMenu.SetActive(false);
        gunSet.SetActive(false);

        if (completed)
        {
            accomplishedMenu.SetActive(true);
            accomplishedMenu.GetComponent<SucessMenu>().UpdateData();
        }
        else
        {
            failedMenu.SetActive(true);
            failedMenu.GetComponent<FailedMenu>().UpdateData();
        }

        settingButton.SetActive(false);
    }



}
