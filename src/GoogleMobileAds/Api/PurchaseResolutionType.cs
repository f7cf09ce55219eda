namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The resolution status of an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// There was an error completing the in-app purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// The in-app purchase was completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// The user cancelled the purchase flow.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product is invalid.
        /// </summary>
        InvalidProduct
    }
}
