using System;

namespace GoogleMobileAds.Common
{
    // This interface is meant to consolidate the platform specific code that listens to the native
    // ad events. This interface upcasts the native events into C# EventArgs for cleaner code.
    internal interface IAdListener
    {
        // This method is invoked when an ad request has been successfully filled and deemed ready to
        // show on screen.
        void FireAdLoaded();

        // This method is invoked when an ad has failed to load. The Error contains the reason why the
        // ad has failed to load.
        void FireAdFailedToLoad(string message);

        // This method is invoked when a banner ad is opened in response to the user clicking on it.
        // This method is called before the ad intent is launched.
        void FireAdOpened();

        // This method is invoked when the ad is about to be closed.
        void FireAdClosing();

        // This method is invoked just before controls returns to the application after the user has
        // clicked on the Ad.
        void FireAdClosed();

        // This method is invoked when the user would be leaving the current application. Normally
        // called just after the ad is clicked.
        void FireAdLeftApplication();
    }

    // This interface is the entrypoint for banner ads. It is implemented by the platform specific
    // Client.
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    /// <summary>
    /// Interstitial client: the ad is created with a unit id, loaded, and then shown only once
    /// IsLoaded reports it ready.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }

} // GoogleMobileAds.Common
