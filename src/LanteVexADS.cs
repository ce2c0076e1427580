using System;
using System.Collections;
using UnityEngine;
using admob;
using Heyzap;

/// <summary>
/// The ad hub. Keeps the ids GambitAdsInitialization hands on, loads the web-ad feed and its icons
/// once, and shows one interstitial at each ad point of the game unless ADSUNLOCK is 1.
/// </summary>
public class LanteVexADS : MonoBehaviour
{
    public static string admobNativeID_Static;
    public static string admobRewardedID_Static;
    public static string vunglePlacementID_Static;

    public static bool adsAreReady;
    public static bool interIsReady;

    public static WebAD mainMenuAD = new WebAD();
    public static WebAD loadingScreenAD = new WebAD();
    public static WebAD gameplayAD = new WebAD();
    public static WebAD panelsAD = new WebAD();
    public static WebAD interAD = new WebAD();

    public string feedURL;

    IEnumerator Start()
    {
        WWW feed = new WWW(feedURL);
        yield return feed;
        // A feed that can't be read leaves every web ad not ready.
        if (!string.IsNullOrEmpty(feed.error))
        {
            Debug.Log("web ads: " + feed.error);
            yield break;
        }

        WebADFeed ads = JsonUtility.FromJson<WebADFeed>(feed.text);
        foreach (WebAD ad in new WebAD[] { ads.mainMenuAD, ads.loadingScreenAD, ads.gameplayAD, ads.panelsAD, ads.interAD })
        {
            WWW icon = new WWW(new Uri(new Uri(feedURL), ad.ad_iconURL).AbsoluteUri);
            yield return icon;
            ad.ad_Icon = icon.texture;
        }

        mainMenuAD = ads.mainMenuAD;
        loadingScreenAD = ads.loadingScreenAD;
        gameplayAD = ads.gameplayAD;
        panelsAD = ads.panelsAD;
        interAD = ads.interAD;
        adsAreReady = true;
        interIsReady = true;
    }

    public static void LoadingScreenAD()
    {
        ShowInterstitial();
    }

    public static void LevelFailedAD()
    {
        ShowInterstitial();
    }

    public static void LevelCompletedAD()
    {
        ShowInterstitial();
    }

    public static void PauseGameAD()
    {
        ShowInterstitial();
    }

    public static void BackButtonAD()
    {
        ShowInterstitial();
    }

    /// <summary>
    /// Shows the first network that has an interstitial ready and loads that network again; with
    /// none ready, the scene's web interstitial shows.
    /// </summary>
    static void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 1)
            return;

        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
        }
        else if (Vungle.isAdvertAvailable(vunglePlacementID_Static))
        {
            Vungle.playAd(vunglePlacementID_Static);
            Vungle.loadAd(vunglePlacementID_Static);
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
            HZInterstitialAd.Fetch();
        }
        else if (StartApp.StartAppWrapper.isAdReady())
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
        else
        {
            GambitInter inter = FindObjectOfType<GambitInter>();
            if (inter != null)
                inter.StartCoroutine(inter.ShowInter());
        }
    }
}
