// Stand-in for UnityEngine.Debug: logs to the console and the player log file, raising Application's log events.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) => Application.Write(LogType.Log, Format(message), "");

        public static void Log(object message, Object context) => Log(message);

        public static void LogWarning(object message) => Application.Write(LogType.Warning, Format(message), "");

        public static void LogWarning(object message, Object context) => LogWarning(message);

        public static void LogError(object message) => Application.Write(LogType.Error, Format(message), Environment.StackTrace);

        public static void LogError(object message, Object context) => LogError(message);

        public static void LogException(Exception exception) => LogException(exception, null);

        public static void LogException(Exception exception, Object context) =>
            Application.Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");

        private static string Format(object message) => message?.ToString() ?? "Null";
    }
}
