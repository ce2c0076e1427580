/*
 * Fetches one native AdMob app-install ad and shows it in a UI panel, unless the "ADSUNLOCK"
 * preference is 1. The loaded callback only shows AdContainer, stores the ad and raises a flag.
 * The next Update copies headline, body and icon into the UI and registers those objects with the
 * ad. A failed load hides the panel.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AppInstallAD : MonoBehaviour
{
    public GameObject AdContainer;
    public RawImage AdIcon;
    public Text adHeadingText;
    public Text adBodyText;

    NativeAppInstallAd appInstallAd;
    private bool appInstallAdLoaded = false;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key is absent, so the ad loads unless the preference was set
        // to exactly 1.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            LoadAD();
    }

    void Update()
    {
        if (appInstallAdLoaded)
        {
            // Cleared first so the ad's assets are copied and registered once per load rather than
            // every frame.
            appInstallAdLoaded = false;

            // We have an app install ad
            adHeadingText.text = appInstallAd.GetHeadlineText();
            adBodyText.text = appInstallAd.GetBodyText();

            AdIcon.texture = appInstallAd.GetIconTexture();

            appInstallAd.RegisterIconImageGameObject(AdIcon.gameObject);
            appInstallAd.RegisterHeadlineTextGameObject(adHeadingText.gameObject);
            appInstallAd.RegisterBodyTextGameObject(adBodyText.gameObject);
        }
    }

    void HandleNativeAppInstallAdLoaded(object sender, NativeAppInstallAdEventArgs args)
    {
        AdContainer.SetActive(true);
        appInstallAd = args.nativeAd;
        appInstallAdLoaded = true;
    }

    void HandleNativeAdFailed(object sender, AdFailedToLoadEventArgs args)
    {
        AdContainer.SetActive(false);
    }


    public void LoadAD()
    {
        AdLoader adLoader = new AdLoader.Builder(LanteVexADS.admobNativeID_Static)
                .ForNativeAppInstallAd()
                .Build();

        // Register for ad events.
        adLoader.OnAdFailedToLoad += HandleNativeAdFailed;
        adLoader.OnNativeAppInstallAdLoaded += HandleNativeAppInstallAdLoaded;

        // Load a native ad.
        adLoader.LoadAd(new AdRequest.Builder().Build());
    }
}
