/*
 * Options menu singleton. FirstActivate forwards a first activation to each audio checkbox exactly
 * once, and ApplyButton closes the menu and re-enables the pause menu's settings button when a
 * pause menu exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class OptionMenu : MonoBehaviour
{
    public static OptionMenu instance;
    public bool isMenuOption;
    public List<AudioCheckBox> lstAudioCheckBox = new List<AudioCheckBox>();

    public bool isFirstActivate = true;
    private void Awake()
    {
        instance = this;
    }
    public void FirstActivate()
    {
        if (!isFirstActivate)
        { return; }
        // The flag is flipped before the loop, so any later call returns at once even if a
        // checkbox throws.
        isFirstActivate = !isFirstActivate;
        foreach (AudioCheckBox acb in lstAudioCheckBox)
        {
            acb.FirstActivate();
        }
    }
    public void ApplyButton()
    {
        this.gameObject.SetActive(false);
        if (PauseMenu.instance)
        {
            PauseMenu.instance.SetSettingsButton(true);
        }
    }

}
