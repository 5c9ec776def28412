// Plain stand-in for Google Mobile Ads (GoogleMobileAds.Api): ads load at once and showing one
// only prints a line through UnityEngine.Debug.Log.

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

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

    public class BannerView
    {
        private readonly string adUnitId;
        private bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        // Shows nothing unless loaded (the load is immediate here) and not destroyed.
        public void Show()
        {
            if (loaded)
            {
                UnityEngine.Debug.Log("Banner shown: " + adUnitId);
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // A shown interstitial is used up: it is no longer loaded.
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                UnityEngine.Debug.Log("Interstitial shown: " + adUnitId);
            }
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
    }
}
