// Stand-in for UnityEngine.Debug (Unity engine): the console log, printed only while Debug.enabled is set (keeps the host's screen clean); caught exceptions are counted.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool enabled;
        // How many exceptions the engine has caught (in Start, Update, coroutines, tickers) since the process began.
        public static int exceptionCount;

        public static void Log(object message, Object context = null) { if (enabled) Console.WriteLine(message); }
        public static void LogWarning(object message, Object context = null) { if (enabled) Console.WriteLine("Warning: " + message); }
        public static void LogError(object message, Object context = null) { if (enabled) Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { exceptionCount++; if (enabled) Console.Error.WriteLine(exception); }
    }
}
