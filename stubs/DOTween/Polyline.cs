// Stand-in only (no package counterpart): points joined by straight segments, walked by distance; used by the DOTween and iTween stand-ins.
using UnityEngine;

namespace DG.Tweening
{
    internal class Polyline
    {
        internal readonly Vector3[] points;
        internal readonly float[] dist;

        internal Polyline(Vector3[] points)
        {
            this.points = points;
            dist = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
                dist[i] = dist[i - 1] + Vector3.Distance(points[i - 1], points[i]);
        }

        internal float Length { get { return dist[dist.Length - 1]; } }

        internal Vector3 At(float d)
        {
            int i = 1;
            while (i < points.Length - 1 && dist[i] < d) i++;
            if (i >= points.Length) return points[0];
            float seg = dist[i] - dist[i - 1];
            return points[i - 1] + (points[i] - points[i - 1]) * (seg > 0 ? Mathf.Clamp((d - dist[i - 1]) / seg, 0f, 1f) : 1f);
        }
    }
}
