using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to communicate common events to an arbitrary receiver.
    internal interface IAdListener
    {
        // Called when an ad is successfully received.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad is clicked.
        void FireAdOpened();

        // Called when the user is about to return to the application after clicking on an ad.
        void FireAdClosing();

        // Called when the user returned to the app after an ad click.
        void FireAdClosed();

        // Called when the ad click caused the user to leave the application.
        void FireAdLeftApplication();
    }
}
