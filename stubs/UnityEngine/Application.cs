// Stand-in for UnityEngine.Application (Unity engine): Quit sets quitRequested (the host ends); LoadLevelAsync loads a scene.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadAsync(index);
    }
}
