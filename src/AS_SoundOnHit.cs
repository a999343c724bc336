using UnityEngine;

/// <summary>
/// Plays one of its Sounds, picked at random, where it stands.
/// </summary>
public class AS_SoundOnHit : MonoBehaviour
{
    public AudioClip[] Sounds;

    void Start()
    {
        // The template made by GameController.AddHitObjectAudio gets no sounds.
        if (Sounds != null && Sounds.Length > 0)
            AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], transform.position, MenuUI.sFXVolume);
    }
}
