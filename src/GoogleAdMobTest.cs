/*
 * Creates one interstitial and one smart banner at the top of the screen in Start, using the
 * Google Mobile Ads plugin. Loading and showing are separate steps: RequestBanner and
 * RequestInterstitial have to run before ShowBanner and ShowAd, and all of them need Start to have
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GoogleAdMobTest : MonoBehaviour
{
    InterstitialAd interstitial;
    BannerView bannerView;

    string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    string adUnitIdBanner = "YOUR_BANNER_AD_UNIT_ID";




    void Start()
    {
       
         interstitial = new InterstitialAd(adUnitId);
         bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);

    }

    public void RequestBanner()
    {
        Debug.Log("Requesting Banner");
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public void ShowBanner()
    {
        Debug.Log("Showing Banner");
        bannerView.Show();
    }




    public void ShowAd()
    {

        Debug.Log("Showing Inter");
        // An interstitial that has not finished loading is skipped silently rather than queued.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void RequestInterstitial()
    {
        Debug.Log("Requesting Inter");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    // The native ads outlive the scene unless destroyed with it.
    void OnDestroy()
    {
        interstitial.Destroy();
        bannerView.Destroy();
    }




    // Update is called once per frame
    void Update()
    {

    }
}
