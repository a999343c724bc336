// Stand-in for UnityEngine.Physics, Ray and RaycastHit (Unity engine): raycasts against active colliders (triggers too, as Unity's
// default); OnTriggerEnter to both objects when a rigidbody's collider and a trigger start to overlap.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5; // all but "Ignore Raycast"
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] a = Cast(origin, direction, maxDistance, layerMask);
            hitInfo = a.Length > 0 ? a[0] : default;
            return a.Length > 0;
        }
        /// <summary>
        /// Hits come back sorted nearest first here, while Unity gives RaycastAll results in no set
        /// order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => Cast(origin, direction, maxDistance, layerMask);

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

        /// <summary>
        /// Only OnTriggerEnter is sent, once when a pair starts to overlap; Unity also sends
        /// OnTriggerStay while the pair overlaps and OnTriggerExit when it stops.
        /// </summary>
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

    public struct Ray
    {
        Vector3 d;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; d = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => d; set => d = value.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody ? rigidbody.transform : collider ? collider.transform : null; // the body's, as Unity
    }
}
