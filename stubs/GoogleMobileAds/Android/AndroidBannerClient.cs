// Stand-in for the ad service's Android banner: no network and no real ads. A request loads at
// once; showing and hiding print "banner shown" and "banner hidden".
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            EngineHost.Output.WriteLine("banner shown");
        }

        public void HideBannerView()
        {
            EngineHost.Output.WriteLine("banner hidden");
        }

        public void DestroyBannerView()
        {
        }
    }
}
