/*
 * Fetches one native AdMob content ad and shows it in a UI panel when "ADSUNLOCK" is not 1. The
 * load handler stores the ad and sets a flag, and the next Update fills headline, body, advertiser
 * and logo and registers them. A failed load hides the panel.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class ContentAD : MonoBehaviour
{
    public GameObject AdContainer;
    public RawImage AdIcon;
    public Text adHeadingText;
    public Text adBodyText;
    public Text adadvertiserText;

    NativeContentAd contentAd;
    private bool contentAdLoaded = false;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK")!=1)
            LoadAD();
    }

    void Update()
    {
        if (contentAdLoaded)
        {
            // Reset before use so this block runs once for each ad delivered by the handler.
            contentAdLoaded = false;

            // We have a content ad
            adHeadingText.text = contentAd.GetHeadlineText();
            adBodyText.text = contentAd.GetBodyText();

            adadvertiserText.text = contentAd.GetAdvertiserText();

            // A content ad supplies a logo rather than an icon, so the logo texture fills AdIcon
            // and is registered against that same object.
            AdIcon.texture = contentAd.GetLogoTexture();

            contentAd.RegisterLogoImageGameObject(AdIcon.gameObject);
            contentAd.RegisterHeadlineTextGameObject(adHeadingText.gameObject);
            contentAd.RegisterBodyTextGameObject(adBodyText.gameObject);
        }
    }

    void HandleNativeContentAdLoaded(object sender, NativeContentAdEventArgs args)
    {
        AdContainer.SetActive(true);
        contentAd = args.nativeAd;
        contentAdLoaded = true;
    }

    void HandleNativeAdFailed(object sender, AdFailedToLoadEventArgs args)
    {
        AdContainer.SetActive(false);
    }

    public void LoadAD()
    {
        // Each call builds a new loader with fresh handlers, so calling LoadAD again fetches
        // another ad that replaces contentAd when it arrives.
        AdLoader adLoader = new AdLoader.Builder(LanteVexADS.admobNativeID_Static)
              .ForNativeContentAd()
                .Build();

        // Register for ad events.
        adLoader.OnAdFailedToLoad += HandleNativeAdFailed;
        adLoader.OnNativeContentAdLoaded += HandleNativeContentAdLoaded;
        // Load a native ad.
        adLoader.LoadAd(new AdRequest.Builder().Build());
    }
}
