// Stand-in for the Unity engine (plain, nothing is drawn): Time (simulated), Debug (to stderr), Application,
// Screen, SystemInfo, PlayerPrefs (a file under the data folder), Input (fed by the host), Handheld, Profiler.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime => deltaTime;      // no time scale here
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static int frameCount { get; private set; }
        internal static float levelLoadTime;
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt; time += dt;
        }
        internal static void Reset() { time = deltaTime = levelLoadTime = 0; frameCount = 0; }
    }

    public interface ILogger { void Log(object message); }
    public class Logger : ILogger { public void Log(object message) => Debug.Log(message); }

    public static class Debug
    {
        public static ILogger logger { get; } = new Logger();
        public static bool isDebugBuild => Engine.DebugBuild;
        static void Write(LogType type, object message)
        {
            // A plain Log reaches the callbacks with an empty stack trace, and the others get
            // Environment.StackTrace, which includes these stub frames; Unity by default passes a
            // script stack trace for plain logs too.
            string text = message?.ToString() ?? "Null", stack = type == LogType.Log ? "" : Environment.StackTrace;
            Console.Error.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
            Application.Raise(text, stack, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);
        /// <summary>
        /// Both draw nothing, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
        /// <summary>
        /// Only logs a line; Unity pauses the editor here.
        /// </summary>
        public static void Break() => Write(LogType.Log, "Debug.Break");
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived, logMessageReceivedThreaded;
        internal static void ClearLogCallbacks() { logMessageReceived = null; logMessageReceivedThreaded = null; }
        internal static void Raise(string text, string stack, LogType type) { logMessageReceived?.Invoke(text, stack, type); logMessageReceivedThreaded?.Invoke(text, stack, type); }

        static string Dir(string sub) { var d = Path.Combine(Engine.DataFolder, sub); Directory.CreateDirectory(d); return d; }
        public static string persistentDataPath => Dir("persistent");
        public static string temporaryCachePath => Dir("cache");
        public static string dataPath => Dir("data");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static RuntimePlatform platform => Engine.Platform;
        public static bool isEditor => Engine.Platform is RuntimePlatform.OSXEditor or RuntimePlatform.WindowsEditor or RuntimePlatform.LinuxEditor;
        public static bool isPlaying => true;
        public static bool isWebPlayer => false;
        public static string srcValue => "";          // set only for a web player
        public static string absoluteURL => "";
        public static int streamedBytes => 0;
        public static string unityVersion => "stand-in";
        public static SystemLanguage systemLanguage => Engine.Language;
        public static NetworkReachability internetReachability => Engine.Reachability;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
        // licences, answered honestly: the check is available and this is not a genuine store build
        public static bool genuine => false;
        public static bool genuineCheckAvailable => true;
        public static bool HasProLicense() => false;
        // no camera or microphone here: a request finishes without granting
        public static bool HasUserAuthorization(UserAuthorization mode) => false;
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new AsyncOperation(() => 1f);
        /// <summary>
        /// Only recorded in Engine.OpenedUrls; Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
        /// <summary>
        /// Only the function name is recorded and the arguments are dropped; no page script is
        /// called, as Unity would call one in a web player.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) => Engine.ExternalCalls.Add(functionName);
        /// <summary>
        /// No file is written, unlike Unity, which saves a PNG of the frame.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize = 0) => Debug.Log("CaptureScreenshot " + filename + ": nothing is drawn");
        /// <summary>
        /// Only sets a flag for the host; the application keeps running until the host acts on it.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
        public static void CancelQuit() => Engine.QuitRequested = false;
        public static float GetStreamProgressForLevel(string levelName) => 1f;
        public static float GetStreamProgressForLevel(int levelIndex) => 1f;
        /// <summary>
        /// True for any name once a scene table is set, without checking the build list, unlike
        /// Unity, which checks the name against the scenes in the build.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(string levelName) => Engine.SceneTable != null;
        public static bool CanStreamedLevelBeLoaded(int levelIndex) => levelIndex >= 0 && levelIndex < Engine.BuildScenes.Count;
    }

    public static class Screen
    {
        public static int width => Engine.ScreenWidth;
        public static int height => Engine.ScreenHeight;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Handheld { public static void Vibrate() => Engine.Vibrations++; }

    public static class SystemInfo
    {
        static bool handheld => Engine.Platform is RuntimePlatform.Android or RuntimePlatform.IPhonePlayer;
        public static string deviceModel => "stand-in";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => handheld ? DeviceType.Handheld : DeviceType.Desktop;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        // nothing is drawn: no graphics device, no sensors
        public static int graphicsMemorySize => 0;
        public static string graphicsDeviceName => "none";
        public static string graphicsDeviceVendor => "none";
        public static int graphicsDeviceID => 0;
        public static int graphicsDeviceVendorID => 0;
        public static string graphicsDeviceVersion => "none";
        public static int graphicsShaderLevel => 0;
        public static NPOTSupport npotSupport => NPOTSupport.None;
        public static int supportedRenderTargetCount => 0;
        public static bool supports3DTextures => false;
        public static bool supportsAccelerometer => false;
        public static bool supportsComputeShaders => false;
        public static bool supportsGyroscope => false;
        public static bool supportsImageEffects => false;
        public static bool supportsInstancing => false;
        public static bool supportsLocationService => false;
        public static bool supportsRenderToCubemap => false;
        public static bool supportsShadows => false;
        public static bool supportsVibration => handheld;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string file => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, string> P => prefs ??= File.Exists(file)
            ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();
        static string Get(string key) => P.TryGetValue(key, out var v) ? v : null;
        /// <summary>
        /// Every set writes the whole file at once; Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetString(string key, string value) { P[key] = "s" + value; Save(); }
        public static void SetInt(string key, int value) { P[key] = "i" + value; Save(); }
        public static void SetFloat(string key, float value) { P[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); Save(); }
        public static string GetString(string key, string defaultValue = "") => Get(key) is string v && v[0] == 's' ? v.Substring(1) : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key) is string v && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static bool HasKey(string key) => P.ContainsKey(key);
        public static void DeleteKey(string key) { P.Remove(key); Save(); }
        public static void DeleteAll() { P.Clear(); Save(); }
        public static void Save() => File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(P));
        internal static void Reload() => prefs = null;
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    // The soft keyboard: Open shows one (Engine.Keyboard); the host types into it and closes it (Engine.KeyboardClose).
    public sealed class TouchScreenKeyboard
    {
        public string text { get; set; }
        public TouchScreenKeyboardType type { get; private set; }
        public bool active { get; set; } = true;
        public bool done { get; internal set; }
        public bool wasCanceled { get; internal set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default)
            => Engine.Keyboard = new TouchScreenKeyboard { text = text ?? "", type = keyboardType };
    }
    public struct AccelerationEvent { public Vector3 acceleration { get; set; } public float deltaTime { get; set; } }

    // Fed by the host through Engine.Input* before a Step; touches and key/mouse presses last one frame.
    public static class Input
    {
        internal static readonly List<Touch> touches = new();
        internal static readonly HashSet<KeyCode> keysDown = new();
        internal static readonly HashSet<int> mouseDown = new();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool anyKeyDown => keysDown.Count > 0 || mouseDown.Count > 0;
        public static bool anyKey => anyKeyDown || touches.Count > 0;
        public static string inputString { get; internal set; } = "";
        public static Vector3 acceleration { get; internal set; }
        public static AccelerationEvent[] accelerationEvents => new AccelerationEvent[0];
        public static int accelerationEventCount => 0;
        public static bool compensateSensors { get; set; } = true;
        public static DeviceOrientation deviceOrientation => DeviceOrientation.Unknown;
        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++) { var t = touches[i]; t.phase = TouchPhase.Stationary; touches[i] = t; }
            keysDown.Clear(); mouseDown.Clear(); inputString = "";
        }
        internal static void Reset() { touches.Clear(); EndFrame(); mousePosition = acceleration = default; }
    }
}

namespace UnityEngine.Profiling
{
    // Memory figures of this process (the managed heap stands in for Mono's).
    public static class Profiler
    {
        public static uint usedHeapSize => (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        public static long GetMonoHeapSize() => GC.GetGCMemoryInfo().HeapSizeBytes;
        public static long GetMonoUsedSize() => GC.GetTotalMemory(false);
        public static long GetTotalAllocatedMemory() => GC.GetTotalMemory(false);
        public static long GetTotalReservedMemory() => System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
        public static long GetTotalUnusedReservedMemory() => Math.Max(0, GetTotalReservedMemory() - GC.GetTotalMemory(false));
    }
}
