// Stand-in for UnityEngine.Application and AsyncOperation (Unity engine): Quit sets quitRequested (the host ends);
// LoadLevelAsync loads a scene, its AsyncOperation is done (and can be yielded) once the new scene is built.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadAsync(index);
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
