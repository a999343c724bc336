// Small working replacement for DOTween's DG.Tweening.TweenSettingsExtensions (OnComplete, OnWaypointChange, SetLookAt).
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // Called with the index of each waypoint reached; 0 is the start position.
        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween
        {
            t.onWaypointChange = action;
            return t;
        }

        // The transform faces the path point lookAhead (a fraction of the path) ahead of it.
        public static Tweener SetLookAt(this Tweener t, float lookAhead, Vector3? forwardDirection = null, Vector3? up = null)
        {
            t.lookAhead = Mathf.Clamp(lookAhead, 0.0001f, 0.9999f);
            return t;
        }
    }
}
