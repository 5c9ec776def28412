/*
 * Covers gifts during a run, the dropped T-shirt, and beating the last boss: the chosen ending
 * scene, the win counter and the score thresholds it shifts, and the stickers tied to endings.
 * Each test begins inside a started run. BeatLastBoss reaches the boss score for the current win
 * count, so it can be repeated within one launch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Gifts and the T-shirt, the end scene and the win.</summary>
public class WinTests : Playing
{
    /// <summary>
    /// xUnit creates the class anew for every test, so each test starts its own run.
    /// </summary>
    public WinTests() => StartRun();

    [Fact]
    public void ACoinCaughtCountsAndAMissedOneVanishes()
    {
        // Landing from the first gift score drops a coin. Placing it 0.9 above the player catches
        // it, counts one gift and destroys the coin.
        Game.Score = Game.Gifts[0];
        Land();
        GameObject coin = GameObject.Find("Coin(Clone)");
        Do("wait 0.1");
        coin.transform.position = S.Player.transform.position + new Vector3(0, 0.9f, 0);
        Do("wait 0.2");
        Assert.Equal(1, Game.gifts);
        Assert.Equal("gift", Clip(0));
        Assert.False(coin);

        // An uncaught coin is still present after 12 s and gone by 14 s, without counting a gift.
        Object.Instantiate(Game.Coin);
        Do("wait 12");
        Assert.NotNull(GameObject.Find("Coin(Clone)"));
        Do("wait 2");
        Assert.Null(GameObject.Find("Coin(Clone)"));
        Assert.Equal(1, Game.gifts);
    }

    [Fact]
    public void TheTShirtDressesThePlayerOrDropsAgain()
    {
        var outfit = S.Player.GetComponent<PlayerAnimator>();
        // With costume 2 worn, the dropped shirt is destroyed by 14 s if missed and another drops,
        // parented to track 0. Touching it sets AktualnyCiuch to 0.
        outfit.AktualnyCiuch = 2;
        Do("click GameController DropTShirt", "wait 1");
        GameObject shirt = GameObject.Find("outfit(Clone)");
        Do("wait 13");
        Assert.False(shirt);
        shirt = GameObject.Find("outfit(Clone)");
        Assert.Same(Find("GameController/0").transform, shirt.transform.parent);
        shirt.transform.position = S.Player.transform.position;
        Do("wait 0.05");
        Assert.Equal(0, outfit.AktualnyCiuch);
        Assert.False(shirt);
    }

    EndCutscene BeatLastBoss()
    {
        // With one boss fight left this fight is the last. The start score is 48 with no wins and
        // 198 with one, so three landings reach 51 or 201.
        Game.BossFightsLeft = 1;
        Game.Score = 48 + Game.WinnerCount * 150;
        Land(3);
        var boss = GameObject.Find("Boss(Clone)").GetComponent<BossScript>();
        boss.HP = 1;
        for (int i = 0; i < 400 && !boss.Attack; i++)
            Do("wait 0.05");
        Do("key Space", "wait 0.05");
        Assert.False(Game.GameActive);
        Assert.True(Active("GameController/GameWon"));
        return Get<EndCutscene>("GameController/GameWon");
    }

    [Fact]
    public void TheLastBossBeatenStagesAnEndingAndWins()
    {
        EndCutscene end = BeatLastBoss();
        // The chosen Scene index is stored as a watched ending and its child under GameWon is
        // shown. S01E07 is not unlocked by a single ending.
        Assert.Equal("Watched", PlayerPrefs.GetString("Ending" + end.Scene));
        Assert.True(Find("GameController/GameWon").transform.GetChild(end.Scene).gameObject.activeSelf);
        Assert.False(Sticker("S01E07"));

        // After the lift speed is set to -4 and 5 s pass, both actors are ready and the scene's
        // animation plays. Four seconds later the win is counted, S01E03 unlocks and BestScore is
        // 51.
        Get<ElevatorScript>("GameController/4/0").Speed = -4;
        Do("wait 5");
        Assert.True(end.LadyReady && end.BossReady);
        Assert.True(Find("GameController/GameWon").transform.GetChild(end.Scene).GetComponent<Animation>().isPlaying);
        Do("wait 4");
        Assert.Equal(1, Game.WinnerCount);
        Assert.True(Sticker("S01E03"));
        Assert.Equal(51, PlayerPrefs.GetInt("BestScore"));

        StartRun();
        // The next run resumes at 51. The wall now comes on landing from 160, 150 later than in a
        // run with no wins.
        Assert.Equal(51, Game.Score);
        Game.Score = 160;
        Land();
        Assert.True(Game.Traps[0].activeSelf);

        // A second win in the same launch, then a third run.
        BeatLastBoss();
        Get<ElevatorScript>("GameController/4/0").Speed = -4;
        Do("wait 9");
        Assert.Equal(2, Game.WinnerCount);
        StartRun();
        Assert.True(Game.GameActive);
        // The second win raises the count to 2, and the run after it resumes at 201.
        Assert.Equal(201, Game.Score);
    }

    [Fact]
    public void WinsStageDifferentEndingsAndTheLastTwoUnlockS01E07()
    {
        var endings = new HashSet<int>();
        GameObject won = Find("GameController/GameWon");
        // A boss instance is created first, then six seeds each trigger the ending and must yield
        // more than one distinct Scene.
        Object.Instantiate(Game.Boss);
        for (int seed = 0; seed < 6; seed++)
        {
            UnityEngine.Random.InitState(seed);
            won.SetActive(true);
            endings.Add(won.GetComponent<EndCutscene>().Scene);
            won.SetActive(false);
        }
        Assert.True(endings.Count > 1);
        Assert.True(Sticker("S01E06"));
        // S01E07 unlocks exactly when endings 1 and 2 are both watched. Marking both and
        // triggering again unlocks it and shows it as the new sticker.
        Assert.Equal(PlayerPrefs.GetString("Ending1") == "Watched" && PlayerPrefs.GetString("Ending2") == "Watched", Sticker("S01E07"));

        PlayerPrefs.SetString("Ending1", "Watched");
        PlayerPrefs.SetString("Ending2", "Watched");
        won.SetActive(true);
        Assert.True(Sticker("S01E07"));
        Assert.Equal("S01E07", Get<Image>("NewSticker/Sticker").sprite.name);
    }
}
