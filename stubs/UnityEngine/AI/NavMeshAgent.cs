// Stand-in for UnityEngine.AI.NavMeshAgent (Unity engine): the whole plane at the agent's height is walkable; an enabled,
// not stopped agent with a path walks straight to its destination at its speed (no acceleration, no avoidance).
namespace UnityEngine.AI
{
    /// <summary>
    /// Each engine step moves the agent straight toward the destination, at its own height and at
    /// constant speed, until it is within stoppingDistance. Unlike Unity, setting destination gives
    /// a complete path at once, so pathPending is always false.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 dest, next;
        bool nextSet;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public bool hasPath { get; private set; }
        public bool pathPending => false;
        public bool isPathStale => false;
        public NavMeshPathStatus pathStatus { get; private set; }
        // set by callers, overwritten by the next step
        public Vector3 velocity { get; set; }

        public Vector3 nextPosition
        {
            get => nextSet && !updatePosition ? next : transform.position;
            set { next = value; nextSet = true; }
        }
        Vector3 Target { get { Vector3 p = nextPosition; return new Vector3(dest.x, p.y, dest.z); } }

        public Vector3 destination
        {
            get => hasPath ? Target : nextPosition;
            set { dest = value; hasPath = true; pathStatus = NavMeshPathStatus.PathComplete; }
        }
        public float remainingDistance => hasPath ? Vector3.Distance(nextPosition, Target) : 0f;
        public Vector3 desiredVelocity
        {
            get
            {
                if (!hasPath || isStopped) return Vector3.zero;
                Vector3 d = Target - nextPosition;
                return d.magnitude > stoppingDistance ? d.normalized * speed : Vector3.zero;
            }
        }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
            => NavMesh.CalculatePath(nextPosition, targetPosition, NavMesh.AllAreas, path);

        internal override void EngineStep(float dt)
        {
            Vector3 pos = nextPosition, d = Target - pos;
            float dist = d.magnitude;
            if (!hasPath || isStopped || dist <= stoppingDistance || dt <= 0f) { velocity = Vector3.zero; return; }
            Vector3 np = dist <= speed * dt ? Target : pos + d / dist * (speed * dt);
            velocity = (np - pos) / dt;
            next = np; nextSet = true;
            if (updatePosition) transform.position = np;
            if (updateRotation)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(d), angularSpeed * dt);
        }
    }
}
