// Stand-in for UnityEngine.Debug (Unity engine): log lines go to standard output, warnings and errors with their level in front.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every log line gets its level prefix, is added to History and is written to standard output.
    /// The context arguments are ignored, and isDebugBuild is fixed at true. LogException prints
    /// one line with the first stack frame that does not start with "at System.", not the full
    /// trace. The draw, Break and ClearDeveloperConsole calls do nothing.
    /// </summary>
    public static class Debug
    {
        /// <summary>Every line logged since the engine started; the tests read it.</summary>
        public static readonly List<string> History = new List<string>();

        public static bool isDebugBuild
        {
            get { return true; }
        }

        /// <summary>
        /// Turning logEnabled off does not silence Debug.Log here, unlike Unity, because Write
        /// never reads it.
        /// </summary>
        public static ILogger unityLogger { get; } = new Logger();

        static void Write(string prefix, object message)
        {
            string line = prefix + (message == null ? "Null" : message.ToString());
            lock (History) History.Add(line);
            Console.Out.WriteLine(line);
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogAssertion(object message) { Write("Assert: ", message); }

        public static void LogException(Exception exception)
        {
            string[] frames = exception.StackTrace == null ? new string[0] : exception.StackTrace.Split('\n');
            string frame = System.Array.Find(frames, f => !f.Trim().StartsWith("at System.")) ?? (frames.Length > 0 ? frames[0] : "");
            string where = frame.Length == 0 ? "" : " " + frame.Trim();
            Write("Exception: ", exception.GetType().Name + ": " + exception.Message + where);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }

        public static void Assert(bool condition) { if (!condition) Write("Assert: ", "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("Assert: ", message); }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }
}
