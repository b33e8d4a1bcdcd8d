/*
 * Result-screen and versus-round tests for the same game, run on rounds made by the GameTest Round
 * helper. ScorePanel, Crowns and Ranking build the result objects a test needs under a parent: a
 * score counter with its digit images, three crowns tied to a score, and one frame per player that
 * a ranking sorts. They must be called inside Host.Build, and several tests keep the parent
 * inactive until set-up is done and then activate it. The checks cover saved best scores, digit
 * sprites, crown counts, win, loss and out marks, frame order and positions, and team totals.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : GameTest
{
    /// <summary>
    /// Returns null instead of throwing when the image has no sprite, so digit checks compare
    /// against null rather than failing early.
    /// </summary>
    static string DigitSprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite?.name;

    /// <summary>A score panel under the result: ScoreText with its "Number&lt;Type&gt;NN" digit images.</summary>
    static ScoreText ScorePanel(Component parent, Point point, int player, string type)
    {
        var score = Child<ScoreText>(parent, "ScoreText" + player);
        score.NumSprite = GameScene.Sprites("s", 10);
        score.NewRecord = Child<Transform>(score, "NewRecord").gameObject;
        score.WinObj = Child<Transform>(score, "Win").gameObject;
        score.DecisionObj = Child<Image>(score, "Decision").gameObject;
        score.WinSp = new Sprite { name = "win" };
        score.LossSp = new Sprite { name = "loss" };
        score.OutSp = new Sprite { name = "out" };
        score.PointSc = point;
        score.PlayerNum = player;
        Host.Set(score, "Type", type);
        // The six digit images go under the parent, not under the score, named for example
        // "NumberScore00" to "NumberScore05"; the tests treat index 00 as the lowest digit.
        for (int i = 0; i < 6; i++) Child<Image>(parent, "Number" + type + i.ToString("00"));
        return score;
    }

    static RankIns Crowns(Component parent, ScoreText score, Point point)
    {
        // Each of the three crowns gets its own ParticleSystem and CrownSize, so tests can count
        // awarded crowns by playing particles.
        var rank = Child<RankIns>(parent, "Rank");
        for (int i = 0; i < 3; i++)
        {
            rank.Rank[i] = Child<Image>(rank, "Crown" + i).gameObject;
            rank.Rank[i].AddComponent<ParticleSystem>();
            rank.Rank[i].AddComponent<CrownSize>();
        }
        rank.CountUp = score;
        rank.PointSc = point;
        return rank;
    }

    /// <summary>A frame per player counting up its score, and the ranking that sorts the frames.</summary>
    static RankSortIns Ranking(Transform parent, GameScene g, int players)
    {
        var frames = new GameObject[players];
        for (int i = 0; i < players; i++)
        {
            frames[i] = Child<Transform>(parent, "Frame" + i).gameObject;
            // Frames start 100 units apart, so frame index i sits at y = -100 * i, and sorting is
            // checked by position.
            frames[i].transform.localPosition = new Vector3(0, -100 * i, 0);
            var text = Child<VSResultText>(frames[i].transform, "Count" + i);
            // Each frame's counter reads from its player's digit display.
            text.Launcher = g.Players[i].Digits.gameObject;
            Host.Set(text, "Type", "Count" + i);
        }
        var sort = Child<RankSortIns>(parent, "Sort");
        sort.Frame = frames;
        Host.Set(sort, "Length", players);
        sort.Gold = Child<Transform>(sort, "Gold").gameObject;
        // Four silver and five other slots are filled; the rank tests check at most the first
        // three silvers.
        for (int i = 0; i < 4; i++) sort.Silber[i] = Child<Transform>(sort, "Silver" + i).gameObject;
        for (int i = 0; i < 5; i++) sort.Other[i] = Child<Transform>(sort, "Other" + i).gameObject;
        return sort;
    }

    // J15
    [Fact]
    public void OnePlayerResultCountsUpKeepsANewBestWithCrownsAndOffersMenuAndRetry()
    {
        var g = Round();
        Game.Type = "Type1A";
        // The stored best is 3000 and the round ends at 6000, so a new best must be saved with the
        // "newrecord" sound and the NewRecord mark.
        PlayerPrefs.SetInt("Type1A", 3000);
        ScoreText score = null;
        RankIns rank = null;
        ResultButton buttons = null;
        Host.Build(() =>
        {
            score = ScorePanel(g.Result.transform, g.Players[0].Point, 0, "Score");
            rank = Crowns(g.Result.transform, score, g.Players[0].Point);
            var best = Child<BestScore>(g.Result.transform, "BestScore");
            best.NumSprite = GameScene.Sprites("b", 10);
            Host.Set(best, "Type", "Best");
            for (int i = 0; i < 6; i++) Child<Image>(best, "NumberBest" + i.ToString("00"));
            buttons = Child<ResultButton>(g.Result.transform, "Buttons");
        });
        g.Players[0].Point.ScoreUp(6000);
        g.Crosses.EndIns();

        Assert.True(Host.RunUntil(() => g.Result.activeSelf, 300));
        Assert.Equal(6000, PlayerPrefs.GetInt("Type1A"));
        Assert.True(score.NewRecord.activeSelf);
        Assert.Contains("newrecord", Host.Played);
        Assert.True(Host.RunUntil(() => score.Finish, 120));
        // 6000 is shown as s0, s0, s0, s6 from lowest digit up, and the fifth digit is fully
        // transparent, so leading zeros are hidden.
        Assert.Equal(new[] { "s0", "s0", "s0", "s6" }, Enumerable.Range(0, 4).Select(i => DigitSprite("NumberScore0" + i)));
        Assert.Equal(0, GameObject.Find("NumberScore04").GetComponent<Image>().color.a);
        Host.Run(1);
        // 6000 is above 5000 but not 10000, so only crown 0 becomes opaque with particles, crown 1
        // stays transparent, and the crown ends near scale one.
        Assert.True(rank.Rank[0].GetComponent<Image>().color.a >= 1);
        Assert.True(rank.Rank[0].GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0f, rank.Rank[1].GetComponent<Image>().color.a);
        Assert.Equal(Vector3.one, rank.Rank[0].transform.localScale, new VectorNear());
        Assert.Equal("b6", DigitSprite("NumberBest03"));

        // Retry must reload GameScene and reach play again within 300 frames.
        buttons.Retry();
        Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestAndMenuFadesToTheTitle()
    {
        var g = Round();
        Game.Type = "Type2A";
        PlayerPrefs.SetInt("Type2A", 9000);
        ScoreText score = null;
        Host.Build(() => score = ScorePanel(g.Result.transform, g.Players[0].Point, 0, "Score"));
        // 800 is below the stored 9000, so the best stays and no new-record mark or sound appears.
        g.Players[0].Point.ScoreUp(800);
        g.Crosses.Ded_Poizun();
        Assert.True(Host.RunUntil(() => score.Finish, 600));
        Assert.Equal(9000, PlayerPrefs.GetInt("Type2A"));
        Assert.False(score.NewRecord.activeSelf);
        Assert.DoesNotContain("newrecord", Host.Played);
        Make<ResultButton>("Buttons").Menu();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TitleScene", 60));
    }

    [Theory]
    [InlineData(5000, 0)]
    [InlineData(5001, 1)]
    [InlineData(10001, 2)]
    [InlineData(15001, 3)]
    public void CrownsAreGivenAboveFiveTenAndFifteenThousand(int points, int crowns)
    {
        Managers();
        var point = Make<Point>("Point");
        point.Score = points;
        // The panel starts inactive and is activated only after the score and crowns are wired, so
        // the result objects see the final score when it is enabled.
        var panel = new GameObject("Result");
        panel.SetActive(false);
        RankIns rank = null;
        Host.Build(() => rank = Crowns(panel.transform, ScorePanel(panel.transform, point, 0, "Score"), point));
        panel.SetActive(true);
        Host.Run(3);
        // Crowns are counted two ways: crowns with particles playing, and crowns whose colour has
        // a blue component of 0. For example 5000 gives none and 5001 gives one.
        Assert.Equal(crowns, rank.Rank.Count(r => r.GetComponent<ParticleSystem>().isPlaying));
        Assert.Equal(crowns, rank.Rank.Count(r => r.GetComponent<Image>().color.b == 0));
    }

    // J16
    [Fact]
    public void VersusPlayersShootTheirOwnTonguesAndAPoisonedPlayerIsOut()
    {
        var g = Round(2, "GameScene2P");
        var (a, b) = (g.Players[0], g.Players[1]);
        // The insect is placed in player b's reach and frozen, so only b's tongue can score it.
        var bug = g.Insect(InsectPrefab(), b.Reach);
        bug.GetComponent<EnemyMove>().SPEED = Vector2.zero;
        Host.Step();
        b.Button.OnButton();
        Host.Step();
        // b's button moves only b's tongue, and a's keeps moving; b then earns 200 for the insect.
        Assert.False(b.Laser.GetComponent<SyringeRote>().Move);
        Assert.True(a.Laser.GetComponent<SyringeRote>().Move);
        Assert.True(Host.RunUntil(() => b.Point.Score == 200 && bug == null, 300));
        Assert.Equal(0, a.Point.Score);

        var egg = g.Insect(InsectPrefab("Hart"), a.Reach);
        a.Point.ScoreUp(400);
        Host.Step();
        // The "Hart" item resets a's 400 points and its digits to 0, and PussScore reports -1.
        Host.Trigger(a.Tip, egg.GetComponent<Collider2D>());
        Assert.Equal(0, a.Point.Score);
        Assert.Equal(0, a.Digits.Number);
        Assert.Equal(-1, a.Point.PussScore());

        var poison = g.Insect(InsectPrefab("Enemy", 1), a.Reach);
        Host.Step();
        // The poison insect kills player 0 only; the round stops with the "ded0" sprite and a
        // GameOver end sprite, and a's button then stays at scale one.
        Host.Trigger(a.Tip, poison.GetComponent<Collider2D>());
        Assert.True(Host.RunUntil(() => poison == null, 300));
        Assert.False(Game.Life[0]);
        Assert.True(Game.Life[1]);
        Assert.Equal("ded0", a.Chara.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(AudioManager.Instance.GetComponent<AudioSource>().isPlaying);
        Assert.False(Game.NowGame);
        Assert.Equal("GameOver", g.End.GetComponent<SpriteRenderer>().sprite.name);
        a.Button.OnButton();
        Assert.Equal(Vector3.one, a.Button.transform.localScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FourPlayerRoundEndsOnlyWhenOneOrNoneIsLeft()
    {
        var g = Round(4, "GameScene4P");
        // Each pass kills one more player and calls Decision; the round keeps going while two or
        // more are alive and stops after the third death.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(Game.NowGame);
            Game.Life[i] = false;
            DedConductor.Instance.Decision();
        }
        Assert.False(Game.NowGame);
        Assert.Same(g.Players[3].Button.gameObject, g.Players[3].Button.BuutonSp);
    }

    // J17
    [Fact]
    public void VersusResultMarksTheWinnerRanksTheFramesAndTotalsTheTeam()
    {
        var g = Round(4, "GameScene4P");
        Game.Type = "Type4VS";
        // Players 1 and 3 tie at 1400, so both get the win mark and a silver, no gold is shown,
        // and the frames sort as 1, 3, 0, 2.
        int[] points = { 600, 1400, 200, 1400 };
        var panel = Child<VsResultSelect>(g.Result.transform, "VsResult");
        GameObject four = null;
        RankSortIns sort = null;
        Decision decision = null;
        ScoreText[] scores = new ScoreText[4];
        PointText team = null;
        Host.Build(() =>
        {
            panel.Result2 = Child<Transform>(panel, "Result2").gameObject;
            four = panel.Result4 = Child<Transform>(panel, "Result4").gameObject;
            decision = Child<Decision>(four.transform, "Decision");
            sort = Ranking(four.transform, g, 4);
            for (int i = 0; i < 4; i++)
            {
                scores[i] = ScorePanel(sort.Frame[i].transform, g.Players[i].Point, i, "P" + i);
                decision.StArray.Add(scores[i]);
            }
            team = Child<PointText>(four.transform, "Team");
            team.gameObject.AddComponent<Text>();
            team.One = true;
            // The team total sums players 0 and 1: 600 + 1400 = 2000.
            team.Syuuter = new[] { g.Players[0].Point.gameObject, g.Players[1].Point.gameObject };
        });
        for (int i = 0; i < 4; i++) g.Players[i].Point.ScoreUp(points[i]);
        Host.Run(1);
        Game.NowGame = false;
        g.End.Finish(true);

        Assert.True(Host.RunUntil(() => g.Result.activeSelf, 300));
        Assert.False(panel.Result2.activeSelf);
        Assert.True(Host.RunUntil(() => scores.All(s => s.Finish), 120));
        Host.Step();
        Assert.Equal(new[] { false, true, false, true }, scores.Select(s => s.WinObj.activeSelf));
        Assert.Equal(new[] { "Frame1", "Frame3", "Frame0", "Frame2" }, sort.Frame.Select(f => f.name));
        Assert.Equal(0, sort.Frame[0].transform.localPosition.y);
        // Frame2 is last after the sort, so it moves to y = -300, the fourth slot of 100 each.
        Assert.Equal(-300, GameObject.Find("Frame2").transform.localPosition.y);
        Assert.True(Host.RunUntil(() => sort.Silber[0].activeSelf, 120));
        Assert.True(sort.Silber[1].activeSelf && !sort.Silber[2].activeSelf);
        Assert.False(sort.Gold.activeSelf);
        Assert.Equal("2000", team.GetComponent<Text>().text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TwoPlayerResultShowsWinLossOrOutAndNobodyWinsAtZero()
    {
        var g = Round(2, "GameScene2P");
        ScoreText[] scores = new ScoreText[2];
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        Host.Build(() =>
        {
            // Both scores are 0 when the panel first opens, so nobody gets a win mark.
            for (int i = 0; i < 2; i++) scores[i] = ScorePanel(panel.transform, g.Players[i].Point, i, "P" + i);
            Child<Decision>(panel.transform, "Decision").StArray.AddRange(scores);
        });
        panel.SetActive(true);
        Host.Run(1);
        Assert.All(scores, s => Assert.False(s.WinObj.activeSelf));

        panel.SetActive(false);
        // Each mark check is run by turning the panel off and on again, since the decision is
        // shown again on each enable.
        g.Players[0].Point.DedAllLost();
        panel.SetActive(true);
        Assert.Equal("out", scores[0].DecisionObj.GetComponent<Image>().sprite.name);

        panel.SetActive(false);
        Game.Life[1] = false;
        panel.SetActive(true);
        Assert.Equal("win", scores[0].DecisionObj.GetComponent<Image>().sprite.name);
        Assert.Equal("loss", scores[1].DecisionObj.GetComponent<Image>().sprite.name);

        // Toggling the select object makes it choose again: a versus type with "2B" shows Result2
        // only, and "Type1A" shows neither panel.
        Game.Type = "Type2BVS";
        var select = Make<VsResultSelect>("VsResult");
        select.Result2 = new GameObject("Result2");
        select.Result4 = new GameObject("Result4");
        select.gameObject.SetActive(false);
        select.gameObject.SetActive(true);
        Assert.True(select.Result2.activeSelf && !select.Result4.activeSelf);
        Game.Type = "Type1A";
        select.gameObject.SetActive(false);
        select.gameObject.SetActive(true);
        Assert.False(select.Result2.activeSelf || select.Result4.activeSelf);
    }

    [Fact]
    public void ASingleTopScoreGetsGoldAndASinglePlayerTextShowsItsScore()
    {
        var g = Round(2, "GameScene2P");
        // 300 against 700 gives a single top score, so Frame1 goes first and gets gold with no
        // silver.
        g.Players[0].Point.ScoreUp(300);
        g.Players[1].Point.ScoreUp(700);
        Host.Run(1);
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        RankSortIns sort = null;
        PointText single = null;
        Host.Build(() =>
        {
            sort = Ranking(panel.transform, g, 2);
            single = Child<PointText>(panel.transform, "Score");
            single.gameObject.AddComponent<Text>();
            single.Syuuter = new[] { g.Players[1].Point.gameObject };
        });
        panel.SetActive(true);
        Assert.Equal("Frame1", sort.Frame[0].name);
        Assert.True(Host.RunUntil(() => sort.Gold.activeSelf, 120));
        Assert.False(sort.Silber[0].activeSelf);
        Assert.Equal("700", single.GetComponent<Text>().text);
    }
}

/// <summary>
/// Treats vectors as equal when they are less than 0.05 apart; GetHashCode returns a constant so
/// every comparison falls through to Equals.
/// </summary>
class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
{
    public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.05f;
    public int GetHashCode(Vector3 v) => 0;
}
