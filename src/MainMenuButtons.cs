/*
 * Handles the main menu. Most buttons forward to AdInitializer or leave through MASHApplication's
 * loading scene, and Store and ProductPurchase first record "MainMenu" as their back scene in
 * PlayerPrefs. Start hides the rate-us dialog and then decides from the static visit count whether
 * to show it again.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour
{
    public  GameObject RateusDialogue;


    void Start()
    {
        if (RateusDialogue == null)
        {
            RateusDialogue = GameObject.Find("RateUsDialogue");
        }

        // Hidden first, so the dialog appears only when the visit count below selects it.
        CloseRateUs();
        bool RateUSButtonBool = false;
      
        // The count is read before it is incremented. Visit counts 0 and 2 show nothing, 1 shows
        // the dialog, and after that it appears on 3, 6, 9 and every further multiple of 3.
        if (MASHApplication.MainMenuDisplayCount > 0)
        {
            if (MASHApplication.MainMenuDisplayCount == 1)
            {
                RateUSButtonBool = true;
            }
            else if (MASHApplication.MainMenuDisplayCount % 3 == 0)
            {

                RateUSButtonBool = true;
              
            }


        }

        if (RateUSButtonBool && (RateusDialogue != null))
        {
            RateusDialogue.SetActive(true);
        }

        // Counted even when the dialog is missing, so the schedule stays tied to menu visits.
        MASHApplication.MainMenuDisplayCount++;
        
    }

    

    void Update()
    {

    }

    public void ShowGameCompleteAd()
    {
        AdInitializer.ShowGameCompleteScreenAdd();
    }

    public void StoreButtonPressed()
    {
        // Records "MainMenu" under "StoreBackScene" before leaving for the Store scene.
        PlayerPrefs.SetString("StoreBackScene", "MainMenu");

        MASHApplication.LoadLevel("Store");
    }

    public void ProductsPurchaseButtonPressed()
    {
        PlayerPrefs.SetString("ProductBackScene", "MainMenu");
        MASHApplication.LoadLevel("ProductPurchase");
    }

    public void StartButtonPressed()
    {
		AdInitializer.ShowStartButtonPressAdd();
        MASHApplication.LoadLevel("LevelSelection");
    }

    public void CloseRateUs()
    {
        // Without a dialog this call does nothing, so Start can always call it.
        if (RateusDialogue == null)
        {

            return;
        }

        RateusDialogue.SetActive(false);
    }



    public void MoreAppsButtonClick()
    {

        AdInitializer.MoreAppsButtonPress();

    }
    public void RateUsButtonClick()
    {
        AdInitializer.RateUsButtonPress();

    }

    public void PrivacyPolicyButtonPress()
    {
        AdInitializer.PrivacyPolicyButtonPress();
    }

    public void MoreAppsCBButtonClick()
    {
        AdInitializer.ShowCBMoreApps();

    }

    public void FBButtonClick()
    {
        AdInitializer.FBButtonClick();
    }

    public void TwitterButtonClick()
    {
        AdInitializer.TwitterButtonClick();
    }

    public void GPlusButtonClick()
    {
        AdInitializer.GPlusButtonClick();
    }

}
