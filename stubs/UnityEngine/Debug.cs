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
        // the exception, then each inner exception that caused it, as Unity's console lists them
        public static void LogException(Exception exception)
        {
            string message = exception.GetType().Name + ": " + exception.Message, stack = exception.StackTrace ?? "";
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                message += "\n ---> " + inner.GetType().Name + ": " + inner.Message;
                stack = (inner.StackTrace ?? "") + "\n  --- rethrown as " + exception.GetType().Name + " ---\n" + stack;
            }
            Write(LogType.Exception, message, stack);
        }

        /// <summary>
        /// Every type is written to standard output, told apart only by a text prefix, and only an
        /// exception hands a stack trace to Application.Logged; Unity also passes one for logged
        /// errors by default.
        /// </summary>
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
