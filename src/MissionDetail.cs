/*
 * Fills the mission detail view from MenuUI's current scene and current mission. Set reads the
 * title, brief and description from the scene data and shows each photo only when a sprite exists.
 * It also shows the wanted stamp when the mission data is flagged as wanted.
 */
using UnityEngine;

using UnityEngine.UI;
public class MissionDetail : UIBase
{
    public static MissionDetail instance;
    
    public Text title;
    public Text brief;
    public Text description;
    public Image humanImage;
    public Image sceneImage;
    public GameObject wantedStamp;

    public GameObject objHumanImage;
    public GameObject objsceneImage;

    public Button startButton;

    private void Awake()
    {
        instance = this;
    }

    public static void SetActivePhotoIfExist(GameObject objImg, Sprite sp)
    {
        // A missing sprite hides the whole image object, so no empty image frame is left on
        // screen.
        if (sp)
        {
            objImg.SetActive(true);
            objImg.GetComponent<Image>().sprite = sp;
        }
        else
        {
            objImg.SetActive(false);
        }
    }

    public void Set()
    {
        SceneData sceneData = MenuUI.curScene.sceneData;
        title.text = sceneData.detailName;
        brief.text = sceneData.brief;
        // The description is passed through StaticCheck.ConvertLineEnd before display, unlike the
        // title and brief.
        description.text = StaticCheck.ConvertLineEnd( sceneData.description);

        SetActivePhotoIfExist(objHumanImage, MenuUI.curScene.sceneData.humanPhoto);
        SetActivePhotoIfExist(objsceneImage, MenuUI.curScene.sceneData.scenePhoto);

        if (MenuUI.instance.curMission.missionData.isWanted)
        {
            wantedStamp.SetActive(true);
        }
        else
        {
            wantedStamp.SetActive(false);
        }
    }
}
