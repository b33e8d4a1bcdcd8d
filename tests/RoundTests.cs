/*
 * Plays whole rounds through the Host harness from GameTest. Each test builds a round with Round,
 * adds spawners, insects or timers with Host.Build and Make, then steps frames or simulated
 * seconds. It then asserts on the global Game flags (NowGame, TimeZone, Vs, Life, PLayerNum),
 * sprite names, played sounds and ad counters. SlowInsect keeps insects near where they are placed
 * so they can be caught. AssertResultShown checks the ending screen that both game over and time
 * up lead to. Several tests also require Host.Errors to stay empty, so any error logged during the
 * run fails them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// Lowers the prefab's SPEED to 0.2 on both axes so the insect lingers near its spawn point;
    /// tag and good go straight to InsectPrefab, and the poison-insect test passes good = 1.
    /// </summary>
    static GameObject SlowInsect(string tag = "Enemy", int good = 0)
    {
        var prefab = InsectPrefab(tag, good);
        prefab.GetComponent<EnemyMove>().SPEED = new Vector2(0.2f, 0.2f);
        return prefab;
    }

    /// <summary>
    /// The End object must already show the given sprite. The Result panel must appear within 300
    /// frames, and End must be destroyed one frame later (the == null check relies on Unity's
    /// destroyed-object equality). The bottom banner must be visible, exactly one interstitial
    /// shown and every firework playing.
    /// </summary>
    static void AssertResultShown(GameScene g, string sprite)
    {
        Assert.Equal(sprite, g.End.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Host.RunUntil(() => g.Result.activeSelf, 300));
        Host.Step();
        Assert.True(g.End == null);
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM).IsVisible);
        Assert.Equal(1, AdMob.InterstitialShows);
        Assert.All(g.Fireworks.Fireworks, f => Assert.True(f.isPlaying));
    }

    // J09
    [Fact]
    public void CountdownStartsTheRoundAndInsectsComeFromBothSidesCatchableInsideTheScreen()
    {
        // With countdown: false the round is not live yet; the assertions below wait for the
        // scene's own countdown to set NowGame.
        GameScene g = Round(countdown: false);
        EnemyInsVs spawner = null;
        Host.Build(() =>
        {
            spawner = Make<EnemyInsVs>("EnemyInsVs");
            // A 0.5 s spawn interval makes several insects appear within the 6 s run below.
            Host.Set(spawner, "TimeInterval", 0.5f);
            spawner.Insect.Add(SlowInsect());
            spawner.Insect.Add(SlowInsect());
        });
        // After 1.5 s the countdown is still running and the spawner has no children, so spawning
        // waits for the round to start.
        Host.Run(1.5f);
        Assert.False(Game.NowGame);
        Assert.Equal(0, spawner.transform.childCount);
        Assert.True(Host.RunUntil(() => Game.NowGame, 120));
        Assert.False(g.Count.StartText[1].activeSelf);

        Host.Run(6);
        // Insects with CharaMove 0 must have moved left of x = 10 and those with CharaMove 1 right
        // of x = -10, so they enter from opposite sides.
        var insects = Object.FindObjectsOfType<EnemyMove>();
        Assert.Contains(insects, i => i.CharaMove == 0 && i.transform.position.x < 10);
        Assert.Contains(insects, i => i.CharaMove == 1 && i.transform.position.x > -10);
        // An insect is catchable (tag Enemy) only while |x| < 8.5 and tagged None outside; for
        // example, one at x = 9 must be None.
        Assert.All(insects, i => Assert.Equal(Mathf.Abs(i.transform.position.x) < 8.5f ? "Enemy" : "None", i.tag));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FoodSpawnerSendsFoodFromTheRightAndStealthInsectsFlicker()
    {
        // Registers MoveFood/Food0 to Food7, each a slow insect, as resources for the food spawner
        // to load.
        for (int i = 0; i < 8; i++) Host.Resource("MoveFood/Food" + i, SlowInsect());
        GameScene g = Round(countdown: false);
        EnemyIns food = null;
        Host.Build(() => food = Make<EnemyIns>("EnemyIns"));
        Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        // One frame after the round goes live, food exists and every item sits at x = 10 to one
        // decimal place, on the right.
        Host.Step();
        Assert.NotEmpty(food.Food);
        Assert.All(food.Food, f => Assert.Equal(10, f.transform.position.x, 1));

        var bug = g.Insect(SlowInsect(), new Vector3(0, 0, 5));
        var stealth = bug.AddComponent<EnemyStealth>();
        // Over 500 frames the alpha must touch both AchMinValue (0.1) and full opacity, so the
        // insect keeps flickering rather than fading once.
        stealth.AchMinValue = 0.1f;
        var alphas = Enumerable.Range(0, 500).Select(_ => { Host.Step(); return bug.GetComponent<SpriteRenderer>().color.a; }).ToList();
        Assert.Contains(alphas, a => a <= 0.1f);
        Assert.Contains(alphas, a => a >= 1f);
        // Once Hit is set, the next frame draws the insect fully opaque.
        bug.GetComponent<EnemyMove>().Hit = true;
        Host.Step();
        Assert.Equal(1f, bug.GetComponent<SpriteRenderer>().color.a);
    }

    // J10
    [Fact]
    public void TouchingTheHandShootsTheTongueWhichEatsTheInsectAndBanksTheCombo()
    {
        GameScene g = Round();
        var p = g.Players[0];
        // Placed at the player's Reach point, the insect is tagged Enemy after one frame.
        var bug = g.Insect(SlowInsect(), p.Reach);
        Host.Step();
        Assert.Equal("Enemy", bug.tag);

        // Touching the hand button's screen position fires the tongue: SyringeRote.Move turns
        // false while it is out and the tongue sound plays.
        Host.Touch(Host.ToScreen(p.Button.transform.position));
        Host.Step();
        Assert.False(p.Laser.GetComponent<SyringeRote>().Move);
        Assert.Contains("tongue", Host.Played);
        // Combo reaches 1 when the bug is caught and a pop-up appears, but Score stays 0 until the
        // tongue returns.
        Assert.True(Host.RunUntil(() => p.Tip.Combo == 1, 60));
        Assert.NotNull(GameObject.Find("PopUp(Clone)"));
        Assert.Equal(0, p.Point.Score);

        // When the bug is gone and Move is true again, the combo banks: one insect gives 200 and
        // Combo resets to 0.
        Assert.True(Host.RunUntil(() => bug == null && p.Laser.GetComponent<SyringeRote>().Move, 300));
        Assert.Equal(200, p.Point.Score);
        Assert.Equal(0, p.Tip.Combo);
        Assert.Contains("eat", Host.Played);
        Host.Run(1);
        // 200 appears as num0, num0, num2, so NumIm[0] is the ones digit.
        Assert.Equal(new[] { "num0", "num0", "num2" }, p.Digits.NumIm.Take(3).Select(i => i.sprite.name));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ComboIsCappedAtFiveItsPopUpGrowsAndItBanksByItsSize()
    {
        GameScene g = Round();
        var tip = g.Players[0].Tip;
        var hits = Enumerable.Range(0, 6).Select(i => g.Insect(SlowInsect(), new Vector3(i, 0, 5))).ToList();
        // An insect with an empty tag must be ignored by the tip: no combo and Hit stays false.
        var ignored = g.Insect(SlowInsect("None"), new Vector3(0, 2, 5));
        ignored.tag = "";
        Host.Step();
        Host.Trigger(tip, ignored.GetComponent<Collider2D>());
        Assert.Equal(0, tip.Combo);
        Assert.False(ignored.GetComponent<EnemyMove>().Hit);

        // Each catch marks the insect Hit, names the hit Bero0 and disables its collider so it
        // cannot be caught twice.
        for (int i = 0; i < 3; i++) Host.Trigger(tip, hits[i].GetComponent<Collider2D>());
        Assert.True(hits[0].GetComponent<EnemyMove>().Hit);
        Assert.False(hits[0].GetComponent<Collider2D>().enabled);
        Assert.Equal("Bero0", hits[0].GetComponent<EnemyMove>().HitName);
        // Banking three catches gives 700, against 200 for one, so the payout grows faster than
        // the count.
        tip.ScoreAdding();
        Assert.Equal(700, g.Players[0].Point.Score);
        // One more catch banks 200 (700 to 900), so the previous ScoreAdding reset the combo.
        Host.Trigger(tip, hits[3].GetComponent<Collider2D>());
        tip.ScoreAdding();
        Assert.Equal(900, g.Players[0].Point.Score);

        var more = Enumerable.Range(0, 6).Select(i => g.Insect(SlowInsect(), new Vector3(0, i - 3, 5))).ToList();
        Host.Step();
        // Six catches in a row leave Combo at 5: the combo is capped at five.
        foreach (var bug in more) Host.Trigger(tip, bug.GetComponent<Collider2D>());
        Assert.Equal(5, tip.Combo);
        var pops = Object.FindObjectsOfType<PopUpObject>();
        // The pop-ups found lead with different sprites, pop2 and pop4, followed by pop0 digits,
        // so a pop-up's look depends on the combo size.
        Assert.Equal(new[] { "pop2", "pop0", "pop0" }, pops[0].sp.Take(3).Select(s => s.sprite.name));
        Assert.Equal(new[] { "pop4", "pop0", "pop0" }, pops.Last().sp.Take(3).Select(s => s.sprite.name));

        // With penalty at 1, banking ends the round instead and lights every cross.
        tip.penalty = 1;
        tip.ScoreAdding();
        Assert.False(Game.NowGame);
        Assert.All(g.Crosses.Cross, c => Assert.True(c.activeSelf));
    }

    // J11
    [Fact]
    public void EveryFiveThousandPointsTheStageMovesOnAndCyclesWithFirefliesAtThree()
    {
        GameScene g = Round();
        var p = g.Players[0];
        FireflyAct fly = null;
        // A firefly with a child Light object reports whether the light is on, which the test
        // checks for each stage.
        Host.Build(() =>
        {
            fly = Make<FireflyAct>("Firefly");
            fly.gameObject.AddComponent<SpriteRenderer>();
            fly.LightObj = Child<SpriteRenderer>(fly, "Light").gameObject;
        });
        Host.Step();

        // 5001 points move TimeZone to 1 and switch the chara, left button and background to
        // stage-1 sprites, while Dammy keeps the stage just left (chara0).
        p.Point.ScoreUp(5001);
        Assert.Equal(1, Game.TimeZone);
        Assert.Equal("chara1", p.Chara.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("chara0", p.Chara.Dammy.sprite.name);
        Assert.Equal("ButtonLeft01", p.Point.Left.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("bg1", g.Background.GetComponent<SpriteRenderer>().sprite.name);
        // The score is now 15001, past two thresholds, yet only stage 2 is reached: each ScoreUp
        // call advances at most one stage.
        p.Point.ScoreUp(10000);
        Assert.Equal(2, Game.TimeZone);
        Host.Step();
        Assert.False(fly.LightObj.activeSelf);
        // The next single point (15002) brings stage 3, where the firefly light turns on.
        p.Point.ScoreUp(1);
        Assert.Equal(3, Game.TimeZone);
        Host.Step();
        Assert.True(fly.LightObj.activeSelf);
        // Passing 20000 wraps stage 3 back to 0; Dammy shows chara3, the stage just left, and the
        // light goes off.
        p.Point.ScoreUp(5000);
        Assert.Equal(0, Game.TimeZone);
        Assert.Equal("chara3", p.Chara.Dammy.sprite.name);
        Host.Step();
        Assert.False(fly.LightObj.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ScoreNeverGoesBelowZeroStagesStayInVersusAndOnlyAWipedVersusPlayerReportsOut()
    {
        GameScene g = Round(2, "GameScene2P", countdown: false);
        Host.Step();
        int stage = Game.TimeZone;
        // In the two-player GameScene2P the background matches the current TimeZone.
        Assert.Equal(g.Background.GetComponent<SpriteRenderer>().sprite.name, "bg" + stage);
        var point = g.Players[0].Point;
        // The score clamps at zero: subtracting 50 from 0 leaves 0.
        point.ScoreUp(-50);
        Assert.Equal(0, point.Score);
        // 6000 points leave the stage unchanged in versus.
        point.ScoreUp(6000);
        Assert.Equal(stage, Game.TimeZone);
        Assert.Equal(6000, point.PussScore());
        // After DedAllLost, PussScore reports -1 for this wiped player.
        point.DedAllLost();
        Assert.Equal(-1, point.PussScore());

        // With PLayerNum at 1 the same wiped player reports 0, so -1 only appears with more than
        // one player.
        Game.PLayerNum = 1;
        Assert.Equal(0, point.PussScore());
    }

    // J12
    [Fact]
    public void ThreeEscapedInsectsEndTheRoundWithGameOverThenTheResult()
    {
        GameScene g = Round();
        for (int miss = 1; miss <= 3; miss++)
        {
            // An insect at x = -9.9 escapes and is destroyed within 60 frames. Each escape lights
            // the next cross and adds a MissText, and only the third ends the round.
            var bug = g.Insect(InsectPrefab(), new Vector3(-9.9f, 0, 5));
            Assert.True(Host.RunUntil(() => bug == null, 60));
            Assert.True(g.Crosses.Cross[miss - 1].activeSelf);
            Assert.Equal(miss, Object.FindObjectsOfType<Transform>().Count(t => t.name == "MissText(Clone)"));
            Assert.Equal(miss < 3, Game.NowGame);
        }
        // The end sound plays and the game-over result follows.
        Assert.Contains("end", Host.Played);
        AssertResultShown(g, "GameOver");
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EscapesCountOnlyInTheGameSceneForFoodAndCrossesNeverInVersus()
    {
        // In GameScene4P an escaped insect lights no cross.
        GameScene g = Round(1, "GameScene4P");
        var bug = g.Insect(InsectPrefab(), new Vector3(-9.9f, 0, 5));
        Assert.True(Host.RunUntil(() => bug == null, 60));
        Assert.False(g.Crosses.Cross[0].activeSelf);

        // A bare GameScene build does not start the round, so NowGame is set by hand before the
        // good = 1 insect escapes, which also lights no cross.
        Host.Load("GameScene");
        Host.Build(() => g = new GameScene(1));
        Host.Step();
        Game.NowGame = true;
        bug = g.Insect(InsectPrefab("Enemy", 1), new Vector3(-9.9f, 0, 5));
        Assert.True(Host.RunUntil(() => bug == null, 60));
        Assert.False(g.Crosses.Cross[0].activeSelf);

        // CrossIns lights nothing while Vs is true.
        Game.Vs = true;
        g.Crosses.CrossIns();
        Assert.False(g.Crosses.Cross[0].activeSelf);
        Game.Vs = false;
        // With Vs cleared, pressing RightArrow lights the first cross.
        Host.Press(KeyCode.RightArrow);
        Host.Step();
        Assert.True(g.Crosses.Cross[0].activeSelf);
        // EndIns lights every cross and stops the round.
        g.Crosses.EndIns();
        Assert.All(g.Crosses.Cross, c => Assert.True(c.activeSelf));
        Assert.False(Game.NowGame);
    }

    [Fact]
    public void EatingAPoisonInsectAloneStopsTheMusicAndEndsTheRound()
    {
        GameScene g = Round();
        var music = AudioManager.Instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        var bug = g.Insect(SlowInsect("Enemy", 1), new Vector3(0, 0, 5));
        Host.Step();
        // Eating the good = 1 insect stops the music, plays poizun, ends the round, clears
        // Life[0], shows ded0 and leads to game over.
        bug.GetComponent<EnemyMove>().Eaten();
        Assert.False(music.isPlaying);
        Assert.Contains("poizun", Host.Played);
        Assert.False(Game.NowGame);
        Assert.False(Game.Life[0]);
        Assert.Equal("ded0", g.Players[0].Chara.GetComponent<SpriteRenderer>().sprite.name);
        AssertResultShown(g, "GameOver");
    }

    // J13
    [Fact]
    public void DigitCountdownShowsTheSecondsThenTimeUp()
    {
        GameScene g = Round(countdown: false);
        TimeCounter timer = null;
        Host.Build(() =>
        {
            // Two digit images (Ones at CountObj[0], Tens at [1]), sprites t0 to t9 from
            // GameScene.Sprites and a 12 s timer.
            timer = Make<TimeCounter>("TimeCounter");
            timer.Ent = g.End;
            timer.CountObj.Add(Make<Image>("Ones"));
            timer.CountObj.Add(Make<Image>("Tens"));
            timer.FirstNum = timer.CountObj[0].gameObject;
            timer.NumberSp.AddRange(GameScene.Sprites("t", 10));
            Host.Set(timer, "Timer", 12f);
        });
        Host.Step();
        // Before the round starts the ones digit is transparent.
        Assert.Equal(Color.clear, timer.CountObj[0].color);
        Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        Host.Step();
        // Once live the counter reads 11; three seconds later it reads 8 and the tens image is
        // cleared because one digit is enough.
        Assert.Equal("t1", timer.CountObj[1].sprite.name);
        Assert.Equal("t1", timer.CountObj[0].sprite.name);
        Host.Run(3);
        Assert.Equal("t8", timer.CountObj[0].sprite.name);
        Assert.Equal(Color.clear, timer.CountObj[1].color);
        // When time runs out, NowGame turns false, the counter destroys itself next frame and the
        // TimeUp result shows.
        Assert.True(Host.RunUntil(() => !Game.NowGame, 600));
        Host.Step();
        Assert.True(timer == null);
        AssertResultShown(g, "TimeUp");
    }

    [Fact]
    public void FrameCountdownAndVersusCounterEachEndTheRoundOnceAtTheirTime()
    {
        GameScene g = Round();
        TimerCountDown frame = null;
        Host.Build(() =>
        {
            Make<ItemIns>("ItemIns");
            frame = Make<TimerCountDown>("TimerCountDown");
            frame.Frame = Make<Image>("Frame").gameObject;
            frame.Timer = Make<Text>("Seconds").gameObject;
            frame.Fin = Make<Image>("Fin").gameObject;
        });
        // After 10.5 s the seconds text reads 20. The round must end 31 to 34 s after this start,
        // and the counter is gone one frame later.
        float start = Time.time;
        Host.Run(10.5f);
        Assert.Equal("20", frame.Timer.GetComponent<Text>().text);
        Assert.True(Host.RunUntil(() => !Game.NowGame, 60 * 25));
        Assert.InRange(Time.time - start, 31, 34);
        Host.Step();
        Assert.True(frame == null);

        VsMode vs = null;
        Host.Build(() =>
        {
            // VsMode is given objects TimeCounter01 to TimeCounter60 to work through.
            for (int i = 1; i <= 60; i++) Make<Transform>("TimeCounter" + i.ToString("00"));
            vs = Make<VsMode>("VsMode");
            vs.gameObject.AddComponent<SpriteRenderer>();
            vs.EndText = g.End.gameObject;
        });
        // With Vs and NowGame set, the round ends 60 to 62 s later, TimeCounter01 has been removed
        // and End shows TimeUp.
        Game.Vs = true;
        Game.NowGame = true;
        start = Time.time;
        Assert.True(Host.RunUntil(() => !Game.NowGame, 60 * 70));
        Assert.InRange(Time.time - start, 60, 62);
        Assert.Null(GameObject.Find("TimeCounter01"));
        Assert.Equal("TimeUp", g.End.GetComponent<SpriteRenderer>().sprite.name);
    }

    // J14
    [Fact]
    public void EscapePausesTheRoundAndTheMenuResumesIt()
    {
        GameScene g = Round();
        // Escape pauses the round: timeScale 0, NowGame false, the menu shown and the bottom
        // banner visible.
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.NowGame);
        Assert.True(g.Menu.gameObject.activeSelf);
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM).IsVisible);
        // The chara's swing angle must not change over ten paused frames.
        Vector3 swing = g.Players[0].Chara.transform.eulerAngles;
        Host.Step(10);
        Assert.Equal(swing, g.Players[0].Chara.transform.eulerAngles);

        // GameReStart undoes each of these and hides the banner again.
        g.Menu.GameReStart();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.NowGame);
        Assert.False(g.Menu.gameObject.activeSelf);
        Assert.False(AdMobBanner(AdManager.BANNER_POS.BOTTOM).IsVisible);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ResumeDuringTheCountdownLetsItFinishRetryReloadsAndTitleFades()
    {
        GameScene g = Round(countdown: false);
        Host.Run(1.1f);
        // Clearing IsPlay freezes the countdown text's scale mid-animation.
        g.Count.IsPlay = false;
        var held = g.Count.StartText[0].transform.localScale;
        Host.Run(1);
        Assert.Equal(held, g.Count.StartText[0].transform.localScale);
        // Resuming during the countdown leaves NowGame false until the countdown itself finishes.
        g.Menu.GameReStart();
        Assert.False(Game.NowGame);
        Assert.True(Host.RunUntil(() => Game.NowGame, 120));

        var before = g;
        // Retry must work from a paused state: two frames later timeScale is 1 and GameScene is
        // reloaded and recorded as BeforeSceneName. The old menu is destroyed and the new round
        // waits for its countdown.
        Time.timeScale = 0;
        g.Menu.Retry();
        Host.Step(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Equal("GameScene", Define.BeforeSceneName);
        Assert.True(before.Menu == null);
        Assert.False(Game.NowGame);

        Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        Host.Press(KeyCode.Escape);
        Host.Step();
        // From the pause menu, StageSelectJump reaches TitleScene within 60 frames.
        Object.FindObjectOfType<ButtonAction>().StageSelectJump();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TitleScene", 60));
    }
}
