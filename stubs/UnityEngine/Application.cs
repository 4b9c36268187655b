// Stand-in for UnityEngine.Application on the Android player: paths, platform, language, log callbacks, quit, URLs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Unknown = 42 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string gPersistentDataPath;
        static LogCallback gRegistered;

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Settable here; in Unity it is read-only and comes from the device.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static string version { get; set; } = "1.0.0";
        public static string bundleIdentifier { get { return identifier; } }
        public static string identifier { get; set; } = "com.dorvolio.TurnUndead";
        public static string productName { get; set; } = "TurnUndead";
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        // the streaming assets: the StreamingAssets folder beside the running program
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }
        // the persistent data: a folder that the host or a test sets
        public static string persistentDataPath
        {
            get
            {
                if (gPersistentDataPath == null) gPersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
                Directory.CreateDirectory(gPersistentDataPath);
                return gPersistentDataPath;
            }
            // Unity has no setter for this path; here the host or a test can redirect it.
            set { gPersistentDataPath = value; }
        }

        // URLs opened and quits asked, as a phone would see them; the app closes at the end of the frame that asks
        public static readonly List<string> openedURLs = new List<string>();
        public static int quitCount { get; private set; }
        public static event Action quitting;

        /// <summary>
        /// Only records and logs the URL, unlike Unity, which asks the system to open it.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit() { if (PlayerLoop.quit()) quitCount++; }
        internal static void raiseQuitting() { if (quitting != null) quitting(); }
        public static void RegisterLogCallback(LogCallback handler) { gRegistered = handler; }
        public static void RegisterLogCallbackThreaded(LogCallback handler) { gRegistered = handler; }

        internal static void log(string condition, string stackTrace, LogType type)
        {
            if (gRegistered != null) gRegistered(condition, stackTrace, type);
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }
    }
}
