using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is 0, so it is the default value of this enum.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        /// <summary>
        /// As the only member, CustomTemplate is also the default value.
        /// </summary>
        CustomTemplate
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;




    // This interface is provided by the Google Mobile Ads Unity plugin. It is used in particular by
    // CustomNativeTemplateController.
    //
    // Instances of an implementation of this interface can be obtained from
    // AdLoaderClient.CreateCustomNativeTemplateClient. Then, the client can be passed to the
    // CreateCustomNativeTemplateAd method of AdLoader.
    public interface ICustomNativeTemplateClient
    {
        // The template ID of the custom native ad.
        string GetTemplateId();

        // Returns the image resource for the given key as a byte array.
        byte[] GetImageByteArray(string key);

        // Returns the names of the assets in the native ad.
        List<string> GetAvailableAssetNames();

        // The text associated with the given key, or null if there is no text for the key.
        string GetText(string key);

        // Performs a click action on the given asset.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }


    /// <summary>
    /// LoadAd returns nothing; the result of a request arrives only through these events, so
    /// handlers need attaching before the call.
    /// </summary>
    public interface IAdLoaderClient
    {
        // These events are triggered when an ad successfully loads or fails, respectively.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad. See AdRequest for details.
        void LoadAd(AdRequest request);
    }
}
