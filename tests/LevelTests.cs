/*
 * Each test starts a fresh game and drives the level scripts from outside, using click handlers,
 * tagged trigger events and 0.02 s frame waits, then reads scene objects, Time.timeScale,
 * PlayerPrefs and the host log. Timed events are bracketed between two waits. Static counters are
 * compared against values read earlier in the same game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A level: General, the drop stations, the bus stop and crash, the fail zone, the gate, the AI
// route, the cameras and the rotators.
public class LevelTests
{
    [Fact]
    public void LevelDrivesTheChosenVehicleSeatsSoldiersPausesAndLeaves()
    {
        // Vehicle index 2 brings up truck_2 alone.
        General general = Game.Level(1, 2);
        Assert.True(general.truck_2.activeInHierarchy && !general.jeep.activeInHierarchy);
        // Two increments and one decrement leave one passenger, so only the first seat shows.
        Game.Click("General.PassengersIncrement");
        Game.Click("General.PassengersIncrement");
        Game.Click("General.PassengersDecrement");
        GameObject[] seats = general.truck_2.GetComponent<SoldiersOnboard>().soldiersOnboard;
        Assert.True(seats[0].activeInHierarchy && !seats[1].activeInHierarchy);

        // The frame wait lets the pause apply. Pausing freezes time, swaps panels, scales the
        // steering wheel to 0 and shows an interstitial, and resuming restores the default 150.
        Game.Click("General.PauseGameButton");
        Game.Wait(0.02f);
        Assert.Equal((0f, 1f, 0f, 0f), (Time.timeScale, general.pauseGamePanel.alpha, general.mainPanel.alpha, general.truck_2.GetComponent<RCCCarControllerV2>().steeringWheelGuiScale));
        Assert.Equal("ad shown: admob interstitial admobInterID", Host.log[^1]);
        Assert.True(general.panelsAD.activeInHierarchy && !general.otherGUI.activeInHierarchy);
        Game.Click("General.ResumeGameButton");
        Assert.Equal((1f, 150f), (Time.timeScale, general.truck_2.GetComponent<RCCCarControllerV2>().steeringWheelGuiScale));
        Host.Press(KeyCode.Escape);
        Game.Wait(0.02f);
        Assert.Equal((0f, 1f), (Time.timeScale, general.quitGamePanel.alpha));
        Game.Click("General.QuitGameNo");
        Assert.Equal((1f, 0f), (Time.timeScale, general.quitGamePanel.alpha));

        Game.Click("General.CameraButton");
        Assert.True(general.sildersobject.activeInHierarchy);
        Game.Click("General.CameraButton");
        Assert.False(general.sildersobject.activeInHierarchy);
        // Changing GOLD from outside slides the notification in on the next frame.
        PlayerPrefs.SetInt("GOLD", 100);
        Game.Wait(0.02f);
        Assert.Equal(1, general.notificationPanel.GetComponent<TweenPosition>().tweenFactor);
        Game.Click("General.RemoveNotification");
        Assert.Equal(0, general.notificationPanel.GetComponent<TweenPosition>().tweenFactor);

        // Restart needs two frames, and the reloaded level has a new General.
        Game.Click("General.RestartButton");
        Game.Wait(0.04f);
        Assert.Equal("Level 1", Game.Scene);
        Assert.NotSame(general, General.instance);
        Game.Click("General.NextLevelButton");
        Game.Wait(0.02f);
        Assert.Equal("Level 2", Game.Scene);
        // The main-menu button goes through Loading with 0 as the level to load.
        Game.Click("General.MainMenuButton");
        Game.Wait(0.02f);
        Assert.Equal(("Loading", 0), (Game.Scene, LoadingScreen.leveltoload));
    }

    [Fact]
    public void CompletionSavesPointsWithTheTimeBonusAndUnlocksTheNextLevel()
    {
        foreach (int n in new[] { 1, 5, 9, 10 })
        {
            General general = Game.Level(n);
            Game.Stop(Game.Find<DropStationScript>());
            // Completion lands between 1.9 and 2.1 s after the award: time still runs at the first
            // check and is frozen at the second.
            Game.Wait(1.9f);
            Assert.Equal(1f, Time.timeScale);
            Game.Wait(0.2f);
            Assert.Equal((0f, 1f), (Time.timeScale, general.levelCompletedPanel.alpha));
            // The bonus is only bounded. With one station worth 100 and a bonus of 116, POINTS is
            // 216.
            int bonus = int.Parse(general.timeBonusLabel.text);
            Assert.InRange(bonus, 115, 117);
            Assert.Equal(("100", 100 + bonus), (general.levelpointsLabel.text, PlayerPrefs.GetInt("POINTS")));
            // Only the next level's key is written, e.g. LEVEL6 after level 5, and none after the
            // last level, 10.
            Assert.Equal(n < 10 ? new[] { "LEVEL" + (n + 1) } : new string[0], Host.Prefs.Select(p => p.Key).Where(k => k.StartsWith("LEVEL")));
            Assert.Equal(1, Game.Shown("ad shown: admob interstitial"));
        }
    }

    [Fact]
    public void StopsAtStationsWhoseSoldiersAddUpToTheLevelsCompleteIt()
    {
        General general = Game.Level(3);
        DropStationScript first = Game.Find<DropStationScript>();
        // The stations hold 2 and 3 soldiers. The first stop leaves level 3 running, and the
        // second reaches 5 and ends it with 2 × 100 points plus the bonus.
        first.stationSoldiers = 2;
        DropStationScript second = ((GameObject)Object.Instantiate(first.gameObject, new Vector3(), Quaternion.identity)).GetComponent<DropStationScript>();
        second.stationSoldiers = 3;
        Game.Stop(first);
        Game.Trigger<DropStationScript>("exit", "Player");
        Game.Wait(2.1f);
        Assert.Equal(1f, Time.timeScale);
        Game.Stop(second);
        Game.Wait(2.1f);
        Assert.Equal((0f, 5, 200 + int.Parse(general.timeBonusLabel.text)), (Time.timeScale, General.passengercounters, PlayerPrefs.GetInt("POINTS")));
        Assert.Equal(1, PlayerPrefs.GetInt("LEVEL4"));
    }

    [Fact]
    public void StopAtTheStationFillsTheCircleAwardsOnceAVisitAndTurnsTheCamera()
    {
        Game.Level(1);
        DropStationScript station = Game.Find<DropStationScript>();
        // StationArray.counter is static, so only its increase is checked.
        int counted = StationArray.counter;
        Game.Trigger<DropStationScript>("enter", "Player");
        Assert.Equal(("Stop Here", 0f), (station.informationLabel.text, station.fillingCircle.fillAmount));
        Game.Find<RCCCarControllerV2>().speed = 5;
        Game.Trigger<DropStationScript>("stay", "Player", 10);
        Assert.Equal(0f, station.fillingCircle.fillAmount);
        // At speed 5 nothing fills. At speed 2 the award falls between the 101st and 105th stay.
        Game.Find<RCCCarControllerV2>().speed = 2;
        Game.Trigger<DropStationScript>("stay", "Player", 100);
        Assert.Equal((false, 0), (station.isArrived, General.levelPoints));

        Game.Trigger<DropStationScript>("stay", "Player", 5);
        Assert.Equal((true, 1f, 180f, false), (station.isArrived, station.fillingCircle.fillAmount, station.rotationSlider.value, station.GetComponent<MapMarker>().isActive));
        Assert.Equal((100, 3, counted + 1), (General.levelPoints, General.passengercounters, StationArray.counter));
        Assert.Equal(180f, Game.Find<CameraScript>().transform.eulerAngles.y, 3);

        // Leaving clears the station, and a second full stop adds another 100, so the award is
        // once per visit.
        Game.Trigger<DropStationScript>("exit", "Player");
        Assert.Equal((false, 0f, 0f), (station.informationLabel.enabled, station.fillingCircle.fillAmount, station.rotationSlider.value));
        Game.Stop(station);
        Assert.Equal(200, General.levelPoints);
    }

    [Fact]
    public void BusStopSpawnsMarkersAndTheStoppedBusTurnsCameraTwoOnOnce()
    {
        Game.Level(1);
        BusArrived stop = Game.Find<BusArrived>();
        Game.Wait(1.1f);
        Assert.Equal(5, Host.objects.Count(go => go.name == "stoppoint(Clone)"));

        // Arrival needs the Vehicle tag and low speed: a fast vehicle or a slow Player stay does
        // nothing.
        stop.vehicle.GetComponent<RCCCarControllerV2>().speed = 5;
        Game.Trigger<BusArrived>("stay", "Vehicle");
        Assert.False(stop.isArrived || stop.camera2.activeInHierarchy);
        stop.vehicle.GetComponent<RCCCarControllerV2>().speed = 1;
        Game.Trigger<BusArrived>("stay", "Player");
        Assert.False(stop.isArrived);
        Game.Trigger<BusArrived>("stay", "Vehicle");
        Assert.True(stop.isArrived && stop.camera2.activeInHierarchy);
        // With camera 2 turned off by hand, later stays leave it off, so it is switched on only
        // once.
        stop.camera2.SetActive(false);
        Game.Trigger<BusArrived>("stay", "Vehicle");
        Assert.False(stop.camera2.activeInHierarchy);
    }

    [Fact]
    public void FailZoneBusCrashAndTimerEndTheLevel()
    {
        General general = Game.Level(1);
        // The fail zone ends the level 0.4 to 0.6 s after entry, and one interstitial follows
        // within 0.1 s more.
        Game.Trigger<FailedColliderHit>("enter", "Player");
        Game.Wait(0.4f);
        Assert.False(general.gameover);
        Game.Wait(0.2f);
        Assert.Equal((true, 0f, 1f, 0f), (general.gameover, Time.timeScale, general.gameOverPanel.alpha, general.mainPanel.alpha));
        Game.Wait(0.1f);
        Assert.Equal(1, Game.Shown("ad shown: admob interstitial"));

        general = Game.Level(1);
        Game.Trigger<BusCollider>("enter", "Vehicle");
        Game.Trigger<BusCollider>("enter", "Player");
        Game.Wait(0.9f);
        Assert.False(general.gameover);
        Game.Wait(0.2f);
        Assert.True(BusCollider.gameover && general.gameover && general.gameOverPanel.alpha == 1);

        general = Game.Level(1);
        // A 0.5 s timer runs out between the two waits.
        general.levelTimer = 0.5f;
        Game.Wait(0.4f);
        Assert.False(general.gameover);
        Game.Wait(0.2f);
        Assert.Equal((true, 0f), (general.gameover, Time.timeScale));
    }

    [Fact]
    public void GateOpensForThePlayerAndClosesTenSecondsAfterItIsOpen()
    {
        Game.Level(1);
        Transform gate = Game.Find<HeadQuaterGateOpener>().Gate.transform;
        // A Vehicle entry moves nothing. From the Player's entry the gate is halfway at 1 s, fully
        // up at 3 by 2.1 s, still up at 11.9 s and lowering at 12.2 s, about ten seconds after
        // reaching the top.
        Game.Trigger<HeadQuaterGateOpener>("enter", "Vehicle");
        Game.Wait(1f);
        Assert.Equal(0f, gate.position.y);
        Game.Trigger<HeadQuaterGateOpener>("enter", "Player");
        Game.Wait(1f);
        Assert.Equal(1.5f, gate.position.y, 1);
        Game.Wait(1.1f);
        Assert.Equal(3f, gate.position.y, 4);
        Game.Wait(9.8f);
        Assert.Equal(3f, gate.position.y, 4);
        Game.Wait(0.3f);
        Assert.InRange(gate.position.y, 2.5f, 2.99f);
        // A Player entry while the gate lowers sends it back up at once.
        Game.Trigger<HeadQuaterGateOpener>("enter", "Player");
        Game.Wait(0.5f);
        Assert.Equal(3f, gate.position.y, 4);
        Game.Wait(12f);
        Assert.Equal(0f, gate.position.y, 4);
    }

    [Fact]
    public void RouteReversesOnDemandAndItsGizmosDrawItAsALoop()
    {
        Game.Start();
        Game.Wait(0.2f);
        Host.Load("Level 1");
        AIWayPoints route = Game.Find<AIWayPoints>();
        Transform first = route.waypoints[0];
        // Setting check reverses the order on the next frame, so the first of four waypoints
        // becomes index 3.
        route.check = true;
        Game.Wait(0.02f);
        Assert.Same(first, route.waypoints[3]);
        // The red lines join the four corners of a 10 by 10 square into a closed loop. Distinct
        // keeps each segment once, whatever the number of frames drawn.
        Assert.Equal(4, Gizmos.drawn.Count(g => g.StartsWith("sphere")));
        Assert.Equal(new[]
        {
            "line (0.00, 0.00, 10.00) (10.00, 0.00, 10.00) RGBA(1, 0, 0, 1)",
            "line (0.00, 0.00, 0.00) (0.00, 0.00, 10.00) RGBA(1, 0, 0, 1)",
            "line (10.00, 0.00, 10.00) (10.00, 0.00, 0.00) RGBA(1, 0, 0, 1)",
            "line (10.00, 0.00, 0.00) (0.00, 0.00, 0.00) RGBA(1, 0, 0, 1)",
        }, Gizmos.drawn.Where(g => g.StartsWith("line")).Distinct());
    }

    [Fact]
    public void CameraFollowsThePointAndItsSlidersSetDistanceHeightTurnViewAndDamping()
    {
        Game.Level(1);
        CameraScript view = Game.Find<CameraScript>();
        CameraControl follow = Game.Find<CameraControl>();
        // With the target at (4, 1, 0), distance 8, height 2 and turn 90, the camera settles at (4
        // − 8, 1 + 2, 0) = (-4, 3, 0).
        view.transform.position = new Vector3(4, 1, 0);
        view.distanceSlider.value = 8;
        view.heightSlider.value = 2;
        view.rotationSlidery.value = 90;
        view.visibilitySlider.value = 300;
        Game.Wait(5f);
        Assert.True((follow.transform.position - new Vector3(-4, 3, 0)).magnitude < 0.01f);
        Assert.Equal(90f, follow.transform.eulerAngles.y, 2);
        Assert.Equal((8f, 2f, 300f), (follow.distance, follow.height, follow.GetComponent<Camera>().farClipPlane));
        Assert.Equal((2f, 3f), (follow.heightDamping, follow.rotationDamping));

        // At distance 1 both dampings become 20, and one frame reaches (3, 3, 0).
        view.distanceSlider.value = 1;
        Game.Wait(0.02f);
        Assert.Equal((20f, 20f), (follow.heightDamping, follow.rotationDamping));
        Assert.True((follow.transform.position - new Vector3(3, 3, 0)).magnitude < 0.01f);
    }

    [Fact]
    public void BaseAndBusRotatorsTurnOppositeWays()
    {
        Game.Level(1);
        // 354.5 is -5.5 wrapped into 0 to 360, so it is the same turn the other way.
        Game.Wait(0.2f);
        Assert.Equal(5.5f, Game.Find<BaseRotationScript>().transform.eulerAngles.y, 3);
        Assert.Equal(354.5f, Game.Find<BusRotationScript>().transform.eulerAngles.y, 3);
    }
}
