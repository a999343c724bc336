// Stand-in for UnityEngine.Physics (Unity engine): raycasts against the colliders of active objects (triggers are hit too, as
// Unity's default); OnTriggerEnter when a rigidbody's collider starts to overlap a trigger (or a trigger of its own meets one).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1, IgnoreRaycastLayer = 4;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(origin, direction, out RaycastHit _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] a = Cast(origin, direction, maxDistance, layerMask);
            hitInfo = a.Length > 0 ? a[0] : default;
            return a.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out RaycastHit _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Cast(origin, direction, maxDistance, layerMask);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Cast(ray.origin, ray.direction, maxDistance, layerMask);

        // Every hit along the ray, nearest first.
        static RaycastHit[] Cast(Vector3 o, Vector3 d, float max, int mask)
        {
            var l = new List<RaycastHit>();
            if (d.sqrMagnitude == 0f) return l.ToArray();
            d = d.normalized;
            foreach (Component c in EngineLoop.comps)
                if (c is Collider k && k.Live && (mask & (1 << k.go.layer)) != 0 && k.Hit(o, d, out float t, out Vector3 n) && t <= max)
                    l.Add(new RaycastHit { collider = k, point = o + d * t, normal = n, distance = t });
            l.Sort((a, b) => a.distance.CompareTo(b.distance));
            return l.ToArray();
        }

        internal static List<Collider> Colliders()
        {
            var l = new List<Collider>();
            foreach (Component c in EngineLoop.comps)
                if (c is Collider k && k.Live) { k.rb = k.attachedRigidbody; k.Cache(); l.Add(k); }
            return l;
        }

        internal static void Triggers()
        {
            var now = new HashSet<(Collider, Collider)>();
            var enter = new List<(Collider, Collider)>();
            List<Collider> all = Colliders();
            foreach (Collider a in all)
            {
                if (a.rb is null) continue;
                foreach (Collider b in all)
                    if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(b.rb, a.rb) && Collider.Overlap(a, b))
                    {
                        var k = a.id < b.id ? (a, b) : (b, a);
                        if (now.Add(k) && !touching.Contains(k)) enter.Add(k);
                    }
            }
            touching = now;
            foreach (var (a, b) in enter)
                for (int i = 0; i < 2; i++)
                    if (a.Live && b.Live) EngineLoop.Send(i == 0 ? a.go : b.go, "OnTriggerEnter", i == 0 ? b : a);
        }

        internal static void Reset() => touching.Clear();
    }
}
