// Stand-in for UnityEngine.Component (Unity engine): a part of a GameObject; lookups go through its GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.tag == tag;

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        // Per-frame engine work (NavMeshAgent, Rigidbody…), called by EngineLoop.Frame for enabled components on active objects.
        internal virtual void EngineStep(float dt) { }
    }
}
