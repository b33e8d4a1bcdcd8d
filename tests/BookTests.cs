/*
 * Exercises the picture-book scene: owned and unowned fish, the card that slides in on a tap, the
 * first-visit help, the octopus's own movement and the debug buttons. Book registers a hundred
 * fish prefabs as resources, loads the scene and builds its spawner, card, help and debug button
 * into the shared fields. Spawn then clones one of those prefabs with a ColFishMove and steps a
 * frame. Each test calls Book first, and ownership lives in PlayerPrefs keys such as Fish08, set
 * directly or through the debug button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BookTests : GameTest
{
    /// <summary>
    /// Reassigned by every Book call, so a test that calls Book twice sees only the second scene's
    /// objects.
    /// </summary>
    ColPanel card;
    StartPanel help;
    DebugButton debug;

    /// <summary>
    /// Registers the prefabs before loading so that the scene finds them by resource path when it
    /// starts.
    /// </summary>
    void Book(bool firstVisit = false)
    {
        Managers();
        // Names run Fish00 to Fish99 through the two-digit format; for example, i = 5 gives
        // Fish05, the name Spawn loads and the card assertions expect.
        for (int i = 0; i < 100; i++)
        {
            var fish = Host.Prefab("Fish" + i.ToString("00"));
            fish.AddComponent<SpriteRenderer>();
            fish.AddComponent<BoxCollider2D>();
            // Only prefab 34 gets PersonalityMove, the one the octopus test spawns.
            if (i == 34) fish.AddComponent<PersonalityMove>();
            Host.Resource("MoveFish/" + fish.name, fish);
        }
        // Skipped on a first visit so First is unset when the scene starts; the help test then
        // checks that the scene wrote 1 itself.
        if (!firstVisit) PlayerPrefs.SetInt("First", 1);
        Host.Load("Picturebook");
        Host.Build(() =>
        {
            MainCamera();
            var spawner = Make<ColFishIns>("FishIns");
            Host.Set(spawner, "TimeInterval", 3f);
            card = Make<ColPanel>("FishPanel");
            card.gameObject.AddComponent<Image>();
            // Off-screen start position; the first test expects the card back at exactly this
            // point after it closes.
            card.transform.localPosition = new Vector3(-1500, 0, -800);
            card.Back = new GameObject("Back");
            help = card.gameObject.AddComponent<StartPanel>();
            help.FishIns = spawner.gameObject;
            help.Panel = new GameObject("Panel");
            help.Help = new Sprite { name = "help" };
            debug = Make<DebugButton>("Debug");
        });
        // One frame so the built objects run their start before the test acts.
        Host.Step();
    }

    /// <summary>
    /// Finds every ColFishMove in the scene, whether it came from the spawner or from Spawn.
    /// </summary>
    static ColFishMove[] Fish() => Object.FindObjectsOfType<ColFishMove>();

    static ColFishMove Spawn(int number, Vector3 at)
    {
        // Loads the prefab Book registered (number 5 loads MoveFish/Fish05) at the given point;
        // the step lets the new ColFishMove run a frame before the caller reads it.
        var fish = (GameObject)Object.Instantiate(Resources.Load<GameObject>("MoveFish/Fish" + number.ToString("00")), at, Quaternion.identity);
        fish.AddComponent<ColFishMove>();
        Host.Step();
        return fish.GetComponent<ColFishMove>();
    }

    // J18
    [Fact]
    public void OwnedFishSwimAndATapSlidesItsCardInAndOut()
    {
        Book();
        // Marks fish as owned, so the spawned Fish05 is white and opens its card.
        debug.FishComp();
        Host.Step();
        Assert.NotEmpty(Fish());
        var fish = Spawn(5, new Vector3(2, 1, 5));
        // After half a second, the fish must have left x = 2.
        Host.Run(0.5f);
        Assert.NotEqual(2, fish.transform.position.x);
        Assert.Equal(Color.white, fish.GetComponent<SpriteRenderer>().color);

        // A tap on an owned fish puts that fish's name on the card image and hides Back; after 1.1
        // s the card must sit at x = 0.
        Host.Click(Host.ToScreen(fish.transform.position));
        Host.Step();
        Assert.Equal("Fish05", card.GetComponent<Image>().sprite.name);
        Assert.False(card.Back.activeSelf);
        Host.Run(1.1f);
        Assert.Equal(0, card.transform.localPosition.x);
        // PanelDes starts the slide out, and Ok is polled for up to 180 frames. The card must then
        // be back at its start with Back shown, and 30 more frames must not move it.
        card.PanelDes();
        Assert.True(Host.RunUntil(() => card.Ok, 180));
        Assert.Equal(new Vector3(-1500, 0, -800), card.transform.localPosition);
        Assert.True(card.Back.activeSelf);
        Host.Step(30);
        Assert.Equal(-1500, card.transform.localPosition.x);

        // The ColBack is made after the load with Stage SelectScene, and BackStage must reach that
        // scene within 60 frames with no errors logged.
        Make<ColBack>("Back").Stage = "SelectScene";
        Object.FindObjectOfType<ColBack>().BackStage();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "SelectScene", 60));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UnownedFishAreBlackAndNothingOpensWhileACardOrTheHelpShows()
    {
        Book();
        // Fish07 is never owned in this run, so it is black and a tap leaves the card sprite null.
        var dark = Spawn(7, new Vector3(0, 2, 5));
        Assert.Equal(Color.black, dark.GetComponent<SpriteRenderer>().color);
        Host.Click(Host.ToScreen(dark.transform.position));
        Host.Step();
        Assert.Null(card.GetComponent<Image>().sprite);

        // Fish08 is owned, but after card.Hit a tap on it still opens nothing.
        PlayerPrefs.SetInt("Fish08", 1);
        var owned = Spawn(8, new Vector3(0, -2, 5));
        card.Hit();
        Host.Click(Host.ToScreen(owned.transform.position));
        Host.Step();
        Assert.Null(card.GetComponent<Image>().sprite);
        // While the help shows, its sprite is on the card and the spawner is hidden, and a tap on
        // an owned fish leaves the help in place.
        help.CollectHelp();
        Assert.Equal("help", card.GetComponent<Image>().sprite.name);
        Assert.False(help.FishIns.activeSelf);
        Host.Click(Host.ToScreen(owned.transform.position));
        Host.Step();
        Assert.Equal("help", card.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HelpShowsOnTheFirstVisitOnlyAndATapOrTHidesIt()
    {
        // On a first visit the help shows at load, the spawner is off and First becomes 1;
        // pressing T hides the help and brings the spawner back.
        Book(firstVisit: true);
        Assert.Equal("help", card.GetComponent<Image>().sprite.name);
        Assert.False(help.FishIns.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("First"));
        Host.Press(KeyCode.T);
        Host.Step();
        Assert.True(help.FishIns.activeSelf);
        Assert.False(help.Display);

        // The second load is not a first visit, so the card starts empty and the spawner active.
        Book();
        Assert.Null(card.GetComponent<Image>().sprite);
        Assert.True(help.FishIns.activeSelf);
    }

    [Fact]
    public void TheOctopusJumpsThenSinksItsOwnWay()
    {
        Book();
        // Fish34 carries PersonalityMove. After 0.5 s it must be left of -0.9 and above 0.4, and
        // by 1.2 s it must show Fish34_4. Over the next half second it must sink 0.5 in y with x
        // unchanged, and after 0.8 s more it must show Fish34_1.
        var octopus = Spawn(34, new Vector3(0, 0, 5));
        Host.Run(0.5f);
        Assert.True(octopus.transform.position.x < -0.9f);
        Assert.True(octopus.transform.position.y > 0.4f);
        Host.Run(0.7f);
        Assert.Equal("Fish34_4", octopus.GetComponent<SpriteRenderer>().sprite.name);
        float x = octopus.transform.position.x, y = octopus.transform.position.y;
        Host.Run(0.5f);
        Assert.Equal(y - 0.5f, octopus.transform.position.y, 1);
        Assert.Equal(x, octopus.transform.position.x, 3);
        Host.Run(0.8f);
        Assert.Equal("Fish34_1", octopus.GetComponent<SpriteRenderer>().sprite.name);

        // In a round, one that came in on the left goes right, as EnemyMove.CharaMove 1 says.
        Host.Load("GameScene");
        Game.NowGame = true;
        var prefab = InsectPrefab();
        prefab.name = "Fish34";
        prefab.AddComponent<PersonalityMove>();
        // Starting at x = -8, it must pass -7.1 within half a second, a gain of more than 0.9.
        var fromLeft = (GameObject)Object.Instantiate(prefab, new Vector3(-8, 0, 5), Quaternion.identity);
        fromLeft.GetComponent<EnemyMove>().CharaMove = 1;
        Host.Run(0.5f);
        Assert.True(fromLeft.transform.position.x > -7.1f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DebugButtonsOwnAllResetAllAndResetTheBestScores()
    {
        Book();
        debug.FishComp();
        // FishComp must set Fish01 to Fish49 to 1.
        Assert.All(Enumerable.Range(1, 49), i => Assert.Equal(1, PlayerPrefs.GetInt("Fish" + i.ToString("00"))));
        debug.FishReset();
        // The default of 1 makes a missing key fail, so FishReset must store 0 rather than delete
        // the key; the same holds for the score keys below, Type4 after being set to 900 and
        // Type1A.
        Assert.Equal(0, PlayerPrefs.GetInt("Fish49", 1));
        PlayerPrefs.SetInt("Type4", 900);
        debug.HightScoreReset();
        Assert.Equal(0, PlayerPrefs.GetInt("Type4", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("Type1A", 1));
    }
}
