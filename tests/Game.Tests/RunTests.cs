/*
 * Covers a running game: jumps and landings, hiding and attacking, the traps and enemies that
 * score thresholds trigger, the boss fight, the clock, death, continuing and returning to the
 * menu. Each test begins inside a started run. Most tests set Game.Score just below a threshold
 * and then call Land, so the landing's point crosses it and fires the event. Deaths are followed
 * by waits long enough for the summary panel to appear.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jumping, hiding and attacking, the score events, the boss, the clock, death,
/// continuing and going back to the menu.</summary>
public class RunTests : Playing
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own freshly started run.
    /// </summary>
    public RunTests() => StartRun();

    [Fact]
    public void AJumpThatLandsScoresAndRidesTheLift()
    {
        // One landing adds one point to the score, its text and TotalScore, and parents the player
        // to the lift it landed on.
        Land();
        Assert.Equal(1, Game.Score);
        Assert.Equal("1", Get<Text>("InGame/ScoreGameplay").text);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalScore"));
        Assert.Same(Find("GameController/4/0/0").transform, S.Player.transform.parent);
        Assert.Equal("goodJump", Clip(0));
        // After the jump, tracks 0 and 1 stand at local x -6 and -4.
        Assert.Equal(-6, Find("GameController/0").transform.localPosition.x);
        Assert.Equal(-4, Find("GameController/1").transform.localPosition.x);
    }

    [Fact]
    public void AJumpWithNoLiftUnderThePlayerKillsIt()
    {
        // With no lift under the target, the jump ends the run within 0.6 s and hands the player
        // to physics by making its body non-kinematic.
        Align(5);
        Do("key LeftArrow", "wait 0.6");
        Assert.False(Game.GameActive);
        Assert.False(S.Player.GetComponent<Rigidbody2D>().isKinematic);
        Do("wait 4");
        Assert.False(S.Player.activeSelf);
        Assert.True(Active("Summary"));
        Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void ABrokenLiftBrakesAndFallsTwoSecondsLater()
    {
        // Enabling BrokenElevator before landing breaks the lift the player lands on. It is still
        // held at 1.5 s and falls by 2.1 s.
        Find("GameController/3/0").GetComponent<BrokenElevator>().enabled = true;
        Land();
        Assert.True(Find("GameController/4/0/0").GetComponent<Animation>().isPlaying);
        Do("wait 1.5");
        Assert.Equal(RigidbodyType2D.Static, Get<Rigidbody2D>("GameController/4/0").bodyType);
        Do("wait 0.6");
        Assert.Equal(RigidbodyType2D.Dynamic, Get<Rigidbody2D>("GameController/4/0").bodyType);
    }

    [Fact]
    public void HideAndAttackLastTheirTimeAndBlockInput()
    {
        // Hiding starts within 0.05 s and ends by 0.8 s. A jump key while hidden adds nothing to
        // TotalScore.
        Do("swipe right", "wait 0.05");
        Assert.True(Game.Hidden);
        Assert.Equal("WorkerHide", S.Player.GetComponent<SpriteRenderer>().sprite.name);
        Do("key LeftArrow");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Do("wait 0.75");
        Assert.False(Game.Hidden);

        // An attack turns on localCols[2] together with the Attacking flag and turns both off
        // again by 0.35 s.
        Do("key Space", "wait 0.05");
        Assert.True(Game.Attacking && S.Player.GetComponent<PlayerScript>().localCols[2].enabled);
        Assert.Equal("WorkerAttack", S.Player.GetComponent<SpriteRenderer>().sprite.name);
        Do("wait 0.3");
        Assert.False(Game.Attacking || S.Player.GetComponent<PlayerScript>().localCols[2].enabled);
    }

    [Fact]
    public void TouchThresholdsWhileHeldAndOnRelease()
    {
        // The same second value of 0.045 hides with 0.07 as the first argument but gives a scoring
        // jump with 0.05. A negative second value attacks instead of hiding.
        Align();
        Touch(0.1f, 0.06f);
        Assert.True(Game.Hidden);
        Do("wait 1");
        Touch(0.1f, -0.06f);
        Assert.True(Game.Attacking);
        Do("wait 1");
        Touch(0.07f, 0.045f);
        Assert.True(Game.Hidden);
        Do("wait 1");
        Touch(0.05f, 0.045f);
        Assert.False(Game.Hidden);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalScore"));
        Do("wait 1");
        Align();
        // A second value of 0.03 is below the hide threshold, so this touch jumps and TotalScore
        // goes from 1 to 2.
        Touch(0.1f, 0.03f);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void TheWallComesAtTenGrowsAndBurns()
    {
        // Two landings from 10 reach 12, bringing the wall. It has grown two segments with the
        // first one 2 units to its right, and its counter i reads 2.
        Game.Score = 10;
        Land(2);
        Transform wall = Game.Traps[0].transform;
        Assert.True(wall.gameObject.activeSelf);
        Assert.Equal(2, wall.childCount);
        Assert.Equal(wall.position.x + 2, wall.GetChild(0).position.x, 3);
        Assert.Equal(2, wall.GetComponent<Wall>().i);

        // Moving a flame segment onto the player ends the run within 0.1 s, sets NaScianie and
        // plays the burn clip.
        wall.GetChild(0).position = S.Player.transform.position;
        Do("wait 0.1");
        Assert.False(Game.GameActive);
        Assert.True(S.Player.GetComponent<PlayerAnimator>().NaScianie);
        Assert.Equal("burn", Clip(0));
    }

    [Fact]
    public void ScoreEventsShiftWithLevelAndWins()
    {
        // The lifts from above are cleared so they cannot end the run while the thresholds are
        // climbed.
        Game.ElevatorsFromAbove.Clear();
        // With level 2 and one win, landings from 210, 220 and 230 bring the three traps and the
        // window. Minions come on landing from 251, 150 later than the 101 seen with no wins.
        Game.level = 2;
        Game.WinnerCount = 1;
        Game.Score = 210;
        Land();
        Assert.True(Game.Traps[0].activeSelf);
        Game.Score = 220;
        Land();
        Assert.True(Game.Traps[1].activeSelf);
        Game.Score = 230;
        Land();
        Assert.True(Game.Traps[2].activeSelf);
        Assert.True(Find("Windows/0").activeSelf);
        Game.Score = 251;
        Land();
        Assert.True(Game.Minions.activeSelf);
    }

    [Fact]
    public void ALiftFromAboveKillsTheOneItTouches()
    {
        // At the first score listed in ElevatorsFromAbove, the falling lift strikes a lift the
        // player has already left, so the run goes on.
        Game.Score = Game.ElevatorsFromAbove[0];
        Land();
        Do("wait 2");
        Land();
        Assert.True(Game.GameActive);

        Game.Score = Game.ElevatorsFromAbove[1];
        // At the second score the player is under it. The player ends up parented to the falling
        // lift, which itself sits inside the game controller.
        Land(2);
        Assert.False(Game.GameActive);
        Assert.Equal("WindaFromAbove(Clone)", S.Player.transform.parent.name);
        Assert.Same(Game, S.Player.GetComponentInParent<GameControllerScript>());
        Do("wait 1");
        Assert.True(Active("Summary"));
    }

    [Fact]
    public void AnExtraGiftComesEvery250Jumps()
    {
        // From 249, the first landing reaches 250 with no gift. The second brings the extra gift
        // and restarts the counter at 1, counting that jump.
        PlayerPrefs.SetInt("ScoreSinceLastGift", 249);
        Land();
        Assert.Null(GameObject.Find("extraGift(Clone)"));
        Land();
        Assert.NotNull(GameObject.Find("extraGift(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("ScoreSinceLastGift"));
    }

    [Fact]
    public void AStuckLiftStandsUntilTheNextReset()
    {
        Transform lift = Find("GameController/2/0").transform;
        // A stuck lift keeps its height for half a second. Reset disables the stuck behaviour and
        // gives the lift a nonzero speed again.
        lift.GetComponent<StuckElevator>().enabled = true;
        float y = lift.position.y;
        Do("wait 0.5");
        Assert.Equal(y, lift.position.y);
        lift.GetComponent<ElevatorScript>().Reset();
        Assert.False(lift.GetComponent<StuckElevator>().enabled);
        Assert.NotEqual(0, lift.GetComponent<ElevatorScript>().Speed);
    }

    [Fact]
    public void MinionsComeAtTheirScoreDieToAnAttackAndKillOtherwise()
    {
        // Landing from 101 makes 102, and a minion appears within 4.1 s and closes in on the
        // player.
        Game.Score = 101;
        Land();
        Do("wait 4.1");
        GameObject minion = GameObject.Find("Minion(Clone)");
        Vector3 start = minion.transform.position;
        Do("wait 0.5");
        Assert.True(Vector3.Distance(minion.transform.position, S.Player.transform.position) < Vector3.Distance(start, S.Player.transform.position));

        minion.transform.position = S.Player.transform.position + new Vector3(-1, 0, 0);
        Do("key Space", "wait 0.1");
        // A destroyed Unity object compares as false, so this checks that the attack one unit to
        // the left destroyed the minion.
        Assert.False(minion);
        Do("wait 4.1");
        // The next minion, placed on the player, ends the run.
        GameObject.Find("Minion(Clone)").transform.position = S.Player.transform.position;
        Do("wait 0.1");
        Assert.False(Game.GameActive);
    }

    /// <summary>
    /// Landing three times from 48 reaches 51 and starts the boss fight. The loop then waits in
    /// 0.05 s steps, for at most 400 steps or 20 s, until the boss begins a charge.
    /// </summary>
    BossScript BossFight()
    {
        Game.Score = 48;
        Land(3);
        Assert.True(Game.BossFight);
        var boss = GameObject.Find("Boss(Clone)").GetComponent<BossScript>();
        for (int i = 0; i < 400 && !boss.Attack; i++)
            Do("wait 0.05");
        Assert.True(boss.Attack);
        return boss;
    }

    [Fact]
    public void AParriedChargeCostsTheBossAHitPoint()
    {
        BossScript boss = BossFight();
        Do("tap", "wait 0.05");
        // A parry leaves the boss on 2 HP. The three landings that reached 51 added 3 to
        // TotalScore, which is why TotalScore plus 48 equals 51.
        Assert.Equal(2, boss.HP);
        Assert.True(Game.GameActive);
        Assert.Equal(51, PlayerPrefs.GetInt("TotalScore") + 48);
    }

    [Fact]
    public void AChargeNotParriedKillsThePlayer()
    {
        BossFight();
        Do("wait 2.5");
        Assert.False(Game.GameActive);
        Assert.False(S.Player.GetComponent<Rigidbody2D>().isKinematic);
    }

    [Fact]
    public void ABeatenBossFallsBackAndTheLevelRises()
    {
        BossScript boss = BossFight();
        // With 1 HP a single attack wins. The clock jumps from 30 back to 120, one of the
        // remaining boss fights is used up, and after 8 s the boss is gone, the level is 2 and the
        // camera fades out.
        boss.HP = 1;
        Get<ClockScript>("InGame/Timer").TimeLeft = 30;
        Do("key Space", "wait 0.05");
        Assert.True(Sticker("S01E06"));
        Assert.Equal(2, Game.BossFightsLeft);
        Assert.Equal(120, Get<ClockScript>("InGame/Timer").TimeLeft, 0);
        Do("wait 8");
        Assert.False(boss);
        Assert.False(Game.BossFight);
        Assert.Equal(2, Game.level);
        Assert.Equal("FadeOut", Get<Animator>("Camera").state);
    }

    [Fact]
    public void TheClockCountsDownAndTimeOverDropsTheLifts()
    {
        Do("wait 2");
        // Two seconds into the run the display reads 117.
        Assert.Equal("117", Get<Text>("InGame/Timer").text);
        // Setting the clock to half a second ends the run within 0.6 s. About 1.9 s after that the
        // lifts on tracks 3, 4 and 2 are dynamic, so they fall.
        Get<ClockScript>("InGame/Timer").TimeLeft = 0.5f;
        Do("wait 0.6");
        Assert.False(Game.GameActive);
        Do("wait 1.3");
        foreach (int track in new[] { 3, 4, 2 })
            Assert.Equal(RigidbodyType2D.Dynamic, Get<Rigidbody2D>($"GameController/{track}/0").bodyType);
        Do("wait 4");
        Assert.True(Active("Summary"));
    }

    [Fact]
    public void DeathShowsAnInterstitialOnlyAfter90SecondsUnlessAdsAreOff()
    {
        // A death in the first 90 seconds shows no interstitial. After waiting 90 s and continuing
        // for free, the next death shows one.
        Align(5);
        Do("key LeftArrow", "wait 4");
        Assert.True(Active("Summary"));
        Assert.DoesNotContain("Interstitial shown", Out.ToString());
        Do("wait 90", "click GameController Continue 0", "wait 3");
        Align(5);
        Do("key LeftArrow", "wait 4");
        Assert.Contains("Interstitial shown", Out.ToString());
    }

    [Fact]
    public void ContinueCostsItsPriceAndBringsThePlayerBack()
    {
        // The run dies at score 2. Continuing at a price of 100 takes the balance from 100 to 0
        // and keeps the score.
        Land(2);
        Align(5);
        Do("key LeftArrow", "wait 4");
        Assert.True(Active("Summary/Continue"));
        Do("click GameController Continue 100");
        Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(2, Game.Score);
        Assert.True(S.Player.activeSelf && !Active("Summary") && Active("InGame"));
        Assert.False(Game.GameActive);
        // The run stays inactive for three seconds after continuing. The lift is then back at
        // local (0,0,-1) with ComeBack off, and the next landing makes 3.
        Do("wait 3");
        Assert.True(Game.GameActive);
        Assert.False(Get<ComeBack>("GameController/4/0").enabled);
        // Comparing ToString output compares the rounded text form, not the exact floats.
        Assert.Equal(new Vector3(0, 0, -1).ToString(), Find("GameController/4/0").transform.localPosition.ToString());
        Land();
        Assert.Equal(3, Game.Score);
    }

    [Fact]
    public void ContinueIsOfferedOnlyWhileCreditsCoverIt()
    {
        // One credit less leaves 99, under the 100 price, so Continue is hidden. Free coins bring
        // it back.
        CreditsManager.addCredits(-1);
        Align(5);
        Do("key LeftArrow", "wait 4");
        Assert.True(Active("Summary") && !Active("Summary/Continue"));
        Do("click GameController FreeCoins");
        Assert.True(Active("Summary/Continue"));
    }

    [Fact]
    public void BackToMenuShowsTheScoresLessOne()
    {
        // At score 3 the menu shows 2 in both values while BestScore keeps 3.
        Land(3);
        Do("click GameController BackToMenu");
        Assert.True(Active("Menu") && !Active("InGame"));
        Assert.Equal("2", Get<Text>("Menu/3/0/Value").text);
        Assert.Equal("2", Get<Text>("Menu/4/0/Value").text);
        Assert.Equal(3, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void TotalScoreUnlocksItsStickers()
    {
        // Starting from total minus one, the first landing reaches the total without unlocking and
        // the next one unlocks. For example 98 goes to 99 with no S01E08, and 99 goes to 100 with
        // it.
        foreach ((int total, string id) in new[] { (99, "S01E08"), (332, "S01E04"), (999, "S01E00") })
        {
            PlayerPrefs.SetInt("TotalScore", total - 1);
            Land();
            Assert.False(Sticker(id));
            Land();
            Assert.True(Sticker(id));
        }
    }
}
