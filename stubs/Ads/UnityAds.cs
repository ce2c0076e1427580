// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Initialized with a game id, every
// placement is ready, as the SDK loads the next ad as soon as one is shown; an empty id fails.
// A show prints the placement and reports the video as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId)
        {
            Initialize(gameId, false);
        }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId)
        {
            Show(placementId, new ShowOptions());
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!isInitialized)
            {
                options.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Debug.Log("ad shown: unity ads " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
