/*
 * Level-selection menu. It shows the mission description panel, hides the gun object and lets
 * MenuUI set up the selection. SetArrowPos moves the arrow under a chosen mission, and
 * SetOnMapUnlock hides both the panel and the arrow on a locked map.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SelectLevelMenu : UIBase {
    public static SelectLevelMenu instance;
    public GameObject missionDescription; //mpanel
    public GameObject pivotArrow; //arrow pivot
    public Text txtMissionDescription; // arrow description inside mpanel
    public RectTransform rectArrow;

    public void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        rectArrow = pivotArrow.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Reparents the arrow and sets anchors at x 0.5 from y 0 to 1, so it stretches to the parent's
    /// full height and is centered horizontally.
    /// </summary>
    public void SetArrowPos(Transform parent)
    {
        Vector2 _arrowAnchorMin = new Vector2(0.5f, 0);
        Vector2 _arrowAnchorMax = new Vector2(0.5f, 1);
        Vector2 _arrowPivot = new Vector2(0.5f, 0.5f);

        pivotArrow.transform.SetParent(parent);
        if (!rectArrow)
        {
            // Fetched here as well, in case this runs before Start.
            rectArrow = pivotArrow.GetComponent<RectTransform>();
        }
        rectArrow.anchorMin = _arrowAnchorMin;
        rectArrow.anchorMax = _arrowAnchorMax;
        rectArrow.pivot = _arrowPivot;
        rectArrow.anchoredPosition = Vector2.zero;
    }


    public void SetOnMapUnlock(bool isUnlocked)
    {
        missionDescription.SetActive(isUnlocked);
        pivotArrow.SetActive(isUnlocked);
    }

    public override void Activate()
    {
        missionDescription.SetActive(true);
        MenuUI.instance.SetGunObj(false);
        base.Activate();
        // MenuUI sets up the selection only after the base activation has run.
        MenuUI.instance.ActivateSelectLevelMenu();
    }
}
