namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of an in-app purchase made by the user in the ad view.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The id of the purchased product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
