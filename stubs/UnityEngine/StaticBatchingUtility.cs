// Stand-in for UnityEngine.StaticBatchingUtility (Unity engine): Combine merges meshes for the renderer; nothing is rendered
// here, so objects stay as they are.
namespace UnityEngine
{
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
