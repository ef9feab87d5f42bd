/*
 * Exercises the splash, main menu, ads test and level selection scenes. Tests load them with
 * Play.Open or Engine.Load, then click buttons, press keys and advance time. They check the active
 * scene, shown objects, PlayerPrefs and printed lines. Scene switches are read from the "Scene "
 * lines, which show each switch passing through the loading scene. The menu display counter
 * carries over between loads within one test and is reset only by Play.Open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashOpensMainMenuAfterItsAnimation()
    {
        Play.Open("Splash");
        // The switch comes between 1.1 and 1.25 of run time.
        Engine.Run(1.1f);
        Assert.Equal("Splash", Engine.SceneName);
        Engine.Run(0.15f);
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void StoragePathIsFilledInStart()
    {
        Play.Open("Splash");
        Assert.Equal(Application.persistentDataPath, GameObject.Find("StoragePath").GetComponent<PersistanceStoragePath>().PPath);
    }

    [Fact]
    public void LoadingScreenOpensTheSceneAsked()
    {
        Play.Open("MainMenu");
        // Any scene name is loaded through the loading scene first.
        MASHApplication.LoadLevel("AdsTestScene");
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Scene MainMenu", "Scene MASHInGameLoadingAnimated", "Scene AdsTestScene" }, Play.ScenesOpened);
    }

    [Fact]
    public void MainMenuShowsAnAdAndRateUsOnTheSecondVisit()
    {
        Play.Open("MainMenu");
        Assert.Equal(1, Play.Ads);
        Assert.False(Play.Shown("RateUsDialogue"));
        // Engine.Load, unlike Play.Open, keeps the display counter, so this second visit shows
        // RateUs.
        Engine.Load("MainMenu");
        Engine.Run(0);
        Assert.True(Play.Shown("RateUsDialogue"));
        Engine.Click("CloseRateUs");
        Assert.False(Play.Shown("RateUsDialogue"));
    }

    [Fact]
    public void RateUsShowsOnCountsOneThreeSixNine()
    {
        Play.Open("Splash");
        // Where runs lazily, so the loads happen only when ToArray enumerates. The lambda ignores
        // count and relies on the loads running in index order: visits 0 to 9, with the dialogue
        // on 1, 3, 6 and 9.
        var shownOn = Enumerable.Range(0, 10).Where(count =>
        {
            Engine.Load("MainMenu");
            Engine.Run(0);
            return Play.Shown("RateUsDialogue");
        });
        Assert.Equal(new[] { 1, 3, 6, 9 }, shownOn.ToArray());
    }

    [Theory]
    [InlineData("Start", "LevelSelection")]
    [InlineData("Store", "Store")]
    [InlineData("Products", "ProductPurchase")]
    [InlineData("AdsTest", "AdsTestScene")]
    public void MenuButtonsOpenTheirSceneThroughTheLoadingScreen(string button, string scene)
    {
        Play.Open("MainMenu");
        Engine.Click(button);
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Scene MainMenu", "Scene MASHInGameLoadingAnimated", "Scene " + scene }, Play.ScenesOpened);
        // Start shows one ad more than the other buttons. Only Store and Products record MainMenu
        // as the scene to return to; GetString returns "" for an unset key.
        Assert.Equal(button == "Start" ? 2 : 1, Play.Ads);
        Assert.Equal(button == "Store" ? "MainMenu" : "", PlayerPrefs.GetString("StoreBackScene"));
        Assert.Equal(button == "Products" ? "MainMenu" : "", PlayerPrefs.GetString("ProductBackScene"));
    }

    [Fact]
    public void LinksOpenTheirPagesAndAdButtonsShowAnAd()
    {
        Play.Open("MainMenu");
        var links = new[] { "MoreApps", "RateUs", "PrivacyPolicy", "Facebook", "Twitter", "GooglePlus" };
        foreach (var link in links)
        {
            Engine.Click(link);
        }
        // Distinct counts different "Opening page" lines, so each link must open a page different
        // from all the others.
        Assert.Equal(links.Length, Engine.Output.Where(line => line.StartsWith("Opening page ")).Distinct().Count());
        Engine.Click("MoreAppsCB");
        Engine.Click("GameCompleteAd");
        // MoreAppsCB and GameCompleteAd add one ad each to the menu's own, making three.
        Assert.Equal(3, Play.Ads);
    }

    [Fact]
    public void EscapeOpensAndClosesTheExitDialogue()
    {
        Play.Open("MainMenu");
        Engine.Press(KeyCode.Escape);
        Engine.Run(0);
        // The dialogue is instantiated, so it is found under its "(Clone)" name.
        Assert.True(Play.Shown("ExitDialogue(Clone)"));
        Time.timeScale = 0.5f;
        Engine.Press(KeyCode.Escape);
        Engine.Run(0);
        Assert.False(Play.Shown("ExitDialogue(Clone)"));
        // Closing must restore timeScale to 1 even though it was changed to 0.5 while open, and a
        // third press must open the dialogue again.
        Assert.Equal(1, Time.timeScale);
        Engine.Press(KeyCode.Escape);
        Engine.Run(0);
        Assert.True(Play.Shown("ExitDialogue(Clone)"));
    }

    [Fact]
    public void AdsTestShowsOnlyRequestedAds()
    {
        Play.Open("AdsTestScene");
        Engine.Click("ShowBanner");
        Engine.Click("ShowInterstitial");
        // Show calls before any request must do nothing.
        Assert.Equal(0, Play.Count("Banner ad shown") + Play.Ads);
        Engine.Click("RequestBanner");
        Engine.Click("ShowBanner");
        Engine.Click("RequestInterstitial");
        Engine.Click("ShowInterstitial");
        // After the requests, one banner and one interstitial show; the second ShowInterstitial
        // shows nothing.
        Engine.Click("ShowInterstitial");
        Assert.Equal(1, Play.Count("Banner ad shown"));
        Assert.Equal(1, Play.Ads);
        // Reloading the scene must destroy each ad once.
        Engine.Load("AdsTestScene");
        Assert.Equal(1, Play.Count("Banner ad destroyed"));
        Assert.Equal(1, Play.Count("Interstitial ad destroyed"));
    }

    /// <summary>
    /// Interactability stands for unlocked state; a missing object makes Find return null and the
    /// GetComponent call throw.
    /// </summary>
    static bool Unlocked(string level) => GameObject.Find(level).GetComponent<Button>().interactable;

    [Fact]
    public void LevelSelectionLocksLevelsPastTheUnlockedOnesAndOpensAnUnlockedLevel()
    {
        Play.Open("Splash");
        // Deleting prefs after Open leaves no TotalLevels or unlock count. The selection scene
        // must then write TotalLevels 2 itself and unlock only level 1.
        PlayerPrefs.DeleteAll();
        Engine.Load("LevelSelection");
        Engine.Run(0);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevels"));
        Assert.True(Unlocked("Level1"));
        Assert.False(Unlocked("Level2"));
        Assert.Single(Engine.ActiveObjects, g => g.name == "Lock");
        // A locked level's click stays in selection; the unlocked one loads gameplay with index 0
        // selected.
        Engine.Click("Level2");
        Engine.Run(0.1f);
        Assert.Equal("LevelSelection", Engine.SceneName);
        Engine.Click("Level1");
        Engine.Run(0.1f);
        Assert.Equal("Gameplay", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void BeatingTheHighestUnlockedLevelUnlocksTheNextButton()
    {
        Play.Open("Gameplay");
        GameplayScreensHandler.ShowLevelCompleteScreen();
        // Completing level 0 on a fresh install raises the unlocked count, and the selection scene
        // reached by CompleteHome shows Level2 enabled with no lock.
        Engine.Click("CompleteHome");
        Engine.Run(0.1f);
        Assert.True(Unlocked("Level2"));
        Assert.DoesNotContain(Engine.ActiveObjects, g => g.name == "Lock");
    }
}
