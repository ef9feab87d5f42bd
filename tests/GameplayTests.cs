/*
 * Exercises the gameplay scene through its shared handler instance. Each test opens a fresh scene
 * with Play.Open, then drives it with handler calls, button clicks and timed engine runs. It then
 * checks vehicles, camera components, shown objects, PlayerPrefs keys and printed output.
 * AssertCurrent bundles the checks that together define the current task. Static handler flags and
 * PlayerPrefs carry over between steps, so tests depend on Play.Open resetting prefs and on
 * parallel runs being disabled.
 */
using System.Linq;
using EZCameraShake;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Expression-bodied, so the instance is fetched again on every use, after whatever scene the
    /// test last loaded.
    /// </summary>
    static GameplayScreensHandler Handler => GameplayScreensHandler.Instance;

    /// <summary>
    /// First throws when no vehicle has that name, so a renamed vehicle fails the test here instead
    /// of being skipped.
    /// </summary>
    static GameObject Vehicle(string name) => Handler.Vehicles.First(v => v.name == name);

    /// <summary>
    /// Reads the flag through the car controller component, so the named vehicle must carry one.
    /// </summary>
    static bool Controlled(string name) => Vehicle(name).GetComponent<RCC_CarControllerV3>().canControl;

    static void AssertCurrent(string vehicle, string button, string objective)
    {
        // Assert.Same demands the very object, not an equal one, so the camera must hold the
        // handler's own vehicle instance.
        Assert.Same(Vehicle(vehicle), Handler.MainCamera.GetComponent<RCC_Camera>().playerCar);
        Assert.Same(Vehicle(vehicle).transform, Handler.MainCamera.GetComponent<DragMouseOrbit>().target);
        // The null-conditional leaves vehicles without a controller out instead of throwing;
        // exactly one vehicle, the named one, may be controllable.
        Assert.Equal(new[] { vehicle }, Handler.Vehicles.Where(v => v.GetComponent<RCC_CarControllerV3>()?.canControl == true).Select(v => v.name));
        // Of the four control buttons exactly the given one must be shown, so the filtered
        // sequence has a single element when the UI is right.
        Assert.Equal(new[] { button }, new[] { "Excavation", "TruckBack", "LevelerRipping", "RockBreaking" }.Where(Play.Shown));
        Assert.Equal(objective, Handler.TaskText.text);
    }

    [Fact]
    public void GameplayStartsTheSelectedLevelsFirstTask()
    {
        Play.Open("MainMenu");
        // The test starts from the main menu so these prefs are set by hand before gameplay loads:
        // level 1 selected and a nonzero MarkerSet, which the scene must reset to 0 while setting
        // Tasks to 1.
        PlayerPrefs.SetInt("SelectedLevel", 1);
        PlayerPrefs.SetInt("MarkerSet", 4);
        Engine.Load("Gameplay");
        Engine.Run(0);
        // Only the selected level's object is active: with two levels and level 1 chosen, the
        // flags read false, true.
        Assert.Equal(new[] { false, true }, Handler.Levels.Select(level => level.LevelObj.activeSelf));
        Assert.False(Play.Shown("PauseScreen") || Play.Shown("GameCompleteScreen") || Play.Shown("GameFailScreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("MarkerSet"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tasks"));
        // Level 1 begins with the leveler, showing its objective 0 and the RockArrow marker.
        AssertCurrent("LevelerRipper", "LevelerRipping", Handler.Levels[1].ObjectiveText[0]);
        Assert.True(Play.Shown("RockArrow"));
    }

    [Fact]
    public void TaskFlowMovesToTheNextVehicleThenCompletes()
    {
        Play.Open("Gameplay");
        // Each VehicleActivatorAndTask call advances one task; the first moves level 0 on to the
        // truck with objective 1.
        Handler.VehicleActivatorAndTask();
        AssertCurrent("Truck", "TruckBack", Handler.Levels[0].ObjectiveText[1]);
        Handler.VehicleActivatorAndTask();
        // The second call ends the level's tasks. The card screen is still hidden after 1.9 of run
        // time and shown 0.2 later, which pins its delay between 1.9 and 2.1.
        Engine.Run(1.9f);
        Assert.False(Handler.RandomCardScreen.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Handler.RandomCardScreen.activeSelf);
    }

    [Fact]
    public void AfterTheCharactersTaskTheCarCameraFollowsTheNextVehicle()
    {
        Play.Open("Gameplay");
        // Replaces level 0's task list so that its first entry is "RCF". Tasks is reset to 0 so
        // that the handler starts from that entry.
        Handler.Levels[0].TaskVehicles = new[] { "RCF", "Truck" };
        PlayerPrefs.SetInt("Tasks", 0);
        Handler.VehicleActivatorAndTask();
        // During that first task the camera uses SmoothFollow. The next call must switch it off
        // and hand the camera to the car camera.
        Assert.True(Handler.MainCamera.GetComponent<SmoothFollow>().enabled);
        Handler.VehicleActivatorAndTask();
        AssertCurrent("Truck", "TruckBack", Handler.Levels[0].ObjectiveText[1]);
        Assert.True(Handler.MainCamera.GetComponent<RCC_Camera>().enabled);
        Assert.False(Handler.MainCamera.GetComponent<SmoothFollow>().enabled);
    }

    [Theory]
    [InlineData(0, 0, "Excavation", "ExcavatorControl1", true)]
    [InlineData(0, 1, "TruckBack", "TruckControl", true)]
    [InlineData(1, 0, "LevelerRipping", "LevelRipControl", false)]
    [InlineData(1, 1, "RockBreaking", "RockBreakerDrill", true)]
    public void ControlButtonSwitchesPanelAndMoveCarSwitchesBack(int level, int task, string button, string panel, bool frozen)
    {
        Play.Open("Gameplay", level);
        // The second task of each level is reached with one handler call.
        if (task == 1)
        {
            Handler.VehicleActivatorAndTask();
        }
        // Captured before the click, because the car camera is disabled afterwards and the later
        // checks must read the same vehicle.
        var vehicle = Handler.MainCamera.GetComponent<RCC_Camera>().playerCar;
        Engine.Click(button);
        Assert.True(Play.Shown(panel) && Play.Shown("MoveCar"));
        Assert.False(Play.Shown(button) || Play.Shown("MoveCarControl"));
        Assert.Equal(frozen, vehicle.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Handler.MainCamera.GetComponent<DragMouseOrbit>().enabled);
        Assert.False(Handler.MainCamera.GetComponent<RCC_Camera>().enabled);
        // MoveCar must undo every part of the switch: hide the panel, show the button again,
        // unfreeze the vehicle and give the camera back to the car camera.
        Engine.Click("MoveCar");
        Assert.False(Play.Shown(panel) || Play.Shown("MoveCar"));
        Assert.True(Play.Shown(button) && Play.Shown("MoveCarControl"));
        Assert.False(vehicle.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Handler.MainCamera.GetComponent<DragMouseOrbit>().enabled);
        Assert.True(Handler.MainCamera.GetComponent<RCC_Camera>().enabled);
    }

    [Fact]
    public void DrillTurnsTheCrusherOnAndOff()
    {
        Play.Open("Gameplay", 1);
        // Level 1's second task is the rock breaker; CrusherRotate is a static flag, read on the
        // class.
        Handler.VehicleActivatorAndTask();
        Engine.Click("RockBreaking");
        Engine.Click("DrillOn");
        Assert.True(GameplayScreensHandler.CrusherRotate);
        Engine.Click("DrillOff");
        Assert.False(GameplayScreensHandler.CrusherRotate);
    }

    [Fact]
    public void PauseAndResume()
    {
        Play.Open("Gameplay");
        Engine.Click("Pause");
        // Pause slows time to 0.01 rather than stopping it, and shows one interstitial, counted
        // from printed lines.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(Play.Shown("PauseScreen"));
        Assert.Equal(1, Play.Ads);
        Engine.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("PauseScreen"));
    }

    [Fact]
    public void LevelCompleteShowsTheCardThenTheCompleteScreenOnce()
    {
        Play.Open("Gameplay");
        // Completion shows the card screen first; the complete screen appears only after TakeCard.
        GameplayScreensHandler.LevelDidCompleted();
        Assert.True(Play.Shown("RandomCardScreen"));
        Assert.False(Play.Shown("GameCompleteScreen"));
        Engine.Click("TakeCard");
        Assert.False(Play.Shown("RandomCardScreen"));
        Assert.True(Play.Shown("GameCompleteScreen"));
        // A second call must neither show another ad nor unlock again: Ads stays at 1 and the
        // count rises from 1 to 2 only once.
        GameplayScreensHandler.ShowLevelCompleteScreen();
        Assert.Equal(1, Play.Ads);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }

    [Theory]
    [InlineData(0, 1, 2)]
    [InlineData(0, 2, 2)]
    [InlineData(1, 2, 2)]
    public void CompleteUnlocksOnlyFromTheHighestUnlockedLevelAndNeverPastTheLast(int level, int unlocked, int unlockedAfter)
    {
        Play.Open("Gameplay", level);
        // Set after Open, which writes 1, so the completion sees the row's value.
        PlayerPrefs.SetInt("UnlockedLevelsCount", unlocked);
        GameplayScreensHandler.ShowLevelCompleteScreen();
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("UnlockedLevelsCount"));
    }

    [Fact]
    public void LevelFailShowsTheFailScreenOnce()
    {
        Play.Open("Gameplay");
        // Both the instance and the static fail path are called, yet only one ad is counted, so a
        // repeated failure report must not show the screen twice.
        Handler.LevelDidFailedNonStatic();
        GameplayScreensHandler.LevelDidFailed();
        Assert.True(Play.Shown("GameFailScreen"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(1, Play.Ads);
    }

    [Fact]
    public void RestartReloadsAndHomeOpensLevelSelectionWithAnAd()
    {
        Play.Open("Gameplay");
        Engine.Click("Pause");
        Engine.Click("PauseRestart");
        Engine.Run(0.1f);
        // Restart passes through the loading scene back to gameplay, and time is back at 1
        // afterwards.
        Assert.Equal(new[] { "Scene Gameplay", "Scene MASHInGameLoadingAnimated", "Scene Gameplay" }, Play.ScenesOpened);
        Assert.Equal(1, Time.timeScale);
        GameplayScreensHandler.LevelDidFailed();
        Engine.Click("FailHome");
        Engine.Run(0.1f);
        Assert.Equal("LevelSelection", Engine.SceneName);
        // Output is not cleared between these steps, so ads accumulate: pause and the fail screen
        // give one each, and the restart-and-home path adds exactly one more.
        Assert.Equal(3, Play.Ads);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 1)]
    public void NextMovesOnAndStaysOnTheLastLevel(int level, int next)
    {
        Play.Open("Gameplay", level);
        GameplayScreensHandler.ShowLevelCompleteScreen();
        Engine.Click("Next");
        Engine.Run(0.1f);
        Assert.Equal(next, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal("Scene Gameplay", Play.ScenesOpened.Last());
        Assert.True(Handler.Levels[next].LevelObj.activeSelf);
    }

    [Fact]
    public void BlastShakesTheCameraOnTheSiteAndStartsTheNextTask()
    {
        Play.Open("Gameplay");
        Engine.Click("Explode");
        // Exactly one shake must start, and its parameters are matched on the printed line.
        Assert.Equal(1, Play.Count("Camera shake: magnitude 2, roughness 10, fade in 0, fade out 5"));
        Assert.True(Handler.MainCamera.GetComponent<CameraShaker>().enabled);
        Assert.False(Handler.MainCamera.GetComponent<SmoothFollow>().enabled);
        // The camera is reparented under MainCamFollow, which must sit at the explosive site's
        // position and rotation.
        var follow = GameObject.Find("MainCamFollow").transform;
        Assert.Same(follow, Handler.MainCamera.transform.parent);
        Assert.Equal(Handler.ExplosiveSite.transform.position, follow.position);
        Assert.Equal(Handler.ExplosiveSite.transform.rotation, follow.rotation);
        Assert.True(Play.Shown("ExplosionSmoke") && Play.Shown("ExplosionFire"));
        Assert.False(Play.Shown("BigRocks") || Play.Shown("Explode"));
        // The excavator keeps control through 2.9 of run time and the truck has it by 3.1, so the
        // next task starts about three seconds after the blast.
        Engine.Run(2.9f);
        Assert.True(Controlled("Excavator"));
        Engine.Run(0.2f);
        Assert.True(Controlled("Truck"));
    }

    [Fact]
    public void TaskBannerMovesForThreeSeconds()
    {
        Play.Open("Gameplay");
        // Runs past 4 first, so any banner movement from scene start has ended before
        // EnableTextAnim is tested.
        Engine.Run(4.1f);
        var banner = Handler.TaskImage.GetComponent<Animator>();
        Assert.False(banner.GetBool("Movement"));
        Handler.EnableTextAnim();
        // Movement is still on at 2.9 and off by 3.1, a window of about three seconds.
        Engine.Run(2.9f);
        Assert.True(banner.GetBool("Movement"));
        Engine.Run(0.2f);
        Assert.False(banner.GetBool("Movement"));
    }

    [Fact]
    public void DroppingAMarkerOnEveryPointStartsTheNextTask()
    {
        Play.Open("Gameplay");
        // Both flags are static and Play.Open does not touch them, so they are cleared here before
        // the clicks are checked.
        GameplayScreensHandler.Pick = GameplayScreensHandler.Drop = false;
        Engine.Click("Pick");
        Assert.True(GameplayScreensHandler.Pick);
        Engine.Click("Drop");
        Assert.True(GameplayScreensHandler.Drop);
        Engine.Run(1.6f);
        // The second Drop, 1.6 after the first, completes the points. Control then passes from the
        // excavator to the truck between 1.4 and 1.6 later.
        Engine.Click("Drop");
        Engine.Run(1.4f);
        Assert.True(Controlled("Excavator"));
        Engine.Run(0.2f);
        Assert.True(Controlled("Truck"));
    }
}
