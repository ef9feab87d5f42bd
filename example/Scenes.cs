// The scenes that the scripts open, built as the Unity editor would hold them: objects named as
// the scripts find them, and buttons wired to the scripts' public methods as OnClick lists are.
using System;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds each scene from code: Register stores one builder for each scene name, and Engine.Load
/// runs it after removing every object of the previous scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each Gameplay level: its task vehicles and objectives. A level is finished with the buttons:
    /// the markers for the first task, then the blast.
    /// </summary>
    public static readonly string[][] TaskVehicles = { new[] { "Excavator", "Truck" }, new[] { "LevelerRipper", "RockBreaker" } };
    /// <summary>
    /// One array for each level, matched to TaskVehicles by index; Gameplay reads Objectives[i] for
    /// every index of TaskVehicles, so it needs at least as many entries.
    /// </summary>
    static readonly string[][] Objectives =
    {
        new[] { "Mark the digging area: drop a marker on each point", "Blast the big rocks for the truck" },
        new[] { "Mark the ground to level: drop a marker on each point", "Break the rocks, then blast them" },
    };

    public static void Register()
    {
        Engine.Scene("Splash", () =>
        {
            Object("Splash").AddComponent<MASHStartLoading>();
            Object("StoragePath").AddComponent<PersistanceStoragePath>();
        });
        Engine.Scene("MASHInGameLoadingAnimated", () => Object("Loading").AddComponent<MASHInGameLoading>());
        Engine.Scene("MainMenu", MainMenu);
        Engine.Scene("LevelSelection", LevelSelection);
        Engine.Scene("Gameplay", Gameplay);
        Engine.Scene("AdsTestScene", () =>
        {
            var ads = Object("AdsTest").AddComponent<GoogleAdMobTest>();
            AddButton("RequestBanner", ads.RequestBanner);
            AddButton("ShowBanner", ads.ShowBanner);
            AddButton("RequestInterstitial", ads.RequestInterstitial);
            AddButton("ShowInterstitial", ads.ShowAd);
        });
    }

    static void MainMenu()
    {
        var handler = Object("MainMenuHandler").AddComponent<MainMenuHandler>();
        var buttons = Object("MainMenuButtons").AddComponent<MainMenuButtons>();
        // Made a child of RateUsDialogue, so Engine.Click finds it only while that dialogue is
        // active in the hierarchy.
        AddButton("CloseRateUs", buttons.CloseRateUs, Object("RateUsDialogue"));
        AddButton("Start", buttons.StartButtonPressed);
        AddButton("Store", buttons.StoreButtonPressed);
        AddButton("Products", buttons.ProductsPurchaseButtonPressed);
        // The AdsTest button is the only one in this menu wired to the handler rather than to
        // MainMenuButtons.
        AddButton("AdsTest", handler.LoadAdsTestSceneWithLoadingScreen);
        AddButton("MoreApps", buttons.MoreAppsButtonClick);
        AddButton("RateUs", buttons.RateUsButtonClick);
        AddButton("PrivacyPolicy", buttons.PrivacyPolicyButtonPress);
        AddButton("Facebook", buttons.FBButtonClick);
        AddButton("Twitter", buttons.TwitterButtonClick);
        AddButton("GooglePlus", buttons.GPlusButtonClick);
        AddButton("MoreAppsCB", buttons.MoreAppsCBButtonClick);
        AddButton("GameCompleteAd", buttons.ShowGameCompleteAd);
        // Engine.Prefab takes the dialogue out of the scene list, so it can't be found, clicked or
        // updated until something instantiates a copy.
        Object("MainMenuBackHandler").AddComponent<MainMenuBackHandler>().ExitDialogue = Engine.Prefab(new GameObject("ExitDialogue"));
    }

    static void LevelSelection()
    {
        var handler = Object("LevelSelectionHandler").AddComponent<LevelSelectionHandler>();
        // One button for each level, so the handler's level count comes from TaskVehicles.
        handler.LevelButtons = new LevelSelectionButton[TaskVehicles.Length];
        for (int i = 0; i < TaskVehicles.Length; i++)
        {
            // Each lambda captures its own copy; capturing i would give every button the final
            // value 2. Level1 calls LevelButtonPressed(0), and Level2 calls it with 1.
            var level = i;
            var button = AddButton("Level" + (i + 1), () => handler.LevelButtonPressed(level));
            handler.LevelButtons[i] = button.AddComponent<LevelSelectionButton>();
            // The lock sits under its button, so it is hidden whenever the button is.
            handler.LevelButtons[i].Lock = Object("Lock", button);
        }
    }

    static void Gameplay()
    {
        var h = Object("GameplayScreensHandler").AddComponent<GameplayScreensHandler>();
        h.GiveCardOnLevelComplete = true;
        // Panel buttons are children of their panel, so each one can be clicked only while its
        // panel is active.
        Panel("PauseScreen", ("Resume", h.ResumeButtonPressed), ("PauseRestart", h.RestartButtonPressed), ("PauseHome", h.HomeButtonPressed));
        Panel("GameCompleteScreen", ("Next", h.NextLevelButtonPressed), ("CompleteRestart", h.RestartButtonPressed), ("CompleteHome", h.HomeButtonPressed));
        Panel("GameFailScreen", ("FailRestart", h.RestartButtonPressed), ("FailHome", h.HomeButtonPressed));
        // RandomCardScreen is stored on the handler and then hidden, so TakeCard can't be clicked
        // until it is shown again.
        h.RandomCardScreen = Panel("RandomCardScreen", ("TakeCard", h.GiftDidGivenNonStatic));
        h.RandomCardScreen.SetActive(false);
        AddButton("Pause", h.PauseButtonPressed);

        // Index 0 is RCF, a bare object with no car controller or Rigidbody; the other four carry
        // the names that TaskVehicles uses.
        h.Vehicles = new[] { Object("RCF"), Vehicle("Excavator"), Vehicle("Truck"), Vehicle("LevelerRipper"), Vehicle("RockBreaker") };
        h.Levels = new LevelsDetails[TaskVehicles.Length];
        h.MarkerPointsObj = new GameObject[TaskVehicles.Length];
        for (int i = 0; i < h.Levels.Length; i++)
        {
            // The rock, markers and arrows sit under LevelN, so deactivating that object hides
            // them all.
            var level = Object("Level" + (i + 1));
            var rock = Object("Rock", level);
            Object("RockArrow", rock, false);
            h.MarkerPointsObj[i] = Object("MarkerPoints", level);
            Object("MarkerPoint", h.MarkerPointsObj[i]);
            Object("MarkerPoint", h.MarkerPointsObj[i]);
            h.Levels[i] = new LevelsDetails { LevelObj = level, TaskVehicles = TaskVehicles[i], ObjectiveText = Objectives[i], Rocks = new[] { rock } };
        }
        // Only level 0 gets a ParkingArea; Levels[1].ParkingArea stays null.
        h.Levels[0].ParkingArea = Object("ParkingArea", h.Levels[0].LevelObj);
        Object("ParkingArrow", h.Levels[0].ParkingArea, false);

        h.MainCamera = Object("MainCamera");
        h.MainCamera.AddComponent<RCC_Camera>();
        h.MainCamera.AddComponent<DragMouseOrbit>().enabled = false;
        h.MainCamera.AddComponent<SmoothFollow>().enabled = false;
        // Disabled scripts still get Awake on AddComponent but get no Start or Update, so
        // CameraShaker.Instance still points at this camera.
        h.MainCamera.AddComponent<CameraShaker>().enabled = false;
        Object("MainCamFollow");

        // The control objects start inactive, except MoveCarControl.
        h.CharacterControl = Object("CharacterControl", active: false);
        h.ExcavatorControl1 = Object("ExcavatorControl1", active: false);
        h.ExcavatorControl2 = Object("ExcavatorControl2", active: false);
        h.TruckControl = Object("TruckControl", active: false);
        h.LevelRipControl = Object("LevelRipControl", active: false);
        h.MoveCarControl = Object("MoveCarControl");
        // Each button object is stored on the handler; MoveCar is hidden right after, so it can't
        // be clicked at first.
        h.ExcavationButton = AddButton("Excavation", h.ExcavatorControl);
        h.TruckButton = AddButton("TruckBack", h.DumpTruckControl);
        h.LevelRiprringButton = AddButton("LevelerRipping", h.LevelRipperControl);
        h.RockBreakerButton = AddButton("RockBreaking", h.RockBreakerControl);
        h.MovingVehicleButton = AddButton("MoveCar", h.MoveCarControlActive);
        h.MovingVehicleButton.SetActive(false);
        h.RockBreakerDrill = Panel("RockBreakerDrill", ("DrillOn", h.RockBreakerDrillON), ("DrillOff", h.RockBreakerDrillOFF));
        h.RockBreakerDrill.SetActive(false);

        h.ExplodeButton = AddButton("Explode", h.ExplosionButton);
        h.ExplosiveSite = Object("ExplosiveSite");
        h.ExplosiveSite.transform.position = new Vector3(40, 0, 25);
        // 0.7071 is the sine and cosine of 45 degrees, so this is a turn of 90 degrees about the y
        // axis.
        h.ExplosiveSite.transform.rotation = new Quaternion(0, 0.7071f, 0, 0.7071f);
        h.ExplosionParticles = new[] { Object("ExplosionSmoke", active: false), Object("ExplosionFire", active: false) };
        h.BigRocksParent = Object("BigRocks");
        AddButton("Pick", h.PickMarker);
        AddButton("Drop", h.DropMarker);

        h.TaskImage = Object("TaskBanner");
        h.TaskImage.AddComponent<Animator>();
        h.TaskText = Object("TaskText", h.TaskImage).AddComponent<Text>();
    }

    /// <summary>
    /// Every new object joins the scene list at once; a child is active in the hierarchy only while
    /// its parent is, whatever its own active flag says.
    /// </summary>
    static GameObject Object(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A click runs onClick's listeners in the order they were added; here each button gets one.
    /// </summary>
    static GameObject AddButton(string name, Action onClick, GameObject parent = null)
    {
        var g = Object(name, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>
    /// Each button is named as given and placed under the panel, which itself stays at the top
    /// level.
    /// </summary>
    static GameObject Panel(string name, params (string name, Action onClick)[] buttons)
    {
        var panel = Object(name);
        foreach (var button in buttons)
        {
            AddButton(button.name, button.onClick, panel);
        }
        return panel;
    }

    static GameObject Vehicle(string name)
    {
        var vehicle = Object(name);
        vehicle.AddComponent<RCC_CarControllerV3>();
        vehicle.AddComponent<Rigidbody>();
        return vehicle;
    }
}
