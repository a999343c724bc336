/*
 * A tick-box that turns SFX or music fully on or off; any field value other than MenuUI.kSFXVolume
 * is treated as music. Each click flips the tick, writes volume 1 or 0 to MenuUI, applies it, then
 * calls UpdateAudioData.
 */
using UnityEngine;

public class AudioCheckBox : MonoBehaviour
{
	public GameObject tick;
	public string field;

	public bool isTicked;

	public void FirstActivate()
	{
		if (field == MenuUI.kSFXVolume)
			isTicked = MenuUI.sFXVolume > 0;
		else
			isTicked = MenuUI.musicVolume > 0;
		tick.SetActive(isTicked);
	}

	public void ClickThisButton()
	{
		isTicked = !isTicked;
		tick.SetActive(isTicked);

		float volume = isTicked ? 1 : 0;


		if (field == MenuUI.kSFXVolume)
		{
			MenuUI.sFXVolume = volume;
			MenuUI.AdjustSFXVolume(volume);
		}
		else
		{
			MenuUI.musicVolume = volume;
			
			if(MenuUI.instance != null)
				MenuUI.instance.AdjustMusicVoume(volume);
		}
		MenuUI.UpdateAudioData();
	}


}
