// Stand-in for UnityEngine.Input (Unity engine): the host presses keys / sets axes (PressKey, SetAxis) for the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>(), nextAxes = new Dictionary<string, float>();

        public static void PressKey(KeyCode key) => nextKeys.Add(key);
        public static void SetAxis(string name, float value) => nextAxes[name] = value;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// An axis that was never set reads 0 here; Unity throws for an axis name not set up in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void Begin()
        {
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
            foreach (var kv in nextAxes) axes[kv.Key] = kv.Value;
            nextAxes.Clear();
        }
        internal static void End() { keys.Clear(); axes.Clear(); }
        internal static void Reset() { End(); nextKeys.Clear(); nextAxes.Clear(); }
    }
}
