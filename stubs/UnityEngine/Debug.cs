// Stand-in for UnityEngine.Debug: log lines go to the console while the logger is enabled, and raise Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        public static void Log(object message)
        {
            Write(message, "", LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message, "", LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message, "", LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            // This stub puts "Exception: " before the type name, whereas Unity logs only the type
            // name and the message.
            Write("Exception: " + exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }

        static void Write(object message, string stackTrace, LogType type)
        {
            if (!unityLogger.logEnabled)
            {
                return;
            }
            Console.WriteLine(type == LogType.Exception ? message + Environment.NewLine + stackTrace : message);
            Application.Log(Convert.ToString(message), stackTrace, type);
        }
    }
}
