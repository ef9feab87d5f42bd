using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Runs each time the main menu scene starts, including returns to it.
        AdInitializer.ShowGameStartedAdd();
    }

    public void LoadAdsTestSceneWithLoadingScreen()
    {
        MASHApplication.LoadLevel("AdsTestScene");
    }
 
    // Update is called once per frame
    void Update()
    {
    }
}
