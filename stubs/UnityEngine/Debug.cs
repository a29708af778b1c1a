// Stand-in for the Unity engine's log (UnityEngine.Debug) and assertions: each message goes to the
// console with its level, as the engine's player log would show it.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        /// <summary>
        /// The stand-in runs as a development build, so plain logs are shown.
        /// </summary>
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception);
        }

        /// <summary>
        /// There is no editor to pause here, so the break is only logged.
        /// </summary>
        public static void Break()
        {
            Write(LogType.Log, "Debug.Break: no editor to pause");
        }

        internal static void Write(LogType logType, object message)
        {
            Console.Out.WriteLine("[{0}] {1}", logType, message);
        }
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        /// <summary>
        /// A failed assertion is logged, as the engine does by default, and does not throw.
        /// </summary>
        public static void IsTrue(bool condition, string message)
        {
            if(!condition)
            {
                Debug.Write(LogType.Assert, "Assertion failed. Value was False, expected True: " + message);
            }
        }
    }
}
