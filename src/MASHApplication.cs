/*
 * Routes scene changes through the "MASHInGameLoadingAnimated" scene, passing the target name in
 * PlayerPrefs.
 */
using UnityEngine;

public class MASHApplication
{
    /// <summary>
    /// Static, so it persists across scene loads for the life of the app process.
    /// </summary>
    public static int MainMenuDisplayCount = 0;

    public static void LoadLevel(string name)
    {
        PlayerPrefs.SetString("MASHSceneToLoadName",name);
        Application.LoadLevel("MASHInGameLoadingAnimated");
    }
}
