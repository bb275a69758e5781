// Stand-in for the ads plugin's ad events: BannerView and InterstitialAd hear their client through
// IAdListener and raise one event for each call.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public abstract class AdListener : IAdListener
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        void IAdListener.FireAdLoaded() { Raise(AdLoaded); }
        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
        }
        void IAdListener.FireAdOpened() { Raise(AdOpened); }
        void IAdListener.FireAdClosing() { Raise(AdClosing); }
        void IAdListener.FireAdClosed() { Raise(AdClosed); }
        void IAdListener.FireAdLeftApplication() { Raise(AdLeftApplication); }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
