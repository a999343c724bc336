// Stand-in for UnityEngine.SceneManagement.SceneManager and Scene (Unity engine): scenes are builders the host registers by build index.
// A load asked for inside a frame happens at its end; what DontDestroyOnLoad kept (and assets) survives it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<AsyncOperation> ops = new List<AsyncOperation>();
        static Scene active;
        internal static int pending = -1;

        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (EngineLoop.inFrame) pending = sceneBuildIndex;
            else Load(sceneBuildIndex);
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            var op = new AsyncOperation();
            ops.Add(op);
            LoadScene(index);
            return op;
        }

        // Objects the builder makes get Awake / OnEnable when it has finished (all fields set, as a loaded scene), Start on their first frame.
        internal static void Load(int index)
        {
            pending = -1;
            if (!scenes.TryGetValue(index, out var s)) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return; }
            EngineLoop.Unload(false);
            active = new Scene { buildIndex = index, name = s.name };
            EngineLoop.hold++;
            try { s.build(); }
            finally { EngineLoop.hold--; }
            EngineLoop.WakeAll();
            foreach (AsyncOperation op in ops) op.isDone = true;
            ops.Clear();
        }

        internal static void Reset()
        {
            active = default;
            pending = -1;
            ops.Clear();
        }
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }
}
