/*
 * Resets prefs, time scale and the menu display counter, registers scenes and clears captured
 * output before a scene loads. Tests cannot run in parallel because all of this state is global.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens a scene of the example program on a fresh install, as a player's first run would.
/// </summary>
static class Play
{
    public static void Open(string scene, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SelectedLevel", level);
        PlayerPrefs.SetInt("TotalLevels", Scenes.TaskVehicles.Length);
        PlayerPrefs.SetInt("UnlockedLevelsCount", 1);
        Time.timeScale = 1;
        MASHApplication.MainMenuDisplayCount = 0;
        Scenes.Register();
        Engine.Output.Clear();
        Engine.Load(scene);
        Engine.Run(0);
    }

    /// <summary>
    /// StartsWith lets a count match lines that carry extra detail after the given text.
    /// </summary>
    public static int Count(string printed) => Engine.Output.Count(line => line.StartsWith(printed));

    public static int Ads => Count("Interstitial ad shown");

    public static string[] ScenesOpened => Engine.Output.Where(line => line.StartsWith("Scene ")).ToArray();

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden object counts as not shown.
    /// </summary>
    public static bool Shown(string name) => GameObject.Find(name) != null;
}
