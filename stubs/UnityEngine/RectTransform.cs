// Stand-in for UnityEngine.RectTransform (Unity engine): a UI transform; AddComponent<RectTransform>() replaces the object's Transform.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
    }
}
