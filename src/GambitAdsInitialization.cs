/*
 * Starts every ad network and publishes the native, rewarded and Vungle placement IDs through
 * LanteVexADS statics for other components such as the native ad panels. A static once flag lets
 * only the first instance initialize during the app's run; any later instance destroys its
 * GameObject instead. Each network is started and then asked to preload: AdMob and Heyzap an
 * interstitial, StartApp an ad and Vungle its single placement.
 */
using System.Collections.Generic;
using UnityEngine;
using admob;
using UnityEngine.Advertisements;
using Heyzap;


public class GambitAdsInitialization : MonoBehaviour
{
    public string admobBannerID;
    public string admobInterID;
    public string admobNativeID;
    public string admobRewardedID;
    public string unityID;
    public string heyzapId;
    public string vungleAppID;
    public string vunglePlacementID;

    public static bool once = false;

    // Use this for initialization
    void Start()
    {
        // Destroy only takes effect at the end of the frame, so the check below is what actually
        // stops a second initialization.
        if (once == true)
            Destroy(gameObject);
        if (!once)
        {
            // Native ad components read admobNativeID_Static when they build their loader, so it
            // holds a usable ID only after this runs.
            LanteVexADS.vunglePlacementID_Static = vunglePlacementID;
            LanteVexADS.admobNativeID_Static = admobNativeID;
            LanteVexADS.admobRewardedID_Static = admobRewardedID;

            //Admob-----------------------------------------------------------------------------
            Admob.Instance().initAdmob(admobBannerID, admobInterID);
            Admob.Instance().loadInterstitial();
            //Admob-----------------------------------------------------------------------------

            //UnityAds--------------------------------------------------------------------------
            Advertisement.Initialize(unityID);
            //UnityAds--------------------------------------------------------------------------


            //Heyzap--------------------------------------------------------------------------
            HeyzapAds.Start(heyzapId, HeyzapAds.FLAG_NO_OPTIONS);
            HZInterstitialAd.Fetch();
            //Heyzap--------------------------------------------------------------------------


            //StartApp--------------------------------------------------------------------------
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd();
            //StartApp--------------------------------------------------------------------------


            //Vungle--------------------------------------------------------------------------
            Dictionary<string, bool> placementID = new Dictionary<string, bool>
            {
                { vunglePlacementID, false }
            };
            string[] placements = new string[placementID.Keys.Count];
            placementID.Keys.CopyTo(placements, 0);
            Vungle.init(vungleAppID, placements);
            //Vungle--------------------------------------------------------------------------
            Vungle.loadAd(vunglePlacementID);

            once = true;
        }

    }
}
