// Stand-in for the mobile ads SDK's platform clients: a load reports OnAdLoaded at once,
// nothing is ever shown, destroying only marks the client destroyed.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public class InterstitialClientStandIn : IInterstitialClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public string AdUnitId;
        public bool Loaded;
        public bool Destroyed;

        public void CreateInterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Loaded = true;
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return Loaded;
        }

        public void ShowInterstitial()
        {
        }

        public void DestroyInterstitial()
        {
            Destroyed = true;
        }
    }

    public class NativeExpressAdClientStandIn : INativeExpressAdClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public string AdUnitId;
        public bool Loaded;
        public bool Destroyed;

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Loaded = true;
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void ShowNativeExpressAdView()
        {
        }

        public void HideNativeExpressAdView()
        {
        }

        public void DestroyNativeExpressAdView()
        {
            Destroyed = true;
        }
    }
}
