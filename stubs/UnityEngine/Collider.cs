// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider and CapsuleCollider (Unity engine): world-space shapes
// (scale-aware) for raycasts; overlaps for triggers and rigidbody contacts use their world bounding boxes.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        [NonSerialized] internal Rigidbody rb; // attachedRigidbody and world bounds, taken once per physics step
        [NonSerialized] internal Vector3 lo, hi;

        internal bool Live => !dead && enabled && go.activeInHierarchy;
        internal void Cache() => Bounds(out lo, out hi);
        // Ray (unit direction) entering the shape from outside: distance and surface normal.
        internal abstract bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n);
        internal abstract void Bounds(out Vector3 lo, out Vector3 hi);

        internal static bool Overlap(Collider a, Collider b)
            => a.lo.x < b.hi.x && b.lo.x < a.hi.x && a.lo.y < b.hi.y && b.lo.y < a.hi.y && a.lo.z < b.hi.z && b.lo.z < a.hi.z;

        internal static bool Sphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t, out Vector3 n)
        {
            Vector3 w = o - c;
            float b = Vector3.Dot(w, d), q = w.sqrMagnitude - r * r, disc = b * b - q;
            t = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
            n = (w + d * t).normalized;
            return disc >= 0f && q > 0f && t >= 0f;
        }

        internal static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
        internal static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
        internal static float MaxAbs(float a, float b) => Math.Max(Math.Abs(a), Math.Abs(b));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            Transform tr = transform;
            Vector3 p = tr.InverseTransformPoint(o) - center, v = tr.InverseTransformVector(d), h = size * 0.5f;
            float[] P = { p.x, p.y, p.z }, D = { v.x, v.y, v.z }, H = { h.x, h.y, h.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            t = 0f; n = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(D[i]) < 1e-9f) { if (Math.Abs(P[i]) > H[i]) return false; continue; }
                float a = (-H[i] - P[i]) / D[i], b = (H[i] - P[i]) / D[i], s = -1f;
                if (a > b) { (a, b) = (b, a); s = 1f; }
                if (a > near) { near = a; axis = i; sign = s; }
                far = Math.Min(far, b);
            }
            if (axis < 0 || near > far || near < 0f) return false;
            t = near;
            n = tr.rotation * (axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign));
            return true;
        }

        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            Vector3 h = size * 0.5f;
            lo = Vector3.one * float.MaxValue; hi = -lo;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                lo = Min(lo, p); hi = Max(hi, p);
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        void World(out Vector3 c, out float r)
        {
            Vector3 s = transform.lossyScale;
            c = transform.TransformPoint(center);
            r = radius * MaxAbs(MaxAbs(s.x, s.y), s.z);
        }
        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            World(out Vector3 c, out float r);
            return Sphere(o, d, c, r, out t, out n);
        }
        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            World(out Vector3 c, out float r);
            lo = c - Vector3.one * r; hi = c + Vector3.one * r;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1; // 0 X, 1 Y, 2 Z axis

        // The segment between the two cap centres, and the radius.
        void World(out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = transform.lossyScale, ax = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
            float along = Math.Abs(direction == 0 ? s.x : direction == 2 ? s.z : s.y);
            r = radius * (direction == 0 ? MaxAbs(s.y, s.z) : direction == 2 ? MaxAbs(s.x, s.y) : MaxAbs(s.x, s.z));
            Vector3 c = transform.TransformPoint(center), u = transform.rotation * ax * Math.Max(height * along * 0.5f - r, 0f);
            a = c - u; b = c + u;
        }
        internal override bool Hit(Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            t = float.PositiveInfinity; n = Vector3.zero;
            if (Sphere(o, d, a, r, out float t1, out Vector3 n1)) { t = t1; n = n1; }
            if (Sphere(o, d, b, r, out t1, out n1) && t1 < t) { t = t1; n = n1; }
            Vector3 u = b - a;
            float len = u.magnitude;
            if (len > 1e-6f)
            {
                u /= len;
                Vector3 w = o - a, dp = d - u * Vector3.Dot(d, u), wp = w - u * Vector3.Dot(w, u);
                float A = dp.sqrMagnitude, B = Vector3.Dot(wp, dp), C = wp.sqrMagnitude - r * r, disc = B * B - A * C;
                if (A > 1e-9f && C > 0f && disc >= 0f)
                {
                    float tc = (-B - (float)Math.Sqrt(disc)) / A, y = Vector3.Dot(w + d * tc, u);
                    if (tc >= 0f && y >= 0f && y <= len && tc < t) { t = tc; n = (wp + dp * tc).normalized; }
                }
            }
            return t < float.PositiveInfinity;
        }
        internal override void Bounds(out Vector3 lo, out Vector3 hi)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            lo = Min(a, b) - Vector3.one * r; hi = Max(a, b) + Vector3.one * r;
        }
    }
}
