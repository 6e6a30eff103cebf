// Stand-in for the Unity engine (UnityEngine.Application, Screen, SystemInfo, Input, Touch, GUIUtility, Caching, Handheld):
// an Android device without a screen or input. streamingAssetsPath is the repository's StreamingAssets/ folder.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum ApplicationInstallMode { Unknown = 0, Store = 1, DeveloperBuild = 2, Adhoc = 3, Enterprise = 4, Editor = 5 }
    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
        English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hugarian = 18,
        Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
        Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
        Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
        Unknown = 42, Hungarian = 18
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static string s_streaming, s_persistent, s_cache;

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Action<bool> focusChanged;
        [ThreadStatic] static bool s_inLogHandler;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (s_inLogHandler) return;   // a handler that logs does not call itself again
            s_inLogHandler = true;
            try { logMessageReceived?.Invoke(condition, stackTrace, type); logMessageReceivedThreaded?.Invoke(condition, stackTrace, type); }
            catch (Exception e) { Console.Error.WriteLine("logMessageReceived handler failed: " + e.Message); }
            finally { s_inLogHandler = false; }
        }

        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => true;
        public static bool isConsolePlatform => false;
        public static bool isBatchMode => true;
        public static bool isFocused => true;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; } = true;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static string version { get; set; } = Environment.GetEnvironmentVariable("UNITY_APP_VERSION") ?? "1.0.0";
        public static string unityVersion => "2021.3.0f1";
        public static string identifier { get; set; } = Environment.GetEnvironmentVariable("UNITY_APP_IDENTIFIER") ?? "com.example.game";
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "Company";
        public static string buildGUID => "00000000000000000000000000000000";
        public static string cloudProjectId => "";
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;
        public static ApplicationInstallMode installMode => ApplicationInstallMode.Store;
        public static string absoluteURL => "";

        public static string streamingAssetsPath => s_streaming ??= FindStreamingAssets();
        public static string dataPath => Path.GetDirectoryName(streamingAssetsPath.TrimEnd('/', '\\')) ?? AppContext.BaseDirectory;
        public static string persistentDataPath => s_persistent ??= MakeDir(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA") ?? Path.Combine(Path.GetTempPath(), "unity-persistent"));
        public static string temporaryCachePath => s_cache ??= MakeDir(Path.Combine(Path.GetTempPath(), "unity-cache"));
        public static string consoleLogPath => "";

        static string MakeDir(string p) { Directory.CreateDirectory(p); return p; }
        static string FindStreamingAssets()
        {
            var env = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS");
            if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var sa = Path.Combine(d.FullName, "StreamingAssets");
                    if (Directory.Exists(sa)) return sa;
                }
            return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        }

        public static void Quit() => Quit(0);
        /// <summary>
        /// Unity's Quit ends the player. Here it only logs, sets HostLoop.QuitRequested and raises
        /// quitting on the first call, and it returns to the caller, which keeps running.
        /// </summary>
        public static void Quit(int exitCode)
        {
            Debug.Log("Application.Quit(" + exitCode + ")");
            if (HostLoop.QuitRequested) return;
            HostLoop.QuitRequested = true;
            try { quitting?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
        }
        /// <summary>
        /// Unity opens the URL in the device's browser; this stub only logs it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        /// <summary>
        /// Unity answers whether the scene is in the build; this stub says true for any name or
        /// index.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) => true;
        public static bool CanStreamedLevelBeLoaded(int levelIndex) => true;
        internal static void RaiseFocus(bool f) => focusChanged?.Invoke(f);
    }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool fullScreen { get; set; } = true;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        public static void SetResolution(int w, int h, FullScreenMode mode) { width = w; height = h; fullScreenMode = mode; }
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public enum OperatingSystemFamily { Other = 0, MacOSX = 1, Windows = 2, Linux = 3 }

    public static class SystemInfo
    {
        public static string deviceModel => "Host Device";
        public static string deviceName => Environment.MachineName;
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "00000000-host-device";
        public static DeviceType deviceType => DeviceType.Handheld;
        public static string operatingSystem => "Android OS 12 / API-31";
        public static OperatingSystemFamily operatingSystemFamily => OperatingSystemFamily.Other;
        public static int systemMemorySize => 4096;
        public static int graphicsMemorySize => 1024;
        public static string graphicsDeviceName => "None";
        public static string graphicsDeviceVendor => "None";
        public static string graphicsDeviceVersion => "None";
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType => "ARM64";
        public static int processorFrequency => 2000;
        public static bool supportsVibration => false;
        public static int maxTextureSize => 4096;
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => true;
        public const string unsupportedIdentifier = "n/a";
        public static float batteryLevel => 1f;
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, DefaultHDR = 9, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public TouchType type { get; set; }
    }

    /// <summary>No input device: no touches, no keys; the mouse's button is the player's touch, which presses and releases
    /// it (Press), as a touch drives the mouse it simulates (simulateMouseWithTouches): held from its down, and its release
    /// seen in the frame that follows it.</summary>
    public static class Input
    {
        static bool s_pressed;
        static int s_releasedFrame = -1;
        public static void Press(bool down)
        {
            if (s_pressed && !down) s_releasedFrame = Time.frameCount + 1;
            s_pressed = down;
        }

        // a key the host presses (the phone's back key: Escape): down on the next frame only
        static KeyCode s_key = KeyCode.None;
        static int s_keyFrame = -1;
        public static void PressKey(KeyCode key)
        {
            s_key = key;
            s_keyFrame = Time.frameCount + 1;
        }

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static bool touchSupported => true;
        public static Vector3 mousePosition => Vector3.zero;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool anyKey => false;
        public static bool anyKeyDown => false;
        public static string inputString => "";
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static float GetAxis(string axisName) => 0f;
        public static float GetAxisRaw(string axisName) => 0f;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        /// <summary>
        /// Unity's GetKey is also true on the frame GetKeyDown is. Here a key sent with PressKey
        /// shows only in GetKeyDown(KeyCode), while GetKey and anyKeyDown stay false.
        /// </summary>
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(KeyCode key) => key == s_key && s_keyFrame == Time.frameCount;
        public static bool GetKeyDown(string name) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetKeyUp(string name) => false;
        public static bool GetMouseButton(int button) => button == 0 && s_pressed;
        /// <summary>
        /// Unity reports true on the frame the button goes down. Here it is always false, so a
        /// Press(true) shows only through GetMouseButton.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_releasedFrame == Time.frameCount;
        public static void ResetInputAxes() { }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
        public static int hotControl { get; set; }
        public static int keyboardControl { get; set; }
    }

    public static class Caching
    {
        /// <summary>
        /// Unity deletes the cached asset bundles; this stub only logs and reports success.
        /// </summary>
        public static bool ClearCache() { Debug.Log("Caching.ClearCache"); return true; }
        public static bool ClearCache(int expiration) => ClearCache();
        public static bool ready => true;
        public static bool compressionEnabled { get; set; } = true;
    }

    public static class Handheld
    {
        /// <summary>
        /// Unity vibrates the device; this stub only logs the call.
        /// </summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }
}
