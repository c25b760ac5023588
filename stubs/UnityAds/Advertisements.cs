// Stand-in for Unity Ads (UnityEngine.Advertisements): once initialised with a game id, a
// rewarded video is ready and, shown, reports Finished through the options' resultCallback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }
        public static int Shown;
        public static void Initialize(string gameId, bool testMode) { isInitialized = !string.IsNullOrEmpty(gameId); }
        public static bool IsReady(string placementId) { return isInitialized && !string.IsNullOrEmpty(placementId); }
        public static void Show(string placementId, ShowOptions options)
        {
            Shown++;
            ShowResult r = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            if (options != null && options.resultCallback != null) options.resultCallback(r);
        }
    }
}
