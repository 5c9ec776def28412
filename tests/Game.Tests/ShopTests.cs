/*
 * Covers the credit balance and its display, the costume shop's browse, buy and select flow, the
 * credits store with purchases that fail unless the next one is set to pay, ad removal, rewarded
 * coins that pay only on a finished video, and the rate and external links. The balance starts at
 * 100 and every case is traced from there.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Credits, the costume shop, the credits store, free coins and the links.</summary>
public class ShopTests : Playing
{
    [Fact]
    public void TheBalanceIsSavedAndShownOnEveryChange()
    {
        // Free coins take 100 to 200. Buying the second costume for 100 brings it back to 100, and
        // the value survives a relaunch.
        Do("click GameController FreeCoins");
        Assert.Equal("200", Get<Text>("EveryMenu/Credits").text);
        Do("click GameController ShowPanel Shop", "click Shop Next", "wait 1", "click Shop Buy");
        Assert.Equal("100", Get<Text>("EveryMenu/Credits").text);
        Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
        Launch();
        Assert.Equal("100", Get<Text>("EveryMenu/Credits").text);
    }

    [Fact]
    public void TheCostumeShopSellsAndDresses()
    {
        Do("click GameController ShowPanel Shop", "wait 0.1");
        Assert.Equal("Worker", Get<Text>("Shop/Name").text);
        // The first costume is owned, so it can be selected but not bought, and the roll can only
        // move forward.
        Assert.True(Active("Shop/Select") && !Active("Shop/Buy") && !Active("Shop/Previous") && Active("Shop/Next"));
        Assert.Equal(new Color(0, 0, 0, 0.4f), Get<Image>("Shop/Roll/0").color);
        Assert.Equal(new Color(0, 0, 0, 0.1f), Get<Image>("Shop/Roll/1").color);

        // Moving to the second costume shifts the roll to -1.2. Select does nothing while the
        // costume is unbought, so WybranyCiuch stays unset.
        Do("click Shop Next", "wait 1", "click Shop Select");
        Assert.Equal("Ninja", Get<Text>("Shop/Name").text);
        Assert.Equal("100", Get<Text>("Shop/Prize").text);
        Assert.Equal(-1.2f, Get<RectTransform>("Shop/Roll").anchoredPosition.x, 3);
        Assert.True(Active("Shop/Buy") && !Active("Shop/Select"));
        Assert.False(PlayerPrefs.HasKey("WybranyCiuch"));

        // Buying spends the whole 100, marks Costume1 bought, swaps Buy for Select and turns its
        // roll image white.
        Do("click Shop Buy", "wait 0.05");
        Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
        Assert.Equal("bought", PlayerPrefs.GetString("Costume1"));
        Assert.Equal("buy", Clip(4));
        Assert.True(Active("Shop/Select"));
        Assert.Equal(Color.white, Get<Image>("Shop/Roll/1").color);
        Do("click Shop Select");
        Assert.Equal(1, PlayerPrefs.GetInt("WybranyCiuch"));
        Assert.Equal("select", Clip(4));

        // With no credits left, the third costume plays noFunds and stores nothing.
        Do("click Shop Next", "wait 1", "click Shop Buy");
        Assert.Equal("noFunds", Clip(4));
        Assert.False(PlayerPrefs.HasKey("Costume2"));

        // The selected costume's sprites are used in the next run.
        StartRun();
        Assert.Equal("NinjaWait", S.Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheCreditsStoreAnswersUnpaidAndPaysOnlyWhenATestPays()
    {
        // The first pack shows 0500 and 3$, and opening the store moves Backgrounds to z -5. The
        // next pack shows 2000 at roll -1.5.
        Do("click GameController ShowPanel IAPshop", "wait 0.1");
        Assert.Equal("0500", Get<Text>("IAPshop/Credits").text);
        Assert.Equal("3$", Get<Text>("IAPshop/Price").text);
        Assert.Equal(-5, Find("Backgrounds").transform.position.z);
        Do("click IAPshop Next", "wait 1");
        Assert.Equal("2000", Get<Text>("IAPshop/Credits").text);
        Assert.Equal(-1.5f, Get<RectTransform>("IAPshop/Packs").anchoredPosition.x, 3);

        // Without a paying purchase the buy is declined and restore is unsupported, so the balance
        // stays at 100.
        Do("click IAPshop Buy", "wait 0.05", "click GameController RestorePurchases");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'credits2000', PurchaseFailureReason: PaymentDeclined", Out.ToString());
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Out.ToString());
        Assert.Equal(100, PlayerPrefs.GetInt("Credits"));

        // PayNextPurchase makes only the next purchase succeed: 100 + 2000 = 2100. A second call
        // is needed before the ad removal.
        UnityPurchasing.PayNextPurchase();
        Do("click IAPshop Buy", "wait 0.05");
        Assert.Equal(2100, PlayerPrefs.GetInt("Credits"));
        UnityPurchasing.PayNextPurchase();
        Do("click GameController Buy_AdsOff");
        Assert.False(Game.GetComponent<AdMobController>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsOff"));
        // Ads stay off after a relaunch because the AdsOff pref is read again.
        Launch();
        Assert.False(Game.GetComponent<AdMobController>().enabled);
    }

    [Fact]
    public void OnlyAFinishedRewardedVideoPays()
    {
        // Skipped and failed videos both leave 100. Only a finished one adds 100.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            Do("click GameController FreeCoins");
            Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
        }
        Advertisement.result = ShowResult.Finished;
        Do("click GameController FreeCoins");
        Assert.Equal(200, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void RateAndTheLinksOpenTheirPages()
    {
        // Rating opens the page, unlocks S01E05, sets LikeGiven and closes the Rate panel.
        Find("Rate").SetActive(true);
        Do("click GameController Rate");
        Assert.Equal("https://social.example/example-game", Application.openedURL);
        Assert.True(Sticker("S01E05"));
        Assert.Equal(1, PlayerPrefs.GetInt("LikeGiven"));
        Assert.False(Active("Rate"));

        Do("click GameController GoToMoreGames");
        Assert.Equal("https://store.example/developer/example-studio", Application.openedURL);
        Do("click GameController GoToFacebook");
        Assert.Equal("http://www.facebook.com/example-game-page/", Application.openedURL);
        // Once the app's package is reported as installed, the page opens through its app scheme
        // instead of the web address.
        AndroidJavaClass.InstalledPackages.Add("com.facebook.katana");
        Do("click GameController GoToFacebook");
        Assert.Equal("fb://page/0000000000000000/", Application.openedURL);
    }
}
