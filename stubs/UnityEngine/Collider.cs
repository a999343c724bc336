// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider and CapsuleCollider (Unity engine): world-space, scale-aware
// shapes for raycasts; overlaps (triggers, rigidbody contacts) test their world bounding boxes.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each shape turns a world-space ray into an entry distance and an outward normal, and gives
    /// its world axis-aligned box. Cache stores that box once a physics step, so Overlap compares
    /// the stored corners; boxes that only touch do not count as overlapping. A ray that starts
    /// inside a box or a sphere reports no hit on it, because the box needs a non-negative entry
    /// distance and the sphere needs an origin outside its radius.
    /// </summary>
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        [NonSerialized] internal Rigidbody rb; // attachedRigidbody and bounds, taken once a physics step
        [NonSerialized] internal Vector3 lo, hi;
        internal bool Live => !dead && enabled && go.activeInHierarchy;
        internal void Cache() => Bounds(out lo, out hi);
        internal static bool Overlap(Collider a, Collider b)
            => a.lo.x < b.hi.x && b.lo.x < a.hi.x && a.lo.y < b.hi.y && b.lo.y < a.hi.y && a.lo.z < b.hi.z && b.lo.z < a.hi.z;

        // A ray (unit direction) entering the shape from outside: distance and surface normal.
        internal abstract bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n);
        internal abstract void Bounds(out Vector3 lo, out Vector3 hi);

        internal static bool Sphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t, out Vector3 n)
        {
            Vector3 w = o - c;
            float b = Vector3.Dot(w, d), q = w.sqrMagnitude - r * r, disc = b * b - q;
            t = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
            n = (w + d * t).normalized;
            return disc >= 0f && q > 0f && t >= 0f;
        }
        internal static float Big(Vector3 s, int skip) // largest |scale| of the axes other than skip
            => Math.Max(skip == 0 ? 0f : Math.Abs(s.x), Math.Max(skip == 1 ? 0f : Math.Abs(s.y), skip == 2 ? 0f : Math.Abs(s.z)));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            Vector3 p = transform.InverseTransformPoint(o) - center, v = transform.InverseTransformVector(d), h = size * 0.5f;
            float[] P = { p.x, p.y, p.z }, D = { v.x, v.y, v.z }, H = { h.x, h.y, h.z }, N = new float[3];
            float far = float.PositiveInfinity;
            t = float.NegativeInfinity; n = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(D[i]) < 1e-9f) { if (Math.Abs(P[i]) > H[i]) return false; continue; }
                float a = (-H[i] - P[i]) / D[i], b = (H[i] - P[i]) / D[i], s = D[i] > 0f ? -1f : 1f;
                if (Math.Min(a, b) > t) { t = Math.Min(a, b); Array.Clear(N); N[i] = s; }
                far = Math.Min(far, Math.Max(a, b));
            }
            n = transform.rotation * new Vector3(N[0], N[1], N[2]);
            return t <= far && t >= 0f;
        }
        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            Vector3 h = size * 0.5f;
            lo = Vector3.one * float.MaxValue; hi = -lo;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        float R => radius * Big(transform.lossyScale, -1);
        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n) => Sphere(o, d, transform.TransformPoint(center), R, out t, out n);
        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            Vector3 c = transform.TransformPoint(center), r = Vector3.one * R;
            lo = c - r; hi = c + r;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1; // axis: 0 X, 1 Y, 2 Z

        // The segment between the two cap centres, and the radius.
        void World(out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = transform.lossyScale, ax = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
            r = radius * Big(s, direction);
            Vector3 c = transform.TransformPoint(center), u = transform.rotation * ax * Math.Max(height * Math.Abs(Vector3.Dot(s, ax)) * 0.5f - r, 0f);
            a = c - u; b = c + u;
        }
        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            t = float.PositiveInfinity; n = Vector3.zero;
            if (Sphere(o, d, a, r, out float t1, out Vector3 n1)) { t = t1; n = n1; }
            if (Sphere(o, d, b, r, out t1, out n1) && t1 < t) { t = t1; n = n1; }
            Vector3 u = (b - a).normalized, w = o - a, dp = d - u * Vector3.Dot(d, u), wp = w - u * Vector3.Dot(w, u);
            float A = dp.sqrMagnitude, B = Vector3.Dot(wp, dp), C = wp.sqrMagnitude - r * r, disc = B * B - A * C;
            if (u != Vector3.zero && A > 1e-9f && C > 0f && disc >= 0f) // the side, from outside
            {
                float tc = (-B - (float)Math.Sqrt(disc)) / A, y = Vector3.Dot(w + d * tc, u);
                if (tc >= 0f && y >= 0f && y <= (b - a).magnitude && tc < t) { t = tc; n = (wp + dp * tc).normalized; }
            }
            return t < float.PositiveInfinity;
        }
        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            Vector3 e = Vector3.one * r;
            lo = new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)) - e;
            hi = new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)) + e;
        }
    }
}
