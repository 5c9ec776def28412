/*
 * Sets up Google Mobile Ads banner and interstitial ads at start and shows the banner. It requests
 * a fresh interstitial every time one is asked to show, and plays a Unity Ads rewarded video on
 * request. In the rewarded path, FreeCoins starts the video and the callback HandleShowResultt
 * runs when it ends. On a finished view that callback adds 100 credits through CreditsManager and
 * asks the linked SummaryController to update its continue option.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdMobController : MonoBehaviour
{
    public SummaryController sum;

    public BannerView bannerView;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    bool Rewarded;

    void Start ()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        RequestBanner();
        RequestInterstitial();
        bannerView.Show();
    }

    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    public void ShowInterstitial()
    {
        // A new interstitial is requested whether or not one was ready, so the next call has one
        // loading. After Show, the field holds the new, still-loading ad.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            RequestInterstitial();
        }
    }

    // Returns an ad request.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    public void FreeCoins()
    {
        // When the "rewardedVideo" placement isn't ready, nothing happens and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResultt };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResultt(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                CreditsManager.addCredits(
                    100
                );
                sum.updateContinue();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                break;
        }
    }

    public void OnDesable()
    {
        bannerView.Destroy();
    }
}
