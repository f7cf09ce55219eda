namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Monitors in-app purchases made by ad views.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is called by the SDK when an in-app purchase has completed successfully.
        /// This method should check the validity of the purchase before granting access to
        /// purchased item within the application.
        /// </summary>
        /// <param name="result">Object describing the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the product supplied by the store is valid for this application.
        /// </summary>
        /// <returns><c>true</c> if valid purchase; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Stock keeping unit beind purchased.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
