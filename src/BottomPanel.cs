/*
 * Drives the map selector bar. SetButton shows the title for MenuUI.curMapIndex, reports whether
 * that map is unlocked and greys out the arrow at each end of the map list. ChangeMap passes arrow
 * clicks on to MenuUI.
 */
using UnityEngine;
using UnityEngine.UI;
public class BottomPanel : UIBase
{
    public GameObject tut_StartMission;
    public static BottomPanel instance;

    public Button prev;
    public Button next;

    public Text mapTitle;
    public MenuUI mui;
    
    public void SetTutStartMission(bool active)
    {
        tut_StartMission.SetActive(active);
    }
    private void Awake()
    {
        instance = this;
    }

    public void SetButton()
    {
        int idx = MenuUI.curMapIndex;
        mapTitle.text = MenuUI.instance.lstMaps[idx].mapTitle;
        
        BtnColor.SetButtonStatus(prev, true);
        BtnColor.SetButtonStatus(next, true);

        // Maps past curUnlockedMap are locked: with curUnlockedMap 2, index 3 reports false and
        // index 2 reports true.
        if (idx > MenuUI.curUnlockedMap)
            MenuUI.instance.SetOnMapUnlock(false);
        else
            MenuUI.instance.SetOnMapUnlock(true);

        if (idx == 0)
        {
            BtnColor.SetButtonStatus(prev,false);
        }
        // With a single map, index 0 is both the first and the last, so both arrows are disabled.
        if (idx == MenuUI.totalNumberOfMap - 1)
        {
           
            BtnColor.SetButtonStatus(next, false);
        }

    }
    public void ChangeMap(int numberIncreased)
    {
        MenuUI.instance.ChangeMap(numberIncreased);
    }
}
