/*
 * Each test reaches the menu through the splash scene and works it by handler clicks, some with a
 * string argument, checking panel visibility, label text and PlayerPrefs keys such as GOLD,
 * POINTS, TRUCKn, LEVELn and BONUSDAY. Store() stops at the vehicle store one frame after Play,
 * when StoreManager.instance is read. Some prefs are set during the splash so the menu reads them
 * when it loads, and others between frames so the next frame's checks see them.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The uGUI "Main Menu": settings, the vehicle store, the level screen, the shop and the daily reward.
public class MenuTests
{
    static StoreManager Store()
    {
        Game.Menu();
        Game.Click("MenuManager.PlayButton");
        Game.Wait(0.02f);
        return StoreManager.instance;
    }

    [Fact]
    public void MenuKeepsSettingsTurnsPointsIntoGoldAndSwapsItsPanels()
    {
        Game.Start();
        // These are set during the splash and read when the menu opens. All 40 points become gold,
        // 100 + 40 = 140, and the defaults 0.6, 0.8 and control type 0 are saved.
        PlayerPrefs.SetInt("GOLD", 100);
        PlayerPrefs.SetInt("POINTS", 40);
        Game.Wait(3.1f);
        MenuManager menu = MenuManager.instance;
        Assert.Equal((140, 0), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("POINTS")));
        Assert.Equal("140", menu.goldCounterText.text);
        Assert.Equal((0.6f, 0.8f, 0), (PlayerPrefs.GetFloat("musicValue"), PlayerPrefs.GetFloat("soundValue"), PlayerPrefs.GetInt("ControlType")));

        // Volumes are saved only when their handlers run, and the music source follows.
        menu.musicSlider.value = 0.3f;
        menu.soundSlider.value = 0.4f;
        Game.Click("MenuManager.SetMusicVolume");
        Game.Click("MenuManager.SetSoundVolume");
        Assert.Equal((0.3f, 0.4f, 0.3f), (PlayerPrefs.GetFloat("musicValue"), PlayerPrefs.GetFloat("soundValue"), menu.musicAS.volume));
        // Steering sets control type 1, and the second child of each button shows as the mark.
        Game.Click("MenuManager.SteerSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
        Assert.True(menu.steerButton.transform.GetChild(1).gameObject.activeInHierarchy);
        Assert.False(menu.touchButton.transform.GetChild(1).gameObject.activeInHierarchy);

        Game.Click("MenuManager.SettingButton");
        Assert.True(menu.settingPanel.activeInHierarchy && !menu.menuPanel.activeInHierarchy);
        Game.Click("MenuManager.CloseSettingButton");
        Game.Click("MenuManager.LeaderBoardButton");
        Assert.True(menu.leaderBoardPanl.activeInHierarchy && !menu.menuPanel.activeInHierarchy);
        Game.Click("MenuManager.QuitPanelButton");
        Game.Click("MenuManager.QuitGameNoButton");
        Assert.True(!menu.quitPanel.activeInHierarchy && menu.menuPanel.activeInHierarchy);
        Game.Click("MenuManager.RateUSButton");
        Assert.StartsWith("open URL: https://play.google.com/store/apps/details", Host.log[^1]);
        Game.Click("MenuManager.PrivacyPolicyLink");
        Assert.Equal("open URL: https://privacy.example/privacypolicy/", Host.log[^1]);

        // Play hides the menu canvas behind the store canvas.
        Game.Click("MenuManager.PlayButton");
        Assert.True(menu.storeCanvas.activeInHierarchy && !menu.menuCanvas.activeInHierarchy);
        Game.Click("MenuManager.QuitGameYesButton");
        Assert.True(Host.quit);
    }

    [Fact]
    public void StoreWrapsThroughVehiclesAndBuysOnlyWithEnoughGold()
    {
        StoreManager store = Store();
        // From the first vehicle, Previous wraps to the last one, unowned at 2500, and buying it
        // with no gold changes nothing.
        Game.Click("StoreManager.PreviousButtonClick");
        Assert.Equal("MILITARY LONG TRUCK", store.vehicleNameText.text);
        Assert.Equal("2500", store.vehiclePriceText.text);
        Assert.True(store.buyButton.activeInHierarchy && !store.playButton.activeInHierarchy);
        Game.Click("StoreManager.BuyVehicles");
        Assert.Equal(0, PlayerPrefs.GetInt("TRUCK3"));

        // Next wraps back to the jeep, which is owned and playable. With 700 gold the next truck
        // costs 600, leaving 100, and buying also selects it.
        Game.Click("StoreManager.NextButtonClick");
        Assert.Equal("MILITARY JEEP", store.vehicleNameText.text);
        Assert.True(store.playButton.activeInHierarchy);
        PlayerPrefs.SetInt("GOLD", 700);
        Game.Click("StoreManager.NextButtonClick");
        Game.Click("StoreManager.BuyVehicles");
        Assert.Equal((100, 1, 1), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("TRUCK1"), PlayerPrefs.GetInt("selectedVehicle")));
        Assert.Equal("100", store.goldCounterText.text);
        Assert.True(store.playButton.activeInHierarchy && !store.buyButton.activeInHierarchy);
    }

    [Fact]
    public void TruckBoughtAndShownInTheStoreIsTheOneDriven()
    {
        Game.Start();
        // 600 gold is exactly the price of TRUCK1, and the bought truck is the one the level
        // enables.
        PlayerPrefs.SetInt("GOLD", 600);
        Game.Wait(3.1f);
        Game.Click("MenuManager.PlayButton");
        Game.Wait(0.02f);
        Game.Click("StoreManager.NextButtonClick");
        Game.Click("StoreManager.BuyVehicles");
        Game.Click("StoreManager.PlayGame");
        Game.Wait(1.5f);
        Assert.Equal("Level 1", Game.Scene);
        Assert.Same(General.instance.truck_1, General.instance.selectedCar);
        Assert.True(General.instance.truck_1.activeInHierarchy && !General.instance.jeep.activeInHierarchy);
    }

    [Fact]
    public void StoreGateNeedsABigEnoughVehicleForTheLevel()
    {
        // Each pair gives a level and the smallest vehicle index allowed for it. The loop stops
        // one vehicle short, where PlayGame stays in the menu with a notice, then steps to the
        // smallest, which starts the level. Level 2 allows the first vehicle.
        foreach ((int level, int smallest) in new[] { (2, 0), (4, 1), (6, 2), (10, 3) })
        {
            Game.Start();
            PlayerPrefs.SetInt("LEVEL" + level, 1);
            Game.Wait(3.1f);
            Game.Click("MenuManager.PlayButton");
            Game.Wait(0.02f);
            // LevelSelect takes the level number as text, and the LEVELn key set above unlocks it.
            Game.Click("LevelScreen.LevelSelect", level.ToString());
            for (int i = 1; i < smallest; i++)
                Game.Click("StoreManager.NextButtonClick");
            if (smallest > 0)
            {
                Game.Click("StoreManager.PlayGame");
                Game.Wait(1.5f);
                Assert.Equal("Main Menu", Game.Scene);
                Assert.True(StoreManager.instance.notificationPanel.activeInHierarchy);
                Game.Click("StoreManager.NextButtonClick");
            }
            Game.Click("StoreManager.PlayGame");
            Game.Wait(1.5f);
            Assert.Equal("Level " + level, Game.Scene);
        }
    }

    [Fact]
    public void LevelCompletedByGeneralShowsTheNextUnlockedOnTheLevelScreen()
    {
        Game.Level(1);
        Game.Stop(Game.Find<DropStationScript>());
        Game.Wait(2.1f);
        Host.Load("Main Menu");
        Game.Wait(0.02f);
        Game.Click("MenuManager.PlayButton");
        LevelScreen levels = Game.Find<LevelScreen>();
        Assert.Equal(new[] { Color.green, Color.green, Color.red }, levels.glowImages[..3].Select(i => i.color));

        // Selecting an unlocked level shows Play and saves it as current. A locked one hides Play
        // and keeps the saved level at 2.
        Game.Click("LevelScreen.LevelSelect", "2");
        Assert.True(levels.PlayButton.activeInHierarchy);
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("current_levelNumber"), StoreManager.instance.current_levelNumber));
        Assert.Equal("2", levels.levelNumberText.text);
        Game.Click("LevelScreen.LevelSelect", "3");
        Assert.False(levels.PlayButton.activeInHierarchy);
        Assert.Equal(2, PlayerPrefs.GetInt("current_levelNumber"));
    }

    [Fact]
    public void PointsTurnIntoGoldFiveForOneWithinTheBalanceOnly()
    {
        StoreManager store = Store();
        PlayerPrefs.SetInt("POINTS", 23);
        // Empty, non-numeric, below 5 and above the 23-point balance are all refused without
        // changing anything.
        foreach (string input in new[] { "", "abc", "4", "24" })
        {
            store.inputPoints.text = input;
            Game.Click("StoreManager.ConvertPointsToCurrency");
            Assert.Equal((0, 23), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("POINTS")));
        }
        // 23 points buy 23 / 5 = 4 gold, and the remainder of 3 stays as points.
        store.inputPoints.text = "23";
        Game.Click("StoreManager.ConvertPointsToCurrency");
        Assert.Equal((4, 3), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("POINTS")));
        Assert.Equal("4", store.goldConversionText.text);
    }

    [Fact]
    public void ShopBuysNothingUnpaidRewardsBundlesAndBackClosesTheTopLayer()
    {
        StoreManager store = Store();
        // Without payment each purchase only logs a billing call and grants nothing.
        Game.Click("StoreManager.ShopPanelStatus", "true");
        for (int item = 1; item <= 4; item++)
            Game.Click("StoreManager.PurchaseBundles", item.ToString());
        Assert.Equal(4, Game.Shown("billing: "));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("ADSUNLOCK")));
        Assert.True(store.bundle1_Btn.interactable && store.removeAdButton.activeInHierarchy);

        // A reward bundle grants without billing: bundle 2 gives 500 gold.
        Game.Click("StoreManager.RewardBundles", "2");
        Assert.Equal("500", store.goldCounterText.text);
        Game.Click("StoreManager.PurchaseBundles", "5");
        Assert.Equal(0, PlayerPrefs.GetInt("ADSUNLOCK"));
        // Back closes the shop first, returning to the level panel, and then closes the store
        // itself.
        Game.Click("StoreManager.StoreToMenu");
        Assert.True(!store.shopPanel.activeInHierarchy && store.levelPanel.activeInHierarchy);
        Game.Click("StoreManager.StoreToMenu");
        Assert.True(store.menuCanvas.activeInHierarchy && !store.gameObject.activeInHierarchy);
    }

    [Fact]
    public void PaidBundlesSetTheirFlagAddTheirGoldAndDisableTheirButton()
    {
        StoreManager store = Store();
        // With payment granted, bundle 1 adds 100 gold. Bundles 2 and 3 add 1500 more and set
        // GOLDPACKAGE3 and GOLDPACKAGE4, and their buttons are disabled.
        Billing.paid = true;
        Game.Click("StoreManager.PurchaseBundles", "1");
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("GOLDPACKAGE1")));
        Game.Click("StoreManager.PurchaseBundles", "2");
        Game.Click("StoreManager.PurchaseBundles", "3");
        Assert.Equal((1600, 1, 1), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("GOLDPACKAGE3"), PlayerPrefs.GetInt("GOLDPACKAGE4")));
        Assert.False(store.bundle1_Btn.interactable || store.bundle2_Btn.interactable || store.bundle3_Btn.interactable);
        // Bundle 4 is the ad removal: it sets ADSUNLOCK and hides its button.
        Game.Click("StoreManager.PurchaseBundles", "4");
        Assert.Equal(1, PlayerPrefs.GetInt("ADSUNLOCK"));
        Assert.False(store.removeAdButton.activeInHierarchy);
    }

    [Fact]
    public void DailyRewardGivesFirstGoldThenThatDaysBonus()
    {
        Game.Menu();
        DailyReward daily = Game.Find<DailyReward>();
        // The first-time reward gives 50 gold and marks FIRST.
        Game.Click("DailyReward.ClaimFirstTimeReward");
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("FIRST")));
        // A play date one day old, written in the current culture's format, opens the panel on the
        // next frame with day 3 enabled. Claiming it adds 30 and moves on to day 4.
        PlayerPrefs.SetInt("BONUSDAY", 3);
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
        Game.Wait(0.02f);
        Assert.True(daily.claimRewardPanel.activeInHierarchy && daily.day3.interactable);
        Game.Click("DailyReward.DailyBonus3");
        Assert.Equal((80, 4), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("BONUSDAY")));
        Assert.Equal("80", MenuManager.instance.goldCounterText.text);
        Assert.False(daily.claimRewardPanel.activeInHierarchy);
    }

    [Fact]
    public void DailyCheckWaitsADayThenOffersTheBonusDayAndAfterLongerDayOne()
    {
        // The menu starts under a culture with other date and AM/PM patterns, then returns to
        // invariant. The next checks must neither show the panel nor log an exception.
        CultureInfo.CurrentCulture = Game.OtherRegion();
        Game.Menu();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        DailyReward daily = Game.Find<DailyReward>();
        PlayerPrefs.SetInt("BONUSDAY", 4);
        Game.Wait(0.1f);
        Assert.False(daily.claimRewardPanel.activeInHierarchy);
        Assert.Equal(0, Game.Shown("exception"));

        // One day later the saved bonus day 4 is offered, and day 1 is not.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
        Game.Wait(0.02f);
        Assert.True(daily.claimRewardPanel.activeInHierarchy && daily.day4.interactable && !daily.day1.interactable);

        // After three days the streak restarts at day 1 and the play date is rewritten to today.
        daily.day4.interactable = false;
        daily.RewardPanelStatus(false);
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-3)));
        Game.Wait(0.02f);
        Assert.True(daily.claimRewardPanel.activeInHierarchy && daily.day1.interactable && !daily.day4.interactable);
        Assert.Equal(0, (DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"))).Days);

        // After day 7 the next day wraps to day 1.
        daily.day1.interactable = false;
        PlayerPrefs.SetInt("BONUSDAY", 7);
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
        Game.Wait(0.02f);
        Assert.True(daily.day1.interactable);
    }
}
