// Stand-in for the StartApp ad SDK's Unity wrapper: after init, loadAd fills one ad at once. It is
// shown either as an interstitial or as the back-button ad; either prints and uses it up.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool initialized;
        static bool loaded;

        public static void init()
        {
            initialized = true;
        }

        public static void loadAd()
        {
            loaded = initialized;
        }

        public static bool isAdReady()
        {
            return loaded;
        }

        public static void showAd()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("ad shown: startapp interstitial");
        }

        // True when a back ad was shown, so the app stays open; false lets the caller quit.
        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded)
                return false;
            loaded = false;
            Debug.Log("ad shown: startapp back ad (" + gameObjectName + ")");
            return true;
        }
    }
}
