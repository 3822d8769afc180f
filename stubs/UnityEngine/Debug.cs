// Stands in for the Unity engine: Debug, whose log goes to standard output (and to Application.logMessageReceived).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }

        static void Write(LogType type, object message, string stack)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type + ": ";
            Console.Out.WriteLine(prefix + text);
            if (type == LogType.Exception) Console.Out.WriteLine(stack);
            Console.Out.Flush();
            Application.Logged(text, stack, type);
        }
    }
}
