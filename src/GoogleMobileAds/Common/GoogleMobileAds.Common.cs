/*
 * Declares client contracts for loading custom native template ads and for reading assets from a
 * loaded ad.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using GoogleMobileAds.Api;

    /// <summary>
    /// A load reports its outcome through one of the two events, either a failure or a loaded
    /// custom template ad.
    /// </summary>
    public interface IAdLoaderClient
    {
        void LoadAd(AdRequest request);

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
    }

    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes, looked up by asset key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
