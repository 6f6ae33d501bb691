// Stand-in for the GoogleMobileAds ad plug-in, not the plug-in: only the members GameManager
// calls. Nothing is fetched or shown: a load succeeds at once, a banner records whether it is
// shown, and a shown interstitial is used up. The lists record what was made, for a host to read.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        public static readonly List<BannerView> made = new List<BannerView>();
        public bool loaded, shown;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { made.Add(this); }
        public void LoadAd(AdRequest request) { loaded = true; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }
    }

    public class InterstitialAd
    {
        public static readonly List<InterstitialAd> made = new List<InterstitialAd>();
        public bool loaded, shown;
        public InterstitialAd(string adUnitId) { made.Add(this); }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded && !shown; }
        public void Show() { if (IsLoaded()) shown = true; }
    }
}
