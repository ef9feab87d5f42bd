// Stand-in for the Google Mobile Ads plug-in, an ad service that can't be reached here: loading
// an ad marks it loaded and showing or destroying it prints it. An interstitial must be loaded
// again after each show.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("Interstitial ad shown: " + adUnitId);
            }
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Interstitial ad destroyed: " + adUnitId);
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            if (loaded)
            {
                Debug.Log("Banner ad shown: " + adUnitId);
            }
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Banner ad destroyed: " + adUnitId);
        }
    }
}
