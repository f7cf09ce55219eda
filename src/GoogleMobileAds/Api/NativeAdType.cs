namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The custom native app install ad type.
        /// </summary>
        CustomTemplate,
    }
}
