using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does: a new install, the example's scenes, frames of 0.02 s.
static class Game
{
    public static void Start(string scene = "Splash")
    {
        Host.Reset();
        Billing.paid = false;
        GambitAdsInitialization.once = false;
        LanteVexADS.adsAreReady = LanteVexADS.interIsReady = false;
        Scenes.Register();
        Host.Load(scene);
    }

    // Splash, then the "Main Menu" it opens.
    public static void Menu()
    {
        Start();
        Wait(3.1f);
    }

    // The ads started in Splash, then level n with the vehicle chosen in the store.
    public static General Level(int n, int vehicle = 0)
    {
        Start();
        Wait(0.2f);
        MainMenu.selectedVehicle = vehicle;
        Host.Load("Level " + n);
        Wait(0.02f);
        return General.instance;
    }

    public static void Wait(float seconds)
    {
        Program.Wait(seconds);
    }

    public static T Find<T>() where T : Component
    {
        return (T)Program.Find(typeof(T).Name);
    }

    public static void Click(string handler, params string[] args)
    {
        Program.Click(handler, args);
    }

    public static void Trigger<T>(string kind, string tag, int times = 1) where T : Component
    {
        Program.Trigger(Find<T>(), kind, tag, times);
    }

    // Drives into the drop station and stands still until it awards.
    public static void Stop(DropStationScript station)
    {
        Program.Trigger(station, "enter", "Player", 1);
        Program.Trigger(station, "stay", "Player", 101);
    }

    public static int Shown(string prefix)
    {
        return Host.log.Count(line => line.StartsWith(prefix));
    }

    // Another region's dates, such as "2026/12/18 下午 2:27:42", as a device may have had.
    public static CultureInfo OtherRegion()
    {
        CultureInfo region = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        region.DateTimeFormat.ShortDatePattern = "yyyy/M/d";
        region.DateTimeFormat.LongTimePattern = "tt h:mm:ss";
        region.DateTimeFormat.AMDesignator = "上午";
        region.DateTimeFormat.PMDesignator = "下午";
        return region;
    }

    public static string Scene
    {
        get { return Application.loadedLevelName; }
    }
}
