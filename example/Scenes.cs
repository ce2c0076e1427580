// The engine's part, first half: the game's scenes, built by the names and build indices the scripts
// use. Each script gets its own object; each of its public object and widget fields that a scene
// does not set gets a child object of that name, under the script's object or the canvas or panel
// that the scripts switch it with (NGUI widgets with the tweens, collider and typewriter the code
// asks for), and each empty public string (an ad id) gets its field's name.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Soldiers per level, indexed by level - 1: level 1 needs 3, level 10 needs 15, which matches
    /// the 15 seats made in Vehicle.
    /// </summary>
    static readonly int[] levelSoldiers = { 3, 3, 5, 5, 8, 8, 12, 12, 15, 15 };

    public static void Register()
    {
        // Clearing first lets Register run again without adding every scene twice.
        Host.scenes.Clear();
        Add("MainMenu", NGUIMenu);
        Add("Loading", Loading);
        for (int n = 1; n <= 10; n++)
        {
            // A for loop shares one variable across all its turns, so without this copy every
            // lambda would see 11 and Level would index past the end of levelSoldiers.
            int level = n;
            Add("Level " + n, () => Level(level));
        }
        Add("Main Menu", Menu);
        Add("Splash", Splash);
    }

    static void Add(string name, Action build)
    {
        Host.scenes.Add(new Host.Scene { name = name, build = build });
    }

    static void Splash()
    {
        Make<Splash>();
        Make<GambitAdsInitialization>();
        // Make has already set the null feedURL to its own name "feedURL" through Wire; it is
        // replaced here with a file URI of WebAdFeed/feed.json beside the program.
        Make<LanteVexADS>().feedURL = new Uri(Path.Combine(AppContext.BaseDirectory, "WebAdFeed", "feed.json")).AbsoluteUri;
        Make<Ads_Manager>();
        Make<EnvironmentLoading>();
    }

    static void Menu()
    {
        // New rather than Make, so the fields assigned by hand below are still null when Wire runs
        // and stay as set.
        MenuManager menu = New<MenuManager>();
        // The store's own object is named storeCanvas and becomes menu.storeCanvas.
        StoreManager store = New<StoreManager>("storeCanvas");
        store.Vehicles = Many<GameObject>(store.gameObject, "vehicle", 4);
        menu.storeCanvas = store.gameObject;
        // Menu and store share one menuCanvas object.
        menu.menuCanvas = store.menuCanvas = Child(menu.gameObject, "menuCanvas");
        menu.truckCamera = Child(menu.gameObject, "truckCamera");
        menu.musicAS = Child(menu.gameObject, "musicAS").AddComponent<AudioSource>();
        // The menu's remaining fields go under menuCanvas, so switching that canvas switches them
        // too.
        Wire(menu, menu.menuCanvas);
        store.priceImage = Child(store.gameObject, "priceImage");
        store.vehiclePriceText = Child(store.priceImage, "vehiclePriceText").AddComponent<Text>();
        Wire(store);
        // Both buttons were made by Wire(menu) just above, so each has an object to hold its icon
        // and chosen children.
        foreach (GameObject button in new[] { menu.touchButton, menu.steerButton })
        {
            Child(button, "icon");
            Child(button, "chosen");
        }
        // Unity's bool test on an Object is false for null or destroyed, so environment stays null
        // without a loaded EnvironmentLoading.
        menu.environment = EnvironmentLoading.instance ? EnvironmentLoading.instance.gameObject : null;
        // These are hidden after Wire, because every child Wire makes starts active.
        Hide(menu.settingPanel, menu.quitPanel, menu.leaderBoardPanl, menu.dailyBonus, store.loadingPanel, store.notificationPanel);

        LevelScreen levels = New<LevelScreen>();
        // levelPanel was made by Wire(store), so the level screen must be parented after that
        // call.
        levels.transform.SetParent(store.levelPanel.transform);
        levels.levelButton = Many<Button>(levels.gameObject, "levelButton", 10);
        levels.glowImages = Many<Image>(levels.gameObject, "glowImage", 10);
        Wire(levels);

        DailyReward daily = Make<DailyReward>();
        Hide(daily.claimRewardPanel);
        foreach (Button day in new[] { daily.day1, daily.day2, daily.day3, daily.day4, daily.day5, daily.day6 })
            day.interactable = false;

        Make<IAPManager>();
        Make<GambitWebAD>().thisAdPlacement = GambitWebAD.placements.MainMenu;
        Make<GambitWebRevolvingAD>();
        Make<AppInstallAD>();
        Make<ContentAD>();
        Make<StartAppBackPlugin>();
    }

    static void NGUIMenu()
    {
        MainMenu menu = New<MainMenu>();
        // Wire leaves number fields alone, so the prices stay as set.
        menu.truck1Price = 100;
        menu.truck2Price = 200;
        menu.truck3Price = 500;
        menu.truck4Price = 750;
        menu.truck5Price = 1000;
        Wire(menu);
        // Widget starts every UIPanel at alpha 0, which OnScreen reads as hidden, so the panel
        // meant to show is raised to 1.
        menu.mainMenuPanel.alpha = 1;
        menu.errorLabel.enabled = false;
        menu.errorLabel.text = "NOT ENOUGH GOLD";
        menu.errorlabelconvert.enabled = false;
        menu.errorlabelconvert.text = "ENTER POINTS YOU HAVE";
        menu.music.value = 0.6f;
        menu.sound.value = 0.8f;
        menu.master.value = 1;
        Hide(menu.levelSelectionAD, menu.vehicleSelectionAD, menu.quitGameAD);
    }

    static void Loading()
    {
        Make<LoadingScreen>();
        Make<GambitWebAD>().thisAdPlacement = GambitWebAD.placements.Loading;
    }

    static void Level(int n)
    {
        General general = New<General>();
        general.jeep = Vehicle("jeep");
        general.truck_1 = Vehicle("truck_1");
        general.truck_2 = Vehicle("truck_2");
        general.truck_3 = Vehicle("truck_3");
        general.truck_4 = Vehicle("truck_4");
        general.truck_5 = Vehicle("truck_5");
        // For example, level 5 reads index 4 and gets 8 soldiers.
        general.levelSoldiers = levelSoldiers[n - 1];
        general.levelTimer = 120;
        Wire(general);
        general.mainPanel.alpha = 1;
        Hide(general.sildersobject);

        // The name and tag CameraPoint let tag lookups and Show's object pattern find it.
        CameraScript view = New<CameraScript>("CameraPoint");
        view.gameObject.tag = "CameraPoint";
        view.mainCamera = new GameObject("mainCamera");
        view.mainCamera.AddComponent<CameraControl>();
        view.mainCamera.AddComponent<Camera>();
        // The view's unset widgets go under sildersobject, which is already inactive, so they
        // start inactive in the hierarchy.
        Wire(view, general.sildersobject);
        view.distanceSlider.value = 10;
        view.heightSlider.value = 5;
        view.visibilitySlider.value = 1000;

        DropStationScript station = New<DropStationScript>("dropStation");
        station.gameObject.AddComponent<MapMarker>();
        // Station and view share one slider object; because the field is set before Wire(station),
        // it is kept.
        station.rotationSlider = view.rotationSlidery;
        station.stationSoldiers = general.levelSoldiers;
        Wire(station);

        BusArrived busStop = New<BusArrived>("busStop");
        busStop.vehicle = new GameObject("bus");
        busStop.vehicle.tag = "Vehicle";
        busStop.vehicle.AddComponent<RCCCarControllerV2>();
        Wire(busStop);
        Hide(busStop.camera2);

        Make<BusCollider>();
        Make<FailedColliderHit>();
        // Make creates openpoint as a child object, and it is then lifted to y = 3.
        Make<HeadQuaterGateOpener>().openpoint.transform.position = new Vector3(0, 3, 0);
        AIWayPoints route = Make<AIWayPoints>();
        for (int i = 0; i < 4; i++)
            route.waypoints.Add(Child(route.gameObject, "waypoint" + i).transform);
        // Waypoint 0 stays at its default position, so the route marks a 10 by 10 square.
        route.waypoints[1].position = new Vector3(10, 0, 0);
        route.waypoints[2].position = new Vector3(10, 0, 10);
        route.waypoints[3].position = new Vector3(0, 0, 10);
        Make<BaseRotationScript>();
        Make<BusRotationScript>();
        Make<GambitWebAD>().thisAdPlacement = GambitWebAD.placements.Gameplay;
        Hide(Make<GambitInter>().adContainer);
    }

    // A playable vehicle: tagged Player, driven by the car controller, seats for 15 soldiers.
    static GameObject Vehicle(string name)
    {
        // Each vehicle starts inactive, and so do its 15 seated soldiers.
        GameObject car = new GameObject(name);
        car.tag = "Player";
        car.AddComponent<BoxCollider>();
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<SoldiersOnboard>().soldiersOnboard = Many<GameObject>(car, "soldier", 15);
        foreach (GameObject soldier in car.GetComponent<SoldiersOnboard>().soldiersOnboard)
            soldier.SetActive(false);
        car.SetActive(false);
        return car;
    }

    static T New<T>(string name = null) where T : Component, new()
    {
        // The object is named after the type unless a name is given, e.g. BaseRotationScript,
        // which Show's object pattern matches.
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    static T Make<T>() where T : Component, new()
    {
        T script = New<T>();
        Wire(script);
        return script;
    }

    // Children go under the script's object, or under the parent given.
    static void Wire(Component script, GameObject parent = null)
    {
        parent = parent ?? script.gameObject;
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Null-only filling keeps whatever was set by hand, so values must be assigned between
            // New and Wire.
            if (field.GetValue(script) != null)
                continue;
            // Only a null string gets its field's name; a string that already holds text, even an
            // empty one, is left as it is.
            if (field.FieldType == typeof(string))
                field.SetValue(script, field.Name);
            else if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Child(parent, field.Name));
            else if (field.FieldType.IsSubclassOf(typeof(Behaviour)))
                field.SetValue(script, Widget(Child(parent, field.Name), field.FieldType));
        }
    }

    static Component Widget(GameObject go, Type type)
    {
        // The type is known only at run time, so the component is added through reflection.
        Component widget = Add(go, type);
        if (widget is UIPanel panel)
        {
            panel.alpha = 0;
            Add(go, typeof(TweenAlpha));
        }
        if (widget is UISprite)
        {
            Add(go, typeof(TweenPosition));
            Add(go, typeof(TweenRotation));
            Add(go, typeof(BoxCollider));
        }
        if (widget is UILabel)
            Add(go, typeof(TypewriterEffect));
        return widget;
    }

    static Component Add(GameObject go, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static T[] Many<T>(GameObject parent, string name, int count) where T : class
    {
        // Names are numbered from 1: (car, "soldier", 15) makes soldier1 to soldier15. For
        // GameObject the objects themselves are returned; otherwise a T component is added to
        // each.
        return Enumerable.Range(1, count).Select(i => Child(parent, name + i)).Select(go =>
            typeof(T) == typeof(GameObject) ? go as T : Add(go, typeof(T)) as T).ToArray();
    }

    static void Hide(params GameObject[] objects)
    {
        // A null entry throws NullReferenceException.
        foreach (GameObject go in objects)
            go.SetActive(false);
    }
}
