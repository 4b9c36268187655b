// Stand-in for UnityEngine.Time, Debug, Random and Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float gTimeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Here fixedTime equals time, while Unity's fixedTime advances in fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime { get { return time; } }
        /// <summary>
        /// Returns the raw deltaTime, where Unity's value is smoothed over frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }
        public static int captureFramerate { get; set; }
        public static float timeScale { get { return gTimeScale; } set { if (value < 0f) throw new ArgumentException("timeScale"); gTimeScale = value; } }

        internal static void advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // Here deltaTime is not capped by maximumDeltaTime, and time moves only when advance
            // is called, where Unity's clock runs by itself.
            deltaTime = dt * gTimeScale;
            time += deltaTime;
            frameCount++;
        }
        internal static void reset() { time = 0f; unscaledTime = 0f; deltaTime = 0f; unscaledDeltaTime = 0f; frameCount = 0; gTimeScale = 1f; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// <summary>
        /// Always true here; Unity gives true only in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        public static bool developerConsoleVisible { get; set; }
        // every line logged, as the console would show it
        public static readonly List<string> lines = new List<string>();
        // true: also write each line to the standard error stream
        public static bool echo { get; set; }

        public static void Log(object message) { write(message, LogType.Log, null); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { write(message, LogType.Warning, null); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { write(message, LogType.Error, null); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void Assert(bool condition) { if (!condition) write("Assertion failed", LogType.Assert, null); }
        public static void Assert(bool condition, object message) { if (!condition) write(message, LogType.Assert, null); }
        /// <summary>
        /// The draw calls and Break do nothing here; Unity draws lines in the Scene view and pauses
        /// the Editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }

        static void write(object message, LogType type, string stack)
        {
            string text = message == null ? "Null" : message.ToString();
            lines.Add(type + ": " + text);
            if (lines.Count > 2000) lines.RemoveAt(0);
            if (echo) Console.Error.WriteLine("[" + type + "] " + text);
            Application.log(text, stack ?? string.Empty, type);
        }
    }

    public static class Random
    {
        static System.Random gRandom = new System.Random();
        public static void InitState(int seed) { gRandom = new System.Random(seed); }
        public static int seed { set { InitState(value); } }
        public static float value { get { return (float)gRandom.NextDouble(); } }
        public static float Range(float min, float max) { return min + (float)gRandom.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : gRandom.Next(min, max); }
        public static Vector2 insideUnitCircle { get { float a = Range(0f, Mathf.PI * 2f), r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static float dpi { get { return 320f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        /// <summary>
        /// The refresh rate is fixed at 60 here.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
