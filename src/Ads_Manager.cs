/*
 * Keeps one persistent ad controller alive across scenes. It loads an AdMob small banner, a
 * medium-rectangle banner and an interstitial, and initializes Unity Ads for video and rewarded
 * video. Start initializes ads only when the device reports network reachability. After that, each
 * show call re-checks reachability and, through CheckInitialization, starts initialization if it
 * has not happened yet. A PlayerPrefs ADSUNLOCK value other than 0 stops the ad requests and most
 * show and hide calls, and a closed interstitial is destroyed and re-requested at once.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads_Manager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject, so only the
    /// first one handles ad calls.
    /// </summary>
    public static Ads_Manager Instance;

    /// Banner View Property
    private string appID = "YOUR_ADMOB_APP_ID";
    private string bannerID = "YOUR_ADMOB_BANNER_ID";
    /// <summary>
    /// Never assigned here, so the small banner uses the enum's default value.
    /// </summary>
    AdPosition bannerSmallPosition;
    AdPosition bannerLargePosition = AdPosition.BottomLeft;
    string interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    string unityAdID = "YOUR_UNITY_ADS_GAME_ID";

    /// <summary>
    /// When set in the Inspector, Start swaps in sample AdMob unit IDs and Unity Ads is initialized
    /// in test mode.
    /// </summary>
    [SerializeField] bool enableTestMode;

    BannerView smallbannerView;
    BannerView largebannerView;
    InterstitialAd interstitial;
    /// <summary>
    /// Set true by the load callbacks and cleared only by the Destroy methods; Show and Hide skip a
    /// banner until its first load succeeds.
    /// </summary>
    bool SmallBannerOnceLoaded;
    bool LargeBannerOnceLoaded;

    bool isInternet;
    /// <summary>
    /// Marks that InitializeAds has run; it is set before the SDK calls, so it does not mean the
    /// SDKs are ready.
    /// </summary>
    bool isAdInitialized;

    void Awake()
    {
        // Keeps the screen awake for as long as the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    // Check Initialization
    bool CheckInitialization()
    {
        // Returns true only if initialization already happened; otherwise it starts initialization
        // and still returns false, so the caller skips this show and a later call can succeed.
        if (isAdInitialized)
        {
            isAdInitialized = true;
            return isAdInitialized;
        }
        else
        {
            isAdInitialized = false;
            InitializeAds();
            return false;
        }
    }

    //Check Internet Connection
    public bool IsInternetConnection()
    {
        // Reachability only says a network route such as Wi-Fi or carrier data exists, not that ad
        // servers answer.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            isInternet = true;
        }
        else
        {
            isInternet = false;
        }
        return isInternet;
    }

    void Start()
    {
        //Test ID
        if (enableTestMode)
        {
            // Must run before InitializeAds, because the banner and interstitial requests read
            // these IDs when they are built.
            bannerID = "ca-app-pub-3940256099942544/6300978111";
            interstitialID = "ca-app-pub-3940256099942544/1033173712";
        }
        SmallBannerOnceLoaded = false;
        LargeBannerOnceLoaded = false;

        // When offline nothing is initialized here; the first show call made while online starts
        // initialization through CheckInitialization.
        if (IsInternetConnection())
        {
            InitializeAds();
        }
        else
        {
            isAdInitialized = false;
        }
    }

    void InitializeAds()
    {
        // Set first so that a repeat check does not start a second initialization.
        isAdInitialized = true;
        MobileAds.Initialize(appID);
        InitUnityAds();

        // A missing ADSUNLOCK key reads as 0, so ads load unless the key holds another value.
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
        {
            RequestBanner();
            RequestLargeBanner();
            RequestInterstitial();
        }
    }

    void SetFalse()
    {
    }

    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    void RequestBanner()
    {
        // A repeat initialization reuses the existing view; DestroySmallBanner nulls it so the
        // next request builds a new one.
        if (smallbannerView == null)
        {
            smallbannerView = new BannerView(bannerID, AdSize.Banner, bannerSmallPosition);

            //Events
            //Call Back Method
            smallbannerView.OnAdLoaded += HandleAdLoaded;
            smallbannerView.OnAdLeavingApplication += HandleAdLeftApplication;

            smallbannerView.LoadAd(CreateAdRequest());
        }
    }

    void RequestLargeBanner()
    {
        if (largebannerView == null)
        {
            largebannerView = new BannerView(bannerID, AdSize.MediumRectangle, bannerLargePosition);

            //Events
            //Call Back Method
            largebannerView.OnAdLoaded += HandleLargeBannerAdLoaded;
            largebannerView.OnAdLeavingApplication += HandleLargeBannerAdLeftApplication;
            largebannerView.LoadAd(CreateAdRequest());//send requests to load ads
            // Hidden right after the load request so the medium rectangle stays off screen until
            // ShowLargeAdmobBanner.
            largebannerView.Hide();
        }
    }

    public void ShowSmallAdmobBanner()
    {
        // The && chain short-circuits: offline skips CheckInitialization entirely, while online
        // but uninitialized starts init and shows nothing on this call.
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (IsInternetConnection() && CheckInitialization() && SmallBannerOnceLoaded)
                smallbannerView.Show();
    }

    public void HideSmallAdmobBanner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (SmallBannerOnceLoaded && CheckInitialization())
            {
                smallbannerView.Hide();
            }
    }

    public void ShowLargeAdmobBanner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (IsInternetConnection() && CheckInitialization() && LargeBannerOnceLoaded)
                largebannerView.Show();
    }

    public void HideLargeAdmobBanner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (LargeBannerOnceLoaded && CheckInitialization())
            {
                largebannerView.Hide();
            }
    }

    /// <summary>
    /// Unlike HideLargeAdmobBanner it ignores ADSUNLOCK, so it still hides the view after ads are
    /// unlocked.
    /// </summary>
    public void HideLargeOnRemoveAd()
    {
            if (LargeBannerOnceLoaded && CheckInitialization())
            {
                largebannerView.Hide();
            }
    }

    /// <summary>
    /// Clearing the flag makes Show and Hide skip this banner until a new view is requested and
    /// loaded.
    /// </summary>
    public void DestroySmallBanner()
    {
        if (smallbannerView != null)
            smallbannerView.Destroy();
        smallbannerView = null;
        SmallBannerOnceLoaded = false;
    }
    

    public void DestroyLargeBanner()
    {
        if (largebannerView != null)
            largebannerView.Destroy();
        largebannerView = null;
        LargeBannerOnceLoaded = false;
    }
    

    //Request Interstitial
    void RequestInterstitial()
    {
        // A new ad object is created on each request; each one gets its own handlers and its own
        // load.
        interstitial = new InterstitialAd(interstitialID);

        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        interstitial.LoadAd(CreateAdRequest());
    }


    // Fist check for Initialization and show Interstitial Ad
    public void ShowInterstitial()
    {
        // IsLoaded is checked last, so an interstitial that is still loading is skipped, not
        // waited for.
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (IsInternetConnection() && CheckInitialization() && interstitial.IsLoaded())
                interstitial.Show();
    }

    // Banner events
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        SmallBannerOnceLoaded = true;
    }

    /// <summary>
    /// After a click leaves the app both handlers are removed, so later loads of this same view no
    /// longer set SmallBannerOnceLoaded.
    /// </summary>
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        //Remove call back methods
        smallbannerView.OnAdLoaded -= HandleAdLoaded;
        smallbannerView.OnAdLeavingApplication -= HandleAdLeftApplication;
    }

    public void HandleLargeBannerAdLoaded(object sender, EventArgs args)
    {
        LargeBannerOnceLoaded = true;
    }

    public void HandleLargeBannerAdLeftApplication(object sender, EventArgs args)
    {
        //Remove call back methods
        largebannerView.OnAdLoaded -= HandleLargeBannerAdLoaded;
        largebannerView.OnAdLeavingApplication -= HandleLargeBannerAdLeftApplication;
    }

    //Interstitial events
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // The shown ad is destroyed and a replacement requested at once, so one is loading before
        // the next ShowInterstitial.
        interstitial.Destroy();
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        // Detaches the handlers from the current ad before RequestInterstitial replaces it with a
        // new object.
        interstitial.OnAdLoaded -= HandleInterstitialLoaded;
        interstitial.OnAdClosed -= HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication -= HandleInterstitialLeftApplication;
        RequestInterstitial();
    }

    public void InitUnityAds()
    {
        // Unity Ads initializes only with a non-empty game ID, on a supported platform, and only
        // once.
        if (string.IsNullOrEmpty(unityAdID))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (Advertisement.isSupported)
        {
            if (Advertisement.isInitialized)
            {
                Debug.Log("Unity Ads is already initialized.");
            }
            else
            {
                Advertisement.Initialize(unityAdID, enableTestMode);
            }
        }
    }

    public void ShowUnityVideoAd()
    {
    }

    public bool isRewardedReady()
    {
        // Offline gives false at once; online before initialization only starts init and also
        // returns false.
        return IsInternetConnection() && CheckInitialization() && Advertisement.IsReady("rewardedVideo");
    }

    /// <summary>
    /// Shows ad on Reward if internet and other essentials are connected
    /// </summary>
    public void ShowUnityRewardedVideoAd()
    {
        // Only placement readiness is checked here, not ADSUNLOCK or connectivity; the outcome
        // goes to HandleShowResult.
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            // Gold is granted only for a fully watched video; a skip grants nothing.
            case UnityEngine.Advertisements.ShowResult.Finished:
                StoreManager.instance.RewardGold();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    public void Show_Unity()
    {
        ShowUnityVideoAd();
    }

    public void Show_Unity_Admob()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK").Equals(0))
            if (IsInternetConnection() && CheckInitialization())
            {
                // Prefers the Unity video placement and falls back to the AdMob interstitial,
                // which re-checks its own conditions.
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                }
                else
                {
                    ShowInterstitial();
                }
            }
    }
}
