using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The client for interacting with the Google Mobile Ad SDK.  This client exposes base level
    // functionality to the platform GoogleMobileAdsClient interfaces
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates an interface for sending IPC events to the mobile plugin.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows a banner ad --- must be called on user interface thread
        void ShowBannerView();

        // Hides a banner ad
        void HideBannerView();

        // Destroys a banner ad
        void DestroyBannerView();
    }
}
