/*
 * Checks what a launch sets up and what later launches change: the menu panels, the start counter,
 * ads and the store, audio, the welcome and daily popups, stickers restored from saved prefs, the
 * first-game tutorial and the intro that hands control to the player. The opening assertions run
 * against a launch that has already happened before the test body, which is why TotalGameStarts
 * reads 1 there. Launch is called again wherever a second start must be seen, so prefs and
 * counters carry across launches within one test.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The launch, a new game, the saved stickers and the daily reward.</summary>
public class LaunchTests : Playing
{
    [Fact]
    public void LaunchShowsTheMenuLoadsAdsAndStoreAndWelcomesOnce()
    {
        // Both the menu and the always-visible strip must be open before any other panel is
        // checked.
        Assert.True(Active("Menu") && Active("EveryMenu"));
        // Every other panel must start hidden; the panel name is passed as the assertion message
        // so a failure names the one left open.
        foreach (string panel in new[] { "InGame", "Rate", "Shop", "Stickers", "Tutorial", "Summary", "IAPshop" })
            Assert.False(Active(panel), panel);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGameStarts"));
        Assert.Contains("Banner shown", Out.ToString());
        Assert.True(Game.GetComponent<AdMobController>().interstitial.IsLoaded());
        Assert.Contains("OnInitialized: PASS", Out.ToString());
        Assert.All(Game.GetComponents<AudioSource>(), s => Assert.True(s.enabled));
        Assert.True(Active("WelcomePopUp"));
        Assert.Equal("100", Get<Text>("EveryMenu/Credits").text);

        // Closing the popup first means that after the relaunch a visible popup could only come
        // from the second launch, not from the first one staying open.
        Find("WelcomePopUp").SetActive(false);
        Launch();
        Assert.Equal(2, PlayerPrefs.GetInt("TotalGameStarts"));
        Assert.False(Active("WelcomePopUp") || Active("DailyPopUp"));
        Assert.Equal("100", Get<Text>("EveryMenu/Credits").text);
    }

    [Fact]
    public void ANewDayGivesTheDailyReward()
    {
        // The stored day never equals today: for days 1 to 27 it is the next day, and 28, 29, 30
        // and 31 map to 1, 2, 3 and 4. That makes every launch a new day.
        PlayerPrefs.SetInt("lastDayLogin", DateTime.Now.Day % 28 + 1);
        Launch();
        Assert.True(Active("DailyPopUp"));
        Assert.False(Active("WelcomePopUp"));
        // The display shows 100 at a first launch, so the daily reward adds 30, giving 130.
        Assert.Equal(130, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("lastDayLogin"));
    }

    [Fact]
    public void SavedStickersLoadAndAnEarlierLikeUnlocksS01E02()
    {
        // A saved status restores S01E04, while LikeGiven alone produces S01E02, and that is the
        // one the new-sticker panel shows.
        PlayerPrefs.SetString("S01E04status", "Unlocked");
        PlayerPrefs.SetInt("LikeGiven", 1);
        Launch();
        Assert.True(Sticker("S01E04") && Sticker("S01E02"));
        Assert.True(Active("NewSticker"));
        Assert.Equal("S01E02", Get<Image>("NewSticker/Sticker").sprite.name);
    }

    [Fact]
    public void UnlockSavesShowsAndNeverRepeats()
    {
        Game.unlockSticker("S01E05");
        Assert.True(Sticker("S01E05"));
        // Both New flags are written so the menus can mark fresh stickers.
        Assert.Equal("New", PlayerPrefs.GetString("StickersNew"));
        Assert.Equal("New", PlayerPrefs.GetString("stickersAlbumNew"));
        Assert.Equal("S01E05", Get<Image>("NewSticker/Sticker").sprite.name);

        Find("NewSticker").SetActive(false);
        // Unlocking an owned sticker must not reopen the panel and must leave the sticker in
        // place.
        Game.unlockSticker("S01E05");
        Assert.False(Active("NewSticker"));
        Assert.True(Sticker("S01E05"));
    }

    [Fact]
    public void FirstNewGameShowsTheTutorialThenTheIntroPlays()
    {
        Do("click GameController NewGame");
        Assert.True(Active("Tutorial"));
        // The first NewGame shows the tutorial and stores 927 in TutorialWatched instead of
        // starting a run.
        Assert.Equal(927, PlayerPrefs.GetInt("TutorialWatched"));
        Assert.False(Active("Tutorial/6"));
        Assert.True(Active("Tutorial/7"));

        // A nonzero score before the second NewGame proves the new run resets it to 0.
        Game.Score = 7;
        Do("click GameController NewGame", "wait 0.05");
        Assert.True(Active("InGame") && !Active("Menu"));
        Assert.Equal(0, Game.Score);
        Assert.Equal("0", Get<Text>("InGame/ScoreGameplay").text);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalStarts"));
        Assert.True(Active("BG1") && !Active("BG2") && !Active("BG3"));
        Assert.NotEmpty(Game.Gifts);
        // During the intro the controller starts left of -8.5 and reaches -1 by about three
        // seconds in.
        Assert.True(Game.transform.position.x < -8.5f);
        Do("wait 2.7");
        // The player is still hidden at 2.7 s and appears by 3.0 s, when the run becomes active.
        Assert.False(S.Player.activeSelf);
        Do("wait 0.3");
        Assert.True(S.Player.activeSelf && Game.GameActive);
        Assert.Equal(-1, Game.transform.position.x);
        Assert.Same(Find("GameController/4/0").transform, S.Player.transform.parent);
    }

    [Fact]
    public void ATouchSkipsTheIntroAndTheThirdRunUnlocksS01E01()
    {
        // A stored count of 2 makes this the third run, which unlocks S01E01.
        PlayerPrefs.SetInt("TotalStarts", 2);
        Launch();
        // Setting TutorialWatched to 927 lets NewGame start the run directly, skipping the
        // tutorial.
        PlayerPrefs.SetInt("TutorialWatched", 927);
        // A tap 0.1 s into the intro snaps the controller to -1 and starts the run at once,
        // without the three-second slide.
        Do("click GameController NewGame", "wait 0.1", "tap", "wait 0.1");
        Assert.Equal(-1, Game.transform.position.x);
        Assert.True(Game.GameActive && S.Player.activeSelf);
        Assert.True(Sticker("S01E01"));
    }
}
