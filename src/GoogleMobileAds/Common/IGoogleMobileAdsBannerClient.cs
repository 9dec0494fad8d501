using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface defining all possible messages the Google Mobile Ads SDK can receive from a
    // an application.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad on the banner view.
        void LoadAd(AdRequest request);

        // Shows a banner view.
        void ShowBannerView();

        // Hides a banner view.
        void HideBannerView();

        // Removes a banner view.
        void DestroyBannerView();
    }
}
