// Stand-in for the Unity engine (UnityEngine.Debug, ILogger, LogType, Assertions.Assert): messages go to the console
// (Log to stdout, warnings and errors to stderr) and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum LogOption { None = 0, NoStacktrace = 1 }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }
    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(object message);
        void Log(LogType logType, object message);
    }

    public class Logger : ILogger
    {
        public Logger(ILogHandler logHandler) { this.logHandler = logHandler; }
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public bool IsLogTypeAllowed(LogType logType) => logEnabled && (logType == LogType.Exception || logType <= filterLogType);
        public void Log(object message) => Log(LogType.Log, message);
        public void Log(LogType logType, object message) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, "{0}", message); }
        public void Log(string tag, object message) => Log(LogType.Log, tag + ": " + message);
        public void LogWarning(string tag, object message) => Log(LogType.Warning, tag + ": " + message);
        public void LogError(string tag, object message) => Log(LogType.Error, tag + ": " + message);
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args); }
        public void LogException(Exception exception, Object context) { if (logEnabled) logHandler.LogException(exception, context); }
    }

    internal sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            string msg = args == null || args.Length == 0 ? format : string.Format(format, args);
            Debug.Write(logType, msg, null);
        }
        public void LogException(Exception exception, Object context) =>
            Debug.Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
    }

    public static class Debug
    {
        static readonly object s_lock = new object();
        public static ILogger unityLogger { get; } = new Logger(new ConsoleLogHandler());
        public static ILogger logger => unityLogger;
        /// <summary>
        /// Settable here and true by default; in Unity isDebugBuild is read-only and reports
        /// whether the running build is a development build.
        /// </summary>
        public static bool isDebugBuild { get; set; } = true;
        public static bool developerConsoleVisible { get; set; }

        internal static void Write(LogType type, string message, string stack)
        {
            lock (s_lock)
            {
                var w = type == LogType.Log ? Console.Out : Console.Error;
                string prefix = type == LogType.Log ? "" : "[" + type + "] ";
                w.WriteLine(prefix + message);
                if (stack != null && type == LogType.Exception) w.WriteLine(stack);
            }
            Application.RaiseLog(message, stack ?? "", type);
        }

        static string Str(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) => unityLogger.Log(LogType.Log, Str(message));
        /// <summary>
        /// The context object is dropped; Unity keeps it with the console entry so that the entry
        /// can point to that object.
        /// </summary>
        public static void Log(object message, Object context) => unityLogger.Log(LogType.Log, Str(message));
        public static void LogFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Log, null, format, args);
        public static void LogFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Log, context, format, args);
        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, Str(message));
        public static void LogWarning(object message, Object context) => unityLogger.Log(LogType.Warning, Str(message));
        public static void LogWarningFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Warning, null, format, args);
        public static void LogWarningFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Warning, context, format, args);
        public static void LogError(object message) => unityLogger.Log(LogType.Error, Str(message));
        public static void LogError(object message, Object context) => unityLogger.Log(LogType.Error, Str(message));
        public static void LogErrorFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Error, null, format, args);
        public static void LogErrorFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Error, context, format, args);
        public static void LogException(Exception exception) => unityLogger.LogException(exception, null);
        public static void LogException(Exception exception, Object context) => unityLogger.LogException(exception, context);
        public static void LogAssertion(object message) => unityLogger.Log(LogType.Assert, Str(message));
        /// <summary>
        /// Runs in every build here; Unity marks Debug.Assert as conditional on UNITY_ASSERTIONS,
        /// so those calls are compiled out where that symbol is not defined.
        /// </summary>
        public static void Assert(bool condition) { if (!condition) unityLogger.Log(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) unityLogger.Log(LogType.Assert, Str(message)); }
        public static void Assert(bool condition, string message) { if (!condition) unityLogger.Log(LogType.Assert, message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) unityLogger.Log(LogType.Assert, Str(message)); }
        public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) unityLogger.LogFormat(LogType.Assert, null, format, args); }
        /// <summary>
        /// Nothing is drawn by the DrawLine and DrawRay overloads here; Unity draws these lines in
        /// the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        /// <summary>
        /// Does nothing here; Unity pauses the Editor when this is called.
        /// </summary>
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
    }
}

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
    }

    /// <summary>
    /// These checks run in every build here, while Unity marks its Assert methods conditional on
    /// UNITY_ASSERTIONS, so they are left out where that symbol is not defined.
    /// </summary>
    public static class Assert
    {
        public static bool raiseExceptions = false;
        static void Fail(string message, string user)
        {
            var e = new AssertionException(message, user);
            if (raiseExceptions) throw e;
            Debug.LogAssertion(e.Message);
        }
        public static void IsTrue(bool condition) { if (!condition) Fail("Value was False", null); }
        public static void IsTrue(bool condition, string message) { if (!condition) Fail("Value was False", message); }
        public static void IsFalse(bool condition) { if (condition) Fail("Value was True", null); }
        public static void IsFalse(bool condition, string message) { if (condition) Fail("Value was True", message); }
        public static void IsNull(object value, string message = null) { if (!(value == null || value is Object o && o == null)) Fail("Value was not Null", message); }
        public static void IsNotNull(object value, string message = null) { if (value == null || value is Object o && o == null) Fail("Value was Null", message); }
        public static void AreEqual<T>(T expected, T actual, string message = null) { if (!Equals(expected, actual)) Fail("Values are not equal. Expected: " + expected + " == " + actual, message); }
        public static void AreNotEqual<T>(T expected, T actual, string message = null) { if (Equals(expected, actual)) Fail("Values are equal. Expected: " + expected + " != " + actual, message); }
    }
}
