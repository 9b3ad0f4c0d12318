// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network here, so nothing loads
// and an interstitial is never shown. The plugin's own enums and client interfaces are in src/.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        readonly Dictionary<string, string> extras;
        AdRequest(Dictionary<string, string> extras) { this.extras = extras; }

        public class Builder
        {
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();
            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }
            public AdRequest Build() => new AdRequest(extras);
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { }
        public bool IsLoaded() => false;
        public void Show() { }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
