/*
 * These tests open the MainMenu scene straight after the splash ads and drive it through MainMenu
 * handlers, reading panel alphas, tween factors, static selection flags and PlayerPrefs. The last
 * test loads the Loading scene on its own with a preset target.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The NGUI MainMenu (build index 0, where a level's main-menu button leads) and the loading scene.
public class NGUIMenuTests
{
    static MainMenu Menu()
    {
        Game.Start();
        Game.Wait(0.2f);
        Host.Load("MainMenu");
        Game.Wait(0.02f);
        return Game.Find<MainMenu>();
    }

    [Fact]
    public void ShowroomUnlocksAndSelectsAVehicleThenStartsTheLevelThroughLoading()
    {
        MainMenu menu = Menu();
        // With 150 gold the first truck unlocks for 100, leaving 50 and selecting vehicle 1. The
        // second costs more than 50, so only the error shows.
        PlayerPrefs.SetInt("GOLD", 150);
        Game.Click("MainMenu.PlayGameButton");
        Assert.Equal((0f, 1f), (menu.mainMenuPanel.alpha, menu.vehicleSelectionPanel.alpha));
        Game.Click("MainMenu.NextButton");
        Game.Wait(0.02f);
        Assert.Equal("Unlock for 100 Gold.", menu.unlockPrice.text);
        Game.Click("MainMenu.UnlockButton");
        Assert.Equal((50, 1, 1), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("TRUCK1"), MainMenu.selectedVehicle));
        Game.Click("MainMenu.NextButton");
        Game.Wait(0.02f);
        Game.Click("MainMenu.UnlockButton");
        Assert.True(menu.errorLabel.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("TRUCK2"));

        // Unlock on an owned vehicle goes on to level selection instead of charging.
        Game.Click("MainMenu.PreviousButton");
        Game.Wait(0.02f);
        Game.Click("MainMenu.UnlockButton");
        Assert.Equal((1f, "SELECT LEVEL"), (menu.levelSelectionPane.alpha, menu.topBarHeading.text));
        // Level 2 is still locked, so Start stays in the menu until LEVEL2 is set. Then it goes
        // through Loading, which opens Level 2 with truck 1 within 5.1 s.
        Game.Click("MainMenu.SelectLevel2");
        Game.Click("MainMenu.StartLevelButton");
        Game.Wait(0.02f);
        Assert.Equal("MainMenu", Game.Scene);
        PlayerPrefs.SetInt("LEVEL2", 1);
        Game.Click("MainMenu.StartLevelButton");
        Game.Wait(0.02f);
        Assert.Equal("Loading", Game.Scene);
        Game.Wait(5.1f);
        Assert.Equal("Level 2", Game.Scene);
        Assert.Same(General.instance.truck_1, General.instance.selectedCar);
    }

    [Fact]
    public void MenuRewardsConvertsPointsSetsControlsAndGoesBackOrQuits()
    {
        CultureInfo.CurrentCulture = Game.OtherRegion();
        MainMenu menu = Menu();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The first-time reward panel is already in when the menu opens, and claiming slides it
        // out.
        Assert.Equal(1, menu.claimRewardPanel.GetComponent<TweenPosition>().tweenFactor);
        Game.Click("MainMenu.ClaimFirstTimeReward");
        Assert.Equal(50, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(0, menu.claimRewardPanel.GetComponent<TweenPosition>().tweenFactor);

        // Gold is 50 at this point, so converting 20 of 23 points adds 4 and leaves 3. 4 points
        // are too few, and the error hides itself within 2.1 s.
        PlayerPrefs.SetInt("POINTS", 23);
        menu.inputpoints.value = "20";
        Game.Click("MainMenu.ConvertPointsButton");
        Assert.Equal((54, 3), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("POINTS")));
        menu.inputpoints.value = "4";
        Game.Click("MainMenu.ConvertPointsButton");
        Assert.True(menu.errorlabelconvert.enabled);
        Game.Wait(2.1f);
        Assert.False(menu.errorlabelconvert.enabled);
        Assert.Equal("3", menu.pointsconvert.text);

        Game.Click("MainMenu.SettingsButton");
        // Choosing the wheel sets the static control flags and closes settings.
        Game.Click("MainMenu.SelectSteeringControls");
        Assert.True(MainMenu.steeringWheelControl && !MainMenu.useAccelerometerForSteer);
        Assert.Equal(0, menu.settingsPanel.GetComponent<TweenPosition>().tweenFactor);

        // A day-old play date with bonus day 2 highlights day 2 and blocks day 1, and claiming
        // adds 20, from 54 to 74. After day 7, day 1 is next.
        PlayerPrefs.SetInt("BONUSDAY", 2);
        PlayerPrefs.SetInt("TRUCK1", 1);
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
        Game.Wait(0.02f);
        Assert.Equal((1f, 1f), (menu.dailyBonusPanel.GetComponent<TweenPosition>().tweenFactor, menu.day2.GetComponent<TweenRotation>().tweenFactor));
        Assert.False(menu.day1.GetComponent<BoxCollider>().enabled);
        Assert.True(LeaderboardManager.ach1);
        Game.Click("MainMenu.DailyBonus2");
        Assert.Equal((74, 3), (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetInt("BONUSDAY")));
        PlayerPrefs.SetInt("BONUSDAY", 7);
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1)));
        Game.Wait(0.02f);
        Assert.Equal(1f, menu.day1.GetComponent<TweenRotation>().tweenFactor);
        Assert.False(menu.day2.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, Game.Shown("exception"));

        // Back from vehicle selection shows an interstitial, and Escape opens the quit panel with
        // its ad.
        Game.Click("MainMenu.PlayGameButton");
        Game.Click("MainMenu.TopBarBackButton");
        Assert.Equal("ad shown: admob interstitial admobInterID", Host.log[^1]);
        Assert.Equal(1f, menu.mainMenuPanel.alpha);
        Host.Press(KeyCode.Escape);
        Game.Wait(0.02f);
        Assert.True(menu.quitgamePanel.alpha == 1 && menu.quitGameAD.activeInHierarchy);
        Game.Click("MainMenu.QuitGameNoButton");
        Assert.Equal(0f, menu.quitgamePanel.alpha);
        Game.Click("MainMenu.QuitGameYesButton");
        Assert.True(Host.quit);
    }

    [Fact]
    public void LoadingShowsItsAdAfterASecondThenTheChosenLevel()
    {
        Game.Start();
        Game.Wait(0.2f);
        // A leveltoload of 4 opens the scene named Level 3, and the ad shows between 0.9 and 1.1
        // s.
        LoadingScreen.leveltoload = 4;
        Host.Load("Loading");
        Game.Wait(0.9f);
        Assert.Equal(0, Game.Shown("ad shown: admob"));
        Game.Wait(0.2f);
        Assert.Equal(1, Game.Shown("ad shown: admob"));
        Game.Wait(4f);
        Assert.Equal("Level 3", Game.Scene);
    }
}
