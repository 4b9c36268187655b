// Stand-in for Unity Ads (UnityEngine.Advertisements): initialises at once, every zone ready, every ad shown to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
        public string gamerSid { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }
        public static int shownCount { get; private set; }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady() { return isInitialized && !isShowing; }
        public static bool IsReady(string placementId) { return IsReady(); }
        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            shownCount++;
            Debug.Log("Unity Ads shown: " + placementId);
            // isShowing, and with it IsReady, changes only when PlayerLoop runs this; unlike Unity
            // Ads, the result is always Finished.
            PlayerLoop.post(() =>
            {
                isShowing = false;
                if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
            });
        }
    }
}
