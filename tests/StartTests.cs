/*
 * Xunit tests drive a simulated game. Game.Start, Game.Menu and Game.Wait move it along,
 * Host.Press, Host.Load and Game.Click act as the player, and Host.log collects lines such as "ad
 * shown: …", "ad hidden: …" and "open URL: …" for the assertions. State is shared through
 * PlayerPrefs, above all the ADSUNLOCK key, and through static fields on LanteVexADS. Several
 * tests call Game.Start a second time partway through to check a second setup, often with
 * ADSUNLOCK set to 1 or the connection set to NotReachable.
 */
using System;
using System.IO;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Splash and what it starts: the ad networks, the ad hub, the web ads, banners and the back key.
public class StartTests
{
    /// <summary>
    /// Expected log lines for the menu's resting banner state: the small banner shown and the
    /// medium rectangle hidden. The settings test checks that these swap and then swap back.
    /// </summary>
    const string Banner = "ad shown: banner YOUR_ADMOB_BANNER_ID";
    const string LargeHidden = "ad hidden: medium rectangle YOUR_ADMOB_BANNER_ID";

    /// <summary>
    /// The menu takes over between 2.9 s and 3.1 s. In the second run, ADSUNLOCK is set to 1 right
    /// after start and still reads 1 after 0.1 s, so the splash does not reset it in that time.
    /// </summary>
    [Fact]
    public void SplashSetsAdsUnlockOnFirstStartAndOpensTheMenuAfterThreeSeconds()
    {
        Game.Start();
        Game.Wait(2.9f);
        Assert.Equal("Splash", Game.Scene);
        Assert.True(PlayerPrefs.HasKey("ADSUNLOCK"));
        Assert.Equal(0, PlayerPrefs.GetInt("ADSUNLOCK"));
        Game.Wait(0.2f);
        Assert.Equal("Main Menu", Game.Scene);

        Game.Start();
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Game.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("ADSUNLOCK"));
    }

    [Fact]
    public void AdStartUpHandsOnTheIdsAndStartsEveryNetworkOnce()
    {
        Game.Start();
        Game.Wait(0.1f);
        Assert.Equal("admobNativeID", LanteVexADS.admobNativeID_Static);
        Assert.Equal("admobRewardedID", LanteVexADS.admobRewardedID_Static);
        Assert.Equal("vunglePlacementID", LanteVexADS.vunglePlacementID_Static);
        Assert.True(Admob.Instance().isInterstitialReady());
        Assert.True(Advertisement.isInitialized);
        Assert.True(HZInterstitialAd.IsAvailable());
        Assert.True(StartApp.StartAppWrapper.isAdReady());
        Assert.True(Vungle.isAdvertAvailable("vunglePlacementID"));

        // Loading Splash again leaves no GambitAdsInitialization among the host's components, so a
        // second splash adds no second start-up object.
        Host.Load("Splash");
        Game.Wait(0.1f);
        Assert.Empty(Host.Components.OfType<GambitAdsInitialization>());
    }

    [Fact]
    public void InterstitialsShowAtTheFiveAdPointsUnlessAdsAreUnlocked()
    {
        Game.Start();
        Game.Wait(0.1f);
        // A multicast delegate chains all five ad points, so one call fires each of them once,
        // giving five admob lines.
        Action adPoints = LanteVexADS.LoadingScreenAD;
        adPoints += LanteVexADS.LevelFailedAD;
        adPoints += LanteVexADS.LevelCompletedAD;
        adPoints += LanteVexADS.PauseGameAD;
        adPoints += LanteVexADS.BackButtonAD;
        adPoints();
        Assert.Equal(5, Game.Shown("ad shown: admob interstitial admobInterID"));

        // With ADSUNLOCK at 1, the log count stays unchanged, which shows that none of the five ad
        // points writes anything.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        int lines = Host.log.Count;
        adPoints();
        Assert.Equal(lines, Host.log.Count);
    }

    // The interstitials shown by two ad points in a row, with these ad ids left empty.
    static string[] InterstitialsWithout(params string[] emptyIds)
    {
        // The ids are cleared through reflection on GambitAdsInitialization fields before the 0.2
        // s wait, so the networks start without them. The returned lines begin at the saved count,
        // so they hold only the output of the two ad points.
        Game.Start();
        GambitAdsInitialization init = Game.Find<GambitAdsInitialization>();
        foreach (string id in emptyIds)
            typeof(GambitAdsInitialization).GetField(id).SetValue(init, "");
        Game.Wait(0.2f);
        int from = Host.log.Count;
        LanteVexADS.LevelFailedAD();
        LanteVexADS.PauseGameAD();
        return Host.log.Skip(from).ToArray();
    }

    [Fact]
    public void InterstitialComesFromTheFirstReadyNetworkWhichIsLoadedAgain()
    {
        // The blanked ids trace the fallback order: admob, then vungle, then heyzap, then
        // startapp. Each pair of equal lines shows that the same network serves the second call
        // too, so it is ready again right after showing.
        Assert.Equal(new[] { "ad shown: admob interstitial admobInterID", "ad shown: admob interstitial admobInterID" },
            InterstitialsWithout());
        Assert.Equal(new[] { "ad shown: vungle vunglePlacementID", "ad shown: vungle vunglePlacementID" },
            InterstitialsWithout("admobInterID"));
        Assert.Equal(new[] { "ad shown: heyzap interstitial", "ad shown: heyzap interstitial" },
            InterstitialsWithout("admobInterID", "vunglePlacementID"));
        Assert.Equal(new[] { "ad shown: startapp interstitial", "ad shown: startapp interstitial" },
            InterstitialsWithout("admobInterID", "vunglePlacementID", "heyzapId"));
    }

    [Fact]
    public void WithNoNetworkReadyTheWebInterstitialShowsOpensAndCloses()
    {
        // With the three ids blank, startapp is the only network not cut off here. The test checks
        // that the web interstitial is what LevelFailedAD shows in Level 1.
        InterstitialsWithout("admobInterID", "vunglePlacementID", "heyzapId");
        Game.Wait(2.9f);
        Host.Press(KeyCode.Escape);
        Game.Wait(0.02f);
        Host.Load("Level 1");
        Game.Wait(0.02f);
        GambitInter inter = Game.Find<GambitInter>();
        Assert.False(inter.adContainer.activeInHierarchy);

        // LevelFailedAD makes the container active and fills its image from the feed's icon. The
        // two buttons then open the link and hide the container again.
        LanteVexADS.LevelFailedAD();
        Assert.True(inter.adContainer.activeInHierarchy);
        Assert.EndsWith("WebAdFeed/icon.png", inter.interImage.texture.name);
        Game.Click("GambitInter.ADLinkOpenButton");
        Assert.Equal("open URL: https://ads.example/interstitial", Host.log.Last());
        Game.Click("GambitInter.ADCloseButton");
        Assert.False(inter.adContainer.activeInHierarchy);
    }

    [Fact]
    public void WebAdFeedFillsTheFiveAdsAndBothFlagsAndAnUnreadableOneNone()
    {
        Game.Start();
        // The feed points at a file URI built from the test output's Data folder. It is set before
        // the 0.2 s wait so the load reads this file.
        Game.Find<LanteVexADS>().feedURL = new Uri(Path.Combine(AppContext.BaseDirectory, "Data", "feed.json")).AbsoluteUri;
        Game.Wait(0.2f);
        Assert.True(LanteVexADS.adsAreReady && LanteVexADS.interIsReady);
        WebAD[] ads = { LanteVexADS.mainMenuAD, LanteVexADS.loadingScreenAD, LanteVexADS.gameplayAD, LanteVexADS.panelsAD, LanteVexADS.interAD };
        // Each expected string joins heading, body and the last element of ad_link. For example,
        // the menu ad gives "menu b1 1".
        Assert.Equal(new[] { "menu b1 1", "loading b2 2", "gameplay b3 3", "panels b4 4", "inter b5 5" },
            ads.Select(ad => ad.ad_heading + " " + ad.ad_body + " " + ad.ad_link.Last()));
        Assert.All(ads, ad => Assert.EndsWith("WebAdFeed/icon.png", ad.ad_Icon.name));

        Game.Start();
        // An address with no file behind it leaves both flags false even after 3.5 s, and the web
        // ad container stays hidden.
        Game.Find<LanteVexADS>().feedURL = "file:///no/such/feed.json";
        Game.Wait(3.5f);
        Assert.False(LanteVexADS.adsAreReady || LanteVexADS.interIsReady);
        Assert.False(Game.Find<GambitWebAD>().adContainer.activeInHierarchy);
    }

    [Fact]
    public void WebAdsFillTheirPlacementOpenTheirLinkAndRevolveUnlessAdsAreUnlocked()
    {
        Game.Menu();
        GambitWebAD ad = Game.Find<GambitWebAD>();
        Assert.True(ad.adContainer.activeInHierarchy);
        Assert.Equal("Main menu web ad", ad.heading.text);
        Game.Click("GambitWebAD.ADLinkOpenButton");
        Assert.Equal("open URL: https://ads.example/main-menu", Host.log.Last());

        GambitWebRevolvingAD revolving = Game.Find<GambitWebRevolvingAD>();
        // After a 1 s offset, samples are taken every 2 s, at 3, 5, 7, 9 and 11 s. They walk
        // through the four placement ads and wrap back to the main menu ad, so the interstitial ad
        // is not part of the rotation.
        Game.Wait(1f);
        string[] headings = Enumerable.Range(0, 5).Select(i => { Game.Wait(2f); return revolving.heading.text; }).ToArray();
        Assert.Equal(new[] { "Main menu web ad", "Loading screen web ad", "Gameplay web ad", "Panels web ad", "Main menu web ad" }, headings);
        Game.Click("GambitWebRevolvingAD.ADLinkOpenButton");
        Assert.Equal("open URL: https://ads.example/main-menu", Host.log.Last());

        // With ADSUNLOCK at 1, the container still becomes active but its heading stays empty. The
        // revolving ad shows the same empty heading as well.
        Game.Start();
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Game.Wait(4f);
        Assert.True(Game.Find<GambitWebAD>().adContainer.activeInHierarchy);
        Assert.Equal("", Game.Find<GambitWebAD>().heading.text);
        Game.Wait(2f);
        Assert.Equal("", Game.Find<GambitWebRevolvingAD>().heading.text);
    }

    [Fact]
    public void AdsManagerSwapsBannersShowsInterstitialAndVideoAndRemoveAdsHidesTheLargeBanner()
    {
        Game.Menu();
        Assert.Contains(Banner, Host.log);
        Assert.Contains(LargeHidden, Host.log);
        Game.Click("MenuManager.SettingButton");
        // The settings button hides the small banner and shows the medium rectangle. Closing the
        // settings logs the reverse pair.
        Assert.Equal(new[] { "ad hidden: banner YOUR_ADMOB_BANNER_ID", "ad shown: medium rectangle YOUR_ADMOB_BANNER_ID" }, Host.log.TakeLast(2));
        Game.Click("MenuManager.CloseSettingButton");
        Assert.Equal(new[] { Banner, LargeHidden }, Host.log.TakeLast(2));

        Ads_Manager.Instance.ShowInterstitial();
        Ads_Manager.Instance.ShowInterstitial();
        Assert.Equal(2, Game.Shown("ad shown: interstitial YOUR_ADMOB_INTERSTITIAL_ID"));
        // Each ShowInterstitial logs a line both before and after
        // HandleInterstitialLeftApplication, giving 2, then 4 in total.
        Ads_Manager.Instance.HandleInterstitialLeftApplication(null, EventArgs.Empty);
        Ads_Manager.Instance.ShowInterstitial();
        Ads_Manager.Instance.ShowInterstitial();
        Assert.Equal(4, Game.Shown("ad shown: interstitial YOUR_ADMOB_INTERSTITIAL_ID"));
        Ads_Manager.Instance.Show_Unity_Admob();
        Assert.Equal("ad shown: unity ads video", Host.log.Last());

        Game.Click("MenuManager.QuitPanelButton");
        // Choosing reward bundle "4" in the store leaves the medium rectangle hidden as the last
        // log line.
        Game.Click("StoreManager.RewardBundles", "4");
        Assert.Equal(LargeHidden, Host.log.Last());
    }

    [Fact]
    public void BannersStayAwayOfflineOrWithAdsUnlockedAndHideAfterTheConnectionDrops()
    {
        Game.Start();
        // Offline from the start, neither the banners, the settings swap nor Show_Unity_Admob
        // produce any line counted for "ad ".
        Application.internetReachability = NetworkReachability.NotReachable;
        Game.Wait(3.1f);
        Game.Click("MenuManager.SettingButton");
        Ads_Manager.Instance.Show_Unity_Admob();
        Assert.Equal(0, Game.Shown("ad "));

        Game.Start();
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Game.Wait(3.1f);
        Game.Click("MenuManager.SettingButton");
        // With ADSUNLOCK at 1, even the destroy calls add nothing counted for "ad ".
        Ads_Manager.Instance.DestroySmallBanner();
        Ads_Manager.Instance.DestroyLargeBanner();
        Assert.Equal(0, Game.Shown("ad "));

        Game.Menu();
        Application.internetReachability = NetworkReachability.NotReachable;
        int lines = Host.log.Count;
        Game.Click("MenuManager.SettingButton");
        // When the connection drops after the menu is up, the settings button only hides the small
        // banner. The medium rectangle is not shown.
        Assert.Equal(new[] { "ad hidden: banner YOUR_ADMOB_BANNER_ID" }, Host.log.Skip(lines));
    }

    [Fact]
    public void WatchVideoShowsOnlyWhenReadyAndAFinishedVideoGivesTenGold()
    {
        Game.Menu();
        Game.Click("MenuManager.PlayButton");
        StoreManager store = StoreManager.instance;
        // The button is visible once the menu is reached online, and a finished rewarded video
        // leaves GOLD at 10.
        Assert.True(store.watchVideoButton.activeInHierarchy);
        Game.Click("StoreManager.WatchRewardedVideo");
        Assert.Equal("ad shown: unity ads rewardedVideo", Host.log.Last());
        Assert.Equal(10, PlayerPrefs.GetInt("GOLD"));

        Application.internetReachability = NetworkReachability.NotReachable;
        // CheckVideo run offline hides the watch button.
        Game.Click("StoreManager.CheckVideo");
        Assert.False(store.watchVideoButton.activeInHierarchy);
    }

    [Fact]
    public void NativeAdsFillTheirPanelOrHideItWhenTheLoadFails()
    {
        Game.Menu();
        AppInstallAD install = Game.Find<AppInstallAD>();
        ContentAD content = Game.Find<ContentAD>();
        // Both native panels show text built from admobNativeID, and the content ad also gets an
        // icon texture.
        Assert.True(install.AdContainer.activeInHierarchy && content.AdContainer.activeInHierarchy);
        Assert.Equal("App install ad from admobNativeID", install.adHeadingText.text);
        Assert.Equal("Advertiser of admobNativeID", content.adadvertiserText.text);
        Assert.NotNull(content.AdIcon.texture);

        Game.Start();
        // Blanking the native id before the wait makes the load fail, and both panels end hidden
        // by 3.1 s.
        Game.Find<GambitAdsInitialization>().admobNativeID = "";
        Game.Wait(3.1f);
        Assert.False(Game.Find<AppInstallAD>().AdContainer.activeInHierarchy);
        Assert.False(Game.Find<ContentAD>().AdContainer.activeInHierarchy);
    }

    [Fact]
    public void BackKeyInTheMenuShowsStartAppsBackAdThenQuits()
    {
        Game.Menu();
        // The first Escape shows the startapp back ad without quitting, and the second one quits.
        // A short wait follows each press before the log or the quit flag is read.
        Host.Press(KeyCode.Escape);
        Game.Wait(0.02f);
        Assert.Equal("ad shown: startapp back ad (StartAppBackPlugin)", Host.log.Last());
        Assert.False(Host.quit);
        Host.Press(KeyCode.Escape);
        Game.Wait(0.02f);
        Assert.True(Host.quit);
    }

    [Fact]
    public void OneEnvironmentIsKeptAcrossScenesHiddenUntilTheMenuAsks()
    {
        Game.Start();
        Game.Wait(0.1f);
        GameObject environment = EnvironmentLoading.instance.gameObject;
        // At 0.1 s the environment exists but is inactive, and it is active once the menu is up
        // after 3 s more.
        Assert.False(environment.activeInHierarchy);
        Game.Wait(3f);
        Assert.True(environment.activeInHierarchy);

        Host.Load("Splash");
        Game.Wait(0.1f);
        // Reloading Splash keeps exactly one EnvironmentLoading, and it is the same game object as
        // before.
        Assert.Same(environment, Assert.Single(Host.Components.OfType<EnvironmentLoading>()).gameObject);
    }
}
