namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Monitors in-app purchases made by ad views.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is called by the SDK after an ad view has made an in-app purchase. To
        /// acknowledge the result of the purchase to the SDK, the backend is required to call
        /// the RecordResolution method.
        /// If the developer does not report purchase outcome using
        /// <see cref="ICustomInAppPurchase">`ICustomInAppPurchase`</see>'s `RecordResolution`
        /// method, then the resolution defaults to `PurchaseResolutionType.Cancelled`.
        /// </summary>
        /// <param name="purchase">Object describing the in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
