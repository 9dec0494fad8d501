using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface defining all possible messages the to the Google Mobile Ads SDK
    // with interstitials.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad.
        void LoadAd(AdRequest request);

        // Returns true if the interstitial is loaded.
        bool IsLoaded();

        // Shows the interstitial on the activity.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
