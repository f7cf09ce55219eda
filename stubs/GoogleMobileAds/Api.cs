// Stand-in for the ad SDK (GoogleMobileAds.Api): a plain replacement of the types that the game and
// the SDK files under src/ use. No ad is fetched: it keeps whether the banner shows and whether an
// interstitial is loaded or was shown, for a test to read, and prints a line when an ad shows or hides.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        /// <summary>The banner made last, the one on the screen.</summary>
        public static BannerView last;
        public bool showing;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            last = this;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            showing = true;
            Console.WriteLine("[ad] banner shown");
        }

        public void Hide()
        {
            showing = false;
            Console.WriteLine("[ad] banner hidden");
        }
    }

    public class InterstitialAd
    {
        /// <summary>The interstitial made last.</summary>
        public static InterstitialAd last;
        public bool loaded, shown;

        public InterstitialAd(string adUnitId)
        {
            last = this;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            shown = true;
            Console.WriteLine("[ad] interstitial shown");
        }
    }
}
