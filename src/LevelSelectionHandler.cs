/*
 * Sets up level selection on Start: it stores the button count as TotalLevels, raises
 * UnlockedLevelsCount to at least 1, and unlocks each button whose index is below that count, so a
 * count of 1 unlocks index 0 only; a press stores the index as SelectedLevel and loads Gameplay.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour
{
    [Tooltip("One button a level, in level order")]
    public LevelSelectionButton[] LevelButtons;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("TotalLevels", LevelButtons.Length);

        // On a first run only the first level is unlocked.
        if (PlayerPrefs.GetInt("UnlockedLevelsCount") < 1)
        {
            PlayerPrefs.SetInt("UnlockedLevelsCount", 1);
        }

        for (int i = 0; i < LevelButtons.Length; i++)
        {
            if (i < PlayerPrefs.GetInt("UnlockedLevelsCount"))
            {
                LevelButtons[i].UnlockButton();
            }
            else
            {
                LevelButtons[i].LockButton();
            }
        }
    }

    public void LevelButtonPressed(int level)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
        MASHApplication.LoadLevel("Gameplay");
    }
}
