// Stand-in for the mobile ads SDK's platform clients: a load reports OnAdLoaded at once,
// nothing is ever shown, destroying the banner only marks it destroyed.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary> What both clients share: their events, and a load that reports loaded at once </summary>
    public class AdClientStandIn
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public bool Loaded;

        public void LoadAd(AdRequest request)
        {
            Loaded = true;
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }
    }

    public class InterstitialClientStandIn : AdClientStandIn, IInterstitialClient
    {
        public void CreateInterstitialAd(string adUnitId)
        {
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
        }
    }

    public class NativeExpressAdClientStandIn : AdClientStandIn, INativeExpressAdClient
    {
        public bool Destroyed;

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y)
        {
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
