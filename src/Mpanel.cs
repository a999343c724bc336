/*
 * Fills the mission panel from MenuUI's current mission, scene and gun, and decides whether the
 * mission may start. Awake indexes the RequiredStatus rows by field in a static dictionary. Set
 * resets requireStatusOK to true, works out each row's required value from the scene data and the
 * gun factors, and hands it to SetOnRequire, which reaches RequiredStatus.ActivateElement; that
 * call clears the flag for any unmet row. LoadIntermediateScene reads the flag, so Set must run
 * for the current scene before the start button is used. The other methods switch between random
 * and fixed titles and set the completion marks, the navigation buttons and the locked-map photo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mpanel : UIBase
{
    public static Mpanel instance;
    public Text stageNumber;
    public Text title;
    public Text content;
    public Text rewards;
    public Text txtRandomTitle;

    
    public GameObject disableImg;
    public GameObject completed;
    public GameObject incomplete;
    public GameObject fixedTitle;
    public GameObject randomTitle;
    public Button nextButton;
    public Button prevButton;
    public Button startButton;

    public Image lockedMapPhoto;



    public RectTransform Scrollcontent; //the content object in scrollview of mpanel

    /// <summary>
    /// True only when the last Set() left no row in the notOK state.
    /// </summary>
    public bool requireStatusOK;

    public List<RequiredStatus> lstRequireElement = new List<RequiredStatus>();
    public static Dictionary<string, RequiredStatus> dcRequireElement = new Dictionary<string, RequiredStatus>();

    private void Awake()
    {
        // The static dictionary is rebuilt on every Awake so it holds only this panel's rows; two
        // rows with the same field make Add throw.
        dcRequireElement = new Dictionary<string, RequiredStatus>();
        instance = this;

        foreach (RequiredStatus rs in lstRequireElement)
        {
            dcRequireElement.Add(rs.field, rs);
        }
    }

    public void ActivateRandomMission(bool random)
    {
        randomTitle.SetActive(random);
        fixedTitle.SetActive(!random);
        MenuUI.instance.ActivateRandomMission(random);
    }
    
    public void SetOnRequire(float cur, float require, string field)
    {
        int status = 1;
        dcRequireElement[field].gameObject.SetActive(require > 0); //cái nào 0 thì ẩn đi
        // A tie counts as met: cur 12 with require 12 gives ok. A require of 0 is met by any cur
        // of 0 or more. This method never produces the warning status.
        if (cur >= require)
        {
            status = RequiredStatus.Status.ok;
        }
        else
        {
            status = RequiredStatus.Status.notOK;
        }
        // Looking up a field that has no row throws KeyNotFoundException.
        dcRequireElement[field].ActivateElement(status, require);

    }

    public void Set()
    {
        // The flag starts true on each pass, and only a row that ends up notOK clears it.
        requireStatusOK = true;
        int stageNowNumber;
        int stageTotalNumber;

        float reqValue = 0;
        float realValue = 0;
        float rawValue = 0;

        MissionSet curMission = MenuUI.instance.curMission;
        stageTotalNumber = curMission.lstScenesInMission.Count;
        MissionData curMissionData = curMission.missionData;
        SceneData curSceneData = MenuUI.curScene.sceneData;

        foreach (RequiredStatus row in lstRequireElement)
        {
            if (row.field == MenuUI.fDamage) {
                rawValue = curSceneData.damageRequired;
                if (rawValue == 0) {
                    reqValue = 0;
                }
                else {
                    // Damage and range scale the raw requirement up: a raw 4 with a factor of 2.5
                    // gives a required value of 10.
                    reqValue = NewGunData.damageFactor * rawValue;
                }
                // The gun's display value is compared directly with the scaled requirement, so
                // both must be on the same display scale.
                realValue = MenuUI.curGunData.damageU.displayValue;
            }
            else if (row.field == MenuUI.fRange) {
                rawValue = curSceneData.rangeRequired;
                if (rawValue == 0) {
                    reqValue = 0;
                }
                else {
                    reqValue = NewGunData.rangeFactor * rawValue;
                }
                realValue = MenuUI.curGunData.rangeU.displayValue;
            }
            else if (row.field == MenuUI.fStability) {
                rawValue = curSceneData.stabilityRequired;
                if (rawValue == 0) {
                    reqValue = 0;
                }
                else {
                    // Stability and zoom divide the factor by the raw value instead, so a larger
                    // raw requirement gives a smaller required value. The zero check above keeps a
                    // raw 0 from producing an infinite value.
                    reqValue = NewGunData.stabilityFactor / rawValue;
                }
                realValue = MenuUI.curGunData.stabilityU.displayValue;
            }
            else if (row.field == MenuUI.fZoom) {
                rawValue = curSceneData.zoomRequired;
                if (rawValue == 0) {
                    reqValue = 0;
                }
                else {
                    reqValue = NewGunData.zoomFactor / rawValue;
                }
         
                realValue = MenuUI.curGunData.zoomU.displayValue;
            }
            SetOnRequire(realValue, reqValue, row.field);
           
        }

        if (curMissionData.isRandom)
        {
            // A random mission shows its mission name instead of the stage counter and is always
            // marked as not completed.
            ActivateRandomMission(true);

            txtRandomTitle.text = MenuUI.instance.curMission.missionData.name;

            SetCompleted(false);
        }
        else
        {
            ActivateRandomMission(false);

            stageNowNumber = MenuUI.curSceneIndex;

            // The scene index is zero-based, so index 0 in a mission with 3 scenes displays "1/3".
            stageNumber.text = (stageNowNumber + 1) + "/" + stageTotalNumber;

            SetCompleted(MenuUI.curSceneIsCompleted);
        }

        title.text = curSceneData.title;
        content.text = curSceneData.content;
        rewards.text = MenuUI.curSceneRewards + "";
    }


    public void SetNextPrevButton(bool prevBtnActive, bool nextBtnActive)
    {
        BtnColor.SetButtonStatus(prevButton, prevBtnActive);
        BtnColor.SetButtonStatus(nextButton, nextBtnActive);
    }

    public void SetOnMapUnlock(bool isUnlocked)
    {
        // The locked photo shows only when the map is locked and the current map has a sprite for
        // it.
        lockedMapPhoto.gameObject.SetActive(!isUnlocked);
        if (isUnlocked == false) //nếu chưa unlock, thì kiểm xem có ảnh map lock hay ko
        {
            if (MenuUI.instance.curMap.lockedMapPhoto)
            {
                lockedMapPhoto.sprite = MenuUI.instance.curMap.lockedMapPhoto;
            }
            else
            {
                lockedMapPhoto.gameObject.SetActive(false);
            }
        }

        if (BottomPanel.instance)
        {
            // The start-mission tutorial hint shows only on an unlocked map while the tutorial
            // flag is still set.
            BottomPanel.instance.SetTutStartMission(isUnlocked && MenuUI.tut_StartMission);
        }
    }


    public void SetCompleted(bool isCompleted)
    {
        completed.SetActive(isCompleted);
        incomplete.SetActive(!isCompleted);
    }


    public void ChangeScene(int numberIncreased)
    {
        Debug.Log("change scene PRESSED" + numberIncreased);

        MenuUI.instance.ChangeScene(numberIncreased);
       
    }
    /// <summary>
    /// The tutorial flag is cleared before the check, so the hint stays off even when the mission
    /// is refused. The scene loads only when the last Set() found every requirement met. Otherwise
    /// the dialog's not-ready panel (requireNotOK) opens.
    /// </summary>
    public void LoadIntermediateScene()
    {
        if (TopPanel.instance)
        {
            TopPanel.instance.SetTutBackButton(false);
        }
        MenuUI.tut_StartMission = false;
        Debug.Log("MenuUI.tut_StartMission" + MenuUI.tut_StartMission);
   
        if (instance.requireStatusOK)
        {
            Debug.Log("OK HERE");
            MenuUI.instance.SetWhenLoadScene();
            
            // The panel hides itself only after MenuUI has been told to prepare the scene load.
            this.gameObject.SetActive(false);
        }
        else
        {
            MenuUI.instance.dialog.SetActive(true);
            Dialog.instance.SetActiveConfirm((int)Dialog.DialogMenu.requireNotOK);
        }
       
    }

    public void ResetContentPos()
    {
        // Keeps the horizontal offset and moves the scroll content back to y 0.
        Scrollcontent.anchoredPosition = new Vector2(Scrollcontent.anchoredPosition.x, 0);
    }
}
