// Stand-in for the ad service's Android interstitial: no network and no real ads. It is loaded
// once its request is made (the listener hears it), prints "interstitial shown" when shown, and is
// then no longer loaded.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            EngineHost.Output.WriteLine("interstitial shown");
        }

        public void DestroyInterstitial()
        {
        }
    }
}
