// Stand-in for UnityEngine.Collision (Unity engine): passed to OnCollisionEnter; the other collider.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }
}
