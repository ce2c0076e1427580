// Stand-in for the "admob" Unity plugin (a second AdMob wrapper): interstitials only. Loading with
// an interstitial id fills at once; an empty id leaves it not ready; showing prints and uses it up.
using UnityEngine;

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new Admob();

        string interstitialId;
        bool ready;

        public static Admob Instance()
        {
            return instance;
        }

        public void initAdmob(string bannerID, string fullID)
        {
            interstitialId = fullID;
            ready = false;
        }

        public void loadInterstitial()
        {
            ready = !string.IsNullOrEmpty(interstitialId);
        }

        public bool isInterstitialReady()
        {
            return ready;
        }

        public void showInterstitial()
        {
            if (!ready)
                return;
            ready = false;
            Debug.Log("ad shown: admob interstitial " + interstitialId);
        }
    }
}
