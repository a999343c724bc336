using UnityEngine;

namespace Effect
{
    /// <summary>
    /// Marks an AudioSource as a sound effect: it starts at MenuUI.sFXVolume, and
    /// MenuUI.AdjustSFXVolume sets every live one.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class SoundEffect : MonoBehaviour
    {
        void Start()
        {
            GetComponent<AudioSource>().volume = MenuUI.sFXVolume;
        }
    }
}
