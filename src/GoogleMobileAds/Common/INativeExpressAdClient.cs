/*
 * Declares the native express ad client contract: five lifecycle events plus create, load, show,
 * hide and destroy calls on one ad view.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// This overload places the view at a predefined AdPosition.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId,
                                       AdSize adSize,
                                       AdPosition position);

        /// <summary>
        /// This overload places the view at explicit x and y coordinates instead of an AdPosition.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId,
                                       AdSize adSize,
                                       int x,
                                       int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
