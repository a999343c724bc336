// Small working replacement for DOTween's DG.Tweening.DOTween: runs the tweens once per frame (EngineLoop ticker) on scaled time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static float timeScale = 1f;
        static readonly List<Tween> tweens = new List<Tween>();
        static bool ticking;

        internal static void Add(Tween t)
        {
            if (!ticking)
            {
                ticking = true;
                EngineLoop.AddTicker(Tick);
            }
            tweens.Add(t);
        }

        // A tween whose target was destroyed is dropped.
        static void Tick()
        {
            float dt = Time.deltaTime * timeScale;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.transform == null) t.done = true;
                else if (t.playing && !t.done) t.Step(dt);
            }
            tweens.RemoveAll(t => t.done);
        }

        // Pauses the tweens whose target is targetOrId; returns how many were paused.
        public static int Pause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in tweens)
            {
                if (t.playing && !t.done && t.target == targetOrId)
                {
                    t.playing = false;
                    n++;
                }
            }
            return n;
        }
    }
}
