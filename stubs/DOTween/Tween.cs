// Small working replacement for DOTween's DG.Tweening.Tween: a running tween with its target and callbacks.
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        internal Transform transform;
        internal TweenCallback onComplete;
        internal TweenCallback<int> onWaypointChange;
        internal bool playing = true;
        internal bool done;

        internal abstract void Step(float dt);
    }
}
