/*
 * Three independent flags, one for each native ad format.
 */
namespace GoogleMobileAds.iOS
{
    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;

        public bool AppInstallAd;

        public bool ContentAd;
    }


}
