// Stand-in for UnityEngine.Debug (Unity engine): the console log, printed only while Debug.enabled is set (keeps the host's screen clean).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool enabled;

        public static void Log(object message) { if (enabled) Console.WriteLine(message); }
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) { if (enabled) Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) { if (enabled) Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) { if (enabled) Console.Error.WriteLine(exception); }
        // Lines are drawn in the editor's Scene view only; there is none here.
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
    }
}
