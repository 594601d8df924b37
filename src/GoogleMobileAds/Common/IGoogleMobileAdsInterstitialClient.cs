using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The client for interacting with the Google Mobile Ad SDK. This client exposes base level
    // functionality to the platform GoogleMobileAdsClient interfaces.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad for the given ad unit id, ahead of LoadAd and
        /// ShowInterstitial.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Whether the ad has loaded.
        bool IsLoaded();

        // Shows an intersitial ad.
        void ShowInterstitial();

        // Destroys an interstitial ad.
        void DestroyInterstitial();
    }
}
