/*
 * Every public Show method here goes through one static interstitial, which ShowInterstitial
 * creates and requests on first use, and an ad is shown only when IsLoaded reports true. The other
 * public methods each open a fixed page with Application.OpenURL.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdInitializer
{
    /// <summary>
    /// Placeholder unit id and pages, to be replaced by the published ones.
    /// </summary>
    const string InterstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    /// <summary>
    /// Each page is opened by the button method named after it.
    /// </summary>
    const string MoreAppsURL = "https://example.com/more-apps";
    const string RateUsURL = "https://example.com/rate-us";
    const string PrivacyPolicyURL = "https://example.com/privacy-policy";
    const string FacebookURL = "https://example.com/facebook";
    const string TwitterURL = "https://example.com/twitter";
    const string GPlusURL = "https://example.com/google-plus";

    /// <summary>
    /// Null until the first ShowInterstitial, so RequestInterstitial must not run before then.
    /// </summary>
    static InterstitialAd interstitial;

    static void RequestInterstitial()
    {
        // A fresh request with no targeting set is built for every load.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Created and requested on first use; shown only when loaded, then the next one is requested.
    /// </summary>
    static void ShowInterstitial()
    {
        if (interstitial == null)
        {
            interstitial = new InterstitialAd(InterstitialAdUnitId);
            RequestInterstitial();
        }

        // When no ad is ready, nothing happens and no new request is made; the earlier request
        // stands.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    /// <summary>
    /// The seven public Show methods all do the same thing and differ only in name.
    /// </summary>
    public static void ShowGameStartedAdd()
    {
        ShowInterstitial();
    }

    public static void ShowStartButtonPressAdd()
    {
        ShowInterstitial();
    }

    public static void ShowGamePausedAdd()
    {
        ShowInterstitial();
    }

    public static void ShowGameCompleteScreenAdd()
    {
        ShowInterstitial();
    }

    public static void ShowGameFaillScreenAdd()
    {
        ShowInterstitial();
    }

    public static void ShowBackToMainMenuScreenAdd()
    {
        ShowInterstitial();
    }

    public static void ShowCBMoreApps()
    {
        ShowInterstitial();
    }

    public static void MoreAppsButtonPress()
    {
        Application.OpenURL(MoreAppsURL);
    }

    public static void RateUsButtonPress()
    {
        Application.OpenURL(RateUsURL);
    }

    public static void PrivacyPolicyButtonPress()
    {
        Application.OpenURL(PrivacyPolicyURL);
    }

    public static void FBButtonClick()
    {
        Application.OpenURL(FacebookURL);
    }

    public static void TwitterButtonClick()
    {
        Application.OpenURL(TwitterURL);
    }

    public static void GPlusButtonClick()
    {
        Application.OpenURL(GPlusURL);
    }
}
