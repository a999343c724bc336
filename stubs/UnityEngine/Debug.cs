// Stand-in for UnityEngine.Debug (Unity engine): the console log, printed only while Debug.enabled is set (keeps the host's screen clean).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool enabled;

        public static void Log(object message, Object context = null) { if (enabled) Console.WriteLine(message); }
        public static void LogWarning(object message, Object context = null) { if (enabled) Console.WriteLine("Warning: " + message); }
        public static void LogError(object message, Object context = null) { if (enabled) Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { if (enabled) Console.Error.WriteLine(exception); }
    }
}
