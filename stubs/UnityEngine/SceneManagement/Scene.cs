// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine): the loaded scene's build index and name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }
}
