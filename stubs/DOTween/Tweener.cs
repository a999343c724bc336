// Small working replacement for DOTween's DG.Tweening.Tweener, for path tweens: straight segments at constant speed over the whole length.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        readonly Polyline path;
        readonly float duration;
        float elapsed;
        int reached = -1;
        internal float lookAhead = -1;

        // As DOTween, the path starts at the transform's position (waypoint index 0) and then goes through the given points.
        internal Tweener(Transform t, Vector3[] waypoints, float duration)
        {
            target = transform = t;
            Vector3[] pts = new Vector3[waypoints.Length + 1];
            pts[0] = t.position;
            Array.Copy(waypoints, 0, pts, 1, waypoints.Length);
            path = new Polyline(pts);
            this.duration = duration;
        }

        internal override void Step(float dt)
        {
            elapsed = Math.Min(duration, elapsed + dt);
            float total = path.Length;
            float d = elapsed >= duration ? total : total * elapsed / duration;
            Vector3 pos = path.At(d);
            transform.position = pos;
            if (lookAhead >= 0)
            {
                Vector3 ahead = path.At(Math.Min(total, d + lookAhead * total));
                if ((ahead - pos).sqrMagnitude > 1e-8f) transform.LookAt(ahead);
            }
            while (!done && reached + 1 < path.dist.Length && path.dist[reached + 1] <= d)
            {
                reached++;
                if (onWaypointChange != null) onWaypointChange(reached);
            }
            if (elapsed >= duration && !done)
            {
                done = true;
                if (onComplete != null) onComplete();
            }
        }
    }
}
