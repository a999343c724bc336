// Stand-in for UnityEngine.AudioSource (Unity engine): plain data and a playing state that lasts the clip's length; no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float left, vol = 1f; // left: seconds of sound still to play

        public AudioClip clip { get; set; }
        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (ReferenceEquals(clip, null)) return;
            isPlaying = true; left = clip.length;
        }
        public void Stop() { isPlaying = false; left = 0f; }

        // plays the clip from a new object at the position, destroyed when the clip ends
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource s = go.AddComponent<AudioSource>();
            s.clip = clip; s.volume = volume;
            s.Play();
            Object.Destroy(go, clip.length);
        }

        internal override void EngineStep(float dt)
        {
            if (!isPlaying || loop) return;
            left -= Time.unscaledDeltaTime;
            if (left <= 0f) isPlaying = false;
        }
    }
}
