// Stand-in for UnityEngine.ParticleSystem (Unity engine): play state only, no particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play(bool withChildren = true) { Set(withChildren, true); }
        public void Stop(bool withChildren = true) { Set(withChildren, false); }
        void Set(bool withChildren, bool playing)
        {
            if (!withChildren) { isPlaying = playing; return; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = playing;
        }
    }
}
