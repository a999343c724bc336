/*
 * Main menu screen that routes button clicks to other menus and to the scene loader, reading and
 * writing shared static state on MenuUI. Activate resets the top bar and refreshes the reward
 * button. Escape opens a quit confirmation only when no option, dialog or pay popup is open. Play
 * sends a player whose tutorial value is zero to the tutorial scene, and everyone else on to the
 * play menu and gun info.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MainMenu : UIBase
{
    public GameObject tut_LetsPlayObj;

    public Button packages;
    public Button achivements;
    public Button options;
    public Button play;
    public OptionMenu optionMenu;
    [HideInInspector]
    public static MainMenu instance;

    void Awake()
    {
        instance = this; 
    }

    void Start ()
    {
    }

    public void SetRewardButtonActive ()
    {
        // The reward button stays disabled once a reward video has been watched or when no video
        // object exists; otherwise it follows whether an ad is loaded.
        if(MenuUI.rewardVideoWatched || RewardAds.rewardBasedVideo == null)
        {
            achivements.interactable = false;
        }
        else
        {
            achivements.interactable = RewardAds.rewardBasedVideo.IsLoaded();
        }
    }
        

    public void SetTutLetPlay ()
    {
        tut_LetsPlayObj.SetActive(MenuUI.tut_LetsPlay);
        // The hint appears at most once, because the flag is cleared right after it is applied.
        MenuUI.tut_LetsPlay = false;
        Debug.Log("tut letsplay AAAAZZZZZAS" + MenuUI.tut_LetsPlay);
    }

    public bool CheckPopUpMenuActive()
    {
        if (optionMenu.gameObject.activeSelf == true)
        {
            return true;
        }

        if (MenuUI.instance.dialog.activeSelf == true)
        {
            return true;
        }

        if (MenuUI.instance.payMenu.gameObject.activeSelf == true)
        {
            return true;
        }

        return false;
    }

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CheckPopUpMenuActive())
            {
                return;
            }

            MenuUI.instance.dialog.SetActive(true);
            Dialog.instance.SetActiveConfirm((int)Dialog.DialogMenu.quitGame);
        }
    }

    public void PurchaseButtonClick ()
    {
        MenuUI.instance.SetPayMenu(true);
    }   

    public override void Activate()
    {
        optionMenu.gameObject.SetActive(false);
        MenuUI.instance.SetGunObj(false);

        MenuUI.curMenu = null;
        TopPanel.instance.backButton.SetActive(false);

        SetRewardButtonActive();
    }

    public void OptionButtonClick()
    {
        optionMenu.gameObject.SetActive(true);
        OptionMenu.instance.FirstActivate();
    }

    public void PlayButtonClick()
    {
        // Zero means the tutorial has not been played, so that path loads the tutorial scene with
        // a reward of 1000.
        if (MenuUI.playerTut == 0)
        {
            MenuUI.curSceneIsTutScene = true;
            MenuUI.curSceneRewards = 1000;
            MenuUI.instance.SetCurSceneIsTutScene();
            LoadingMenu.instance.LoadScene(MenuUI.instance.tutScene.buildIndex);
            Disable();
        }
        else
        {
            MenuUI.curSceneIsTutScene = false;
            SwitchMenu();
            MenuUI.ActivateElement(MenuUI.instance.playMenu);
            MenuUI.ActivateElement(MenuUI.instance.gunInfo);
            Disable();
        }
    }
}
