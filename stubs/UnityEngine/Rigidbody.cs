// Stand-in for UnityEngine.Rigidbody and Collision (Unity engine): a non-kinematic body falls with gravity and moves by its velocity; a move into
// another (non-trigger) collider is stopped on that axis, and OnCollisionEnter goes to both objects when they first meet.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        [NonSerialized] List<Collider> contacts = new List<Collider>();

        /// <summary>
        /// Moves the body one world axis at a time, bisecting ten steps back to a contact and
        /// zeroing only that axis of velocity; unlike Unity there is no rotation, bounce or
        /// friction, and only OnCollisionEnter is sent, never Stay or Exit.
        /// </summary>
        internal override void EngineStep(float dt)
        {
            if (isKinematic) { contacts.Clear(); return; }
            Vector3 v = velocity + (useGravity ? Physics.gravity * dt : Vector3.zero);
            var mine = new List<Collider>();
            List<Collider> all = Physics.Colliders();
            foreach (Collider c in all) if (!c.isTrigger && ReferenceEquals(c.rb, this)) mine.Add(c);
            var hits = new List<(Collider, Collider)>();
            foreach (Vector3 ax in new[] { Vector3.right, Vector3.up, Vector3.forward })
            {
                float s = Vector3.Dot(v, ax) * dt;
                if (s == 0f) continue;
                Vector3 p = transform.position;
                transform.position = p + ax * s;
                var hit = Blocker(mine, all);
                if (hit.Item1 is null) continue;
                float lo = 0f, hi = 1f; // move up to the contact
                for (int i = 0; i < 10; i++)
                {
                    float mid = (lo + hi) * 0.5f;
                    transform.position = p + ax * (s * mid);
                    if (Blocker(mine, all).Item1 is null) lo = mid; else hi = mid;
                }
                transform.position = p + ax * (s * lo);
                v -= ax * Vector3.Dot(v, ax);
                if (!hits.Exists(h => ReferenceEquals(h.Item2, hit.Item2))) hits.Add(hit);
            }
            velocity = v;
            var was = contacts;
            contacts = hits.ConvertAll(h => h.Item2);
            foreach (var (m, o) in hits)
                if (!was.Contains(o))
                {
                    EngineLoop.Send(go, "OnCollisionEnter", new Collision { collider = o });
                    if (o.Live) EngineLoop.Send(o.go, "OnCollisionEnter", new Collision { collider = m });
                }
        }

        (Collider, Collider) Blocker(List<Collider> mine, List<Collider> all)
        {
            foreach (Collider m in mine) m.Cache();
            foreach (Collider m in mine)
                foreach (Collider o in all)
                    if (!o.isTrigger && !ReferenceEquals(o.rb, this) && Collider.Overlap(m, o)) return (m, o);
            return (null, null);
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }
}
