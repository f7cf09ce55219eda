namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase made by the user in the ad.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The id of the purchased product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// The developer calls this method to record the resolution of the purchase after it has
        /// been processed.
        /// </summary>
        /// <param name="resolution">Result of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
