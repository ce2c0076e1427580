// Stand-in for the Heyzap ad SDK: started with a publisher id, a fetch fills the interstitial at
// once; an empty id leaves it unavailable. Showing prints and uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = !string.IsNullOrEmpty(publisherId);
        }
    }

    public static class HZInterstitialAd
    {
        static bool available;

        public static void Fetch()
        {
            available = HeyzapAds.started;
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            if (!available)
                return;
            available = false;
            Debug.Log("ad shown: heyzap interstitial");
        }
    }
}
