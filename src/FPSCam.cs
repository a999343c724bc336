using UnityEngine;

/// <summary>
/// The player camera. Plays the sounds the player hears through its AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class FPSCam : MonoBehaviour
{
    public static FPSCam instance;
    /// <summary>
    /// Set once the danger sound is scheduled, so it plays once per scene.
    /// </summary>
    public static bool alreadyPlayAudio;

    public AudioClip gunAudio;
    public float dangerousSoundDelay = 0.5f;
    AudioSource source;

    void Awake()
    {
        instance = this;
        alreadyPlayAudio = false;
        source = GetComponent<AudioSource>();
    }

    public void PlayGunAudio(Vector3 pos)
    {
        AudioSource.PlayClipAtPoint(gunAudio, pos, MenuUI.sFXVolume);
    }

    public void SchedulePlayDangerousSound()
    {
        alreadyPlayAudio = true;
        Invoke("PlayDangerousSound", dangerousSoundDelay);
    }

    void PlayDangerousSound()
    {
        source.clip = Stuffs.stu.dangerousAudio;
        source.Play();
    }

    public void SetEndGameAudio()
    {
        StopPlayingSound();
        source.clip = GameController.gc.missionStatus > 0 ? Stuffs.stu.missionCompleted : Stuffs.stu.missionFailed;
        source.Play();
    }

    public void StopPlayingSound()
    {
        CancelInvoke("PlayDangerousSound");
        source.Stop();
    }
}
