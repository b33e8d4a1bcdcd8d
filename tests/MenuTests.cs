/*
 * UI and menu behaviour tests for a chameleon game, run through the shared GameTest harness: each
 * builds a scene's objects in Host.Build, advances frames with Host.Step, Host.Run or
 * Host.RunUntil, and then checks transforms, sprites, loaded level names, played sounds, ad banner
 * state and saved preferences. HelpScene and ReadBothPages hold the help panel set-up and page
 * checks shared by the three help tests. Shutter builds the up and down shutter objects used by
 * the select-scene and transition tests. Most tests end by asserting that Host.Errors is empty, so
 * an exception in any frame fails them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Set by HelpScene and then read by ReadBothPages and the help tests; each call to HelpScene
    /// replaces it.
    /// </summary>
    HelpPanel help;

    /// <summary>
    /// Loads the named scene and builds a help panel with a Page image and two sprites per
    /// language, named "ja1"/"ja2" and "en1"/"en2", so ReadBothPages can tell the language and page
    /// from the sprite name alone.
    /// </summary>
    void HelpScene(string scene)
    {
        Managers();
        Host.Load(scene);
        Host.Build(() =>
        {
            help = Make<HelpPanel>("HelpPanel");
            help.Page = Child<Image>(help, "Page");
            help.Help = new[] { new Sprite { name = "ja1" }, new Sprite { name = "ja2" } };
            help.Help_En = new[] { new Sprite { name = "en1" }, new Sprite { name = "en2" } };
        });
        // One frame runs so the panel's start-up code has run before any test presses a button.
        Host.Step();
    }

    /// <summary>The opened panel grows to full size on page one, turns to page two, and the next turn closes it.</summary>
    void ReadBothPages(string language)
    {
        // 1.2 seconds is long enough for the opening animation to reach full scale; the second
        // wait gives the closing animation the same time to shrink it to zero.
        Host.Run(1.2f);
        Assert.Equal(Vector3.one, help.transform.localScale);
        Assert.Equal(language + "1", help.Page.sprite.name);
        help.PageChange();
        Assert.Equal(language + "2", help.Page.sprite.name);
        // There are only two pages, so turning past the second closes the panel instead of showing
        // a third.
        help.PageChange();
        Host.Run(1.2f);
        Assert.Equal(Vector3.zero, help.transform.localScale);
        Assert.False(help.IsDisplay);
    }

    // J02
    [Fact]
    public void TitleLifeShrinksTheChameleonGrabsALetterAndSendsInsects()
    {
        Managers();
        // With the interstitial percent at 100 and the other ratio at 99, the title start is
        // expected to show exactly one interstitial and the text pop-up, as asserted after the
        // first second.
        Ads.I_MOBILE_PERCENTAGE = 99;
        Ads.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 100;
        SizeDown chara = null;
        SpriteRenderer letter = null;
        GameObject tongue = null, title = null;
        Host.Load("TitleScene");
        Host.Build(() =>
        {
            MainCamera();
            chara = Make<SizeDown>("Chameleon");
            chara.gameObject.AddComponent<SpriteRenderer>();
            // The chameleon starts at scale 4 with a Down value of 3, so after one second its x
            // scale must be 2.5 or less.
            chara.transform.localScale = Vector3.one * 4;
            chara.AiLeft = Child<Transform>(chara, "AiLeft").gameObject;
            chara.AiRight = Child<Transform>(chara, "AiRight").gameObject;
            Host.Set(chara, "Down", 3f);
            var act = chara.gameObject.AddComponent<StartCharaAct>();
            act.AiCenter = Child<Transform>(chara, "AiCenter").gameObject;
            tongue = act.Tong = Child<Transform>(chara, "Tong").gameObject;
            letter = Sprite("TitleLog0");
            letter.transform.position = new Vector3(2, 3, 0);
            act.TitleLog.Add(letter.gameObject);
            act.TitleLog.Add(Sprite("TitleLog1").gameObject);
            act.CharaSp.Add(new Sprite { name = "mouth shut" });
            act.CharaSp.Add(new Sprite { name = "mouth open" });
            title = Make<StartTitleMove>("Title").gameObject;
            Host.Set(title.GetComponent<StartTitleMove>(), "SPEED", 2f);
            var insects = Make<StartCharaIns>("Insects");
            Host.Set(insects, "TimeInterval", 3f);
            insects.Insect.Add(InsectPrefab());
        });

        // Besides the shrink, the first second checks that the left eye sits 1/16 away from its
        // rest point (0.52, 0.49), that the title has moved, that only the bottom-left banner
        // exists, and that spawned title insects carry no EnemyMove.
        Host.Run(1);
        Assert.True(chara.transform.localScale.x <= 2.5f);
        Assert.Equal(1 / 16f, Vector3.Distance(chara.AiLeft.transform.localPosition, new Vector3(0.52f, 0.49f, 0)), 3);
        Assert.NotEqual(0, title.transform.position.y);
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM_LEFT).IsVisible);
        Assert.Null(AdMobBanner(AdManager.BANNER_POS.BOTTOM));
        Assert.Equal(1, AdMob.InterstitialShows);
        Assert.Contains("spot-text", IMobile.Shown);
        var bugs = Object.FindObjectsOfType<StartCharaMove>();
        Assert.NotEmpty(bugs);
        Assert.All(bugs, b => Assert.Null(b.GetComponent<EnemyMove>()));

        // This seed grabs letter 0 at 5 s, then letter 1 at 10 s while letter 0 still grows back.
        Random.InitState(3);
        // At 5.5 s the chameleon has opened its mouth and stretched its tongue; at 9 s letter 0
        // has shrunk and the mouth is shut again after the "eat" sound; at 11 s letter 0 is back
        // at (2, 3, 0) at full scale.
        Host.Run(4.5f);
        Assert.Equal("mouth open", chara.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(tongue.transform.localScale.y > 0);
        Host.Run(3.5f);
        Assert.True(letter.transform.localScale.x < 1);
        Assert.Equal("mouth shut", chara.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("eat", Host.Played);
        Host.Run(2);
        Assert.Equal(new Vector3(2, 3, 0), letter.transform.position);
        Assert.Equal(Vector3.one, letter.transform.localScale);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Built without Host.Load, so it runs in whatever scene the harness starts in.
    /// </summary>
    [Fact]
    public void EyesFollowTheTouchOrPointerAndTitleInsectsTurnWhenClicked()
    {
        Managers();
        SizeDown chara = null;
        StartAIRota eye = null;
        StartCharaMove bug = null;
        Host.Build(() =>
        {
            MainCamera();
            chara = Make<SizeDown>("Chameleon");
            chara.transform.localScale = Vector3.one * 2;
            chara.AiLeft = Child<Transform>(chara, "AiLeft").gameObject;
            chara.AiRight = Child<Transform>(chara, "AiRight").gameObject;
            eye = Make<StartAIRota>("Eye");
            eye.Center = new GameObject("Center");
            bug = Make<StartCharaMove>("Bug");
            bug.gameObject.AddComponent<BoxCollider2D>();
            bug.transform.position = new Vector3(0, -3, 0);
        });
        Host.Step();

        // A touch far above the chameleon pushes the left eye up to about its rest height 0.49
        // plus the 1/16 offset, less a small tolerance.
        Host.Touch(Host.ToScreen(new Vector3(0, 50, 0)));
        Host.Step();
        Assert.True(chara.AiLeft.transform.localPosition.y > 0.49f + 1 / 16f - 0.01f);
        // A held pointer far to the left moves the eye to x = -1/3, so the eye is clamped to a
        // radius of 1/3 around its centre.
        Host.Mouse(Host.ToScreen(new Vector3(-50, 0, 0)), true);
        Host.Step();
        Assert.Equal(-1 / 3f, eye.transform.localPosition.x, 3);
        Host.Mouse(Vector2.zero, false);
        // After release and 30 frames the eye is still 1/3 from the centre, so it stays on the
        // edge rather than returning to the middle.
        Host.Step(30);
        Assert.Equal(1 / 3f, eye.transform.localPosition.magnitude, 2);

        int before = bug.CharaMove;
        // Clicking the insect flips CharaMove and its y rotation follows: 180 degrees when
        // CharaMove is 1, otherwise 0.
        Host.Click(Host.ToScreen(bug.transform.position));
        Host.Step();
        Assert.NotEqual(before, bug.CharaMove);
        Assert.Equal(bug.CharaMove == 1 ? 180 : 0, bug.transform.localEulerAngles.y, 1);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TitleStartSwitchesBannersAndShowsTheTextPopUpOncePerRun()
    {
        Managers();
        Language("ja-JP");
        // The insect spawner is built twice to stand for two title visits in one run; the text
        // pop-up must be shown only once and its single view must still be visible.
        for (int visit = 0; visit < 2; visit++)
        {
            Host.Build(() => Make<StartCharaIns>("Insects").Insect.Add(InsectPrefab()));
            Host.Step();
        }
        Assert.Single(IMobile.Shown, s => s == "spot-text");
        Assert.True(IMobile.ViewVisible.Values.Single());
        Assert.Empty(Host.Errors);
    }

    // J03
    [Fact]
    public void HelpOpensTurnsToPageTwoClosesAndPutsTheBannerBack()
    {
        HelpScene("TitleScene");
        SceneJump jump = null;
        Host.Build(() => { jump = Make<SceneJump>("Buttons"); jump.HpSc = help; });
        // The bottom-left banner is shown first so the test can see help hide it and closing help
        // bring it back.
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, true);

        jump.Button_Help();
        Assert.False(AdMobBanner(AdManager.BANNER_POS.BOTTOM_LEFT).IsVisible);
        // The default system language gives the "en" pages; the pause-menu test sets "ja-JP" and
        // gets "ja".
        ReadBothPages("en");
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM_LEFT).IsVisible);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HelpFromThePauseMenuUsesTheBottomBannerAndJapanesePages()
    {
        Language("ja-JP");
        HelpScene("GameScene");
        ButtonAction buttons = null;
        Host.Build(() =>
        {
            buttons = Make<ButtonAction>("PauseMenu");
            buttons.VolObj = Child<Image>(buttons, "Vol").gameObject;
            buttons.HpSc = help;
        });
        Host.Step();
        // From the pause menu the bottom banner is used; the ad view that is checked is the single
        // entry in IMobile.ViewVisible.
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

        buttons.Help();
        Assert.False(IMobile.ViewVisible.Values.Single());
        ReadBothPages("ja");
        Assert.True(IMobile.ViewVisible.Values.Single());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HelpButtonIsIgnoredWhileThePanelShows()
    {
        HelpScene("TitleScene");
        SceneJump jump = null;
        Host.Build(() => { jump = Make<SceneJump>("Buttons"); jump.HpSc = help; });
        jump.Button_Help();
        // Half a second into the opening animation the scale is recorded; a second press must
        // neither restart nor reverse it, so the scale keeps growing and the "touch" sound plays
        // only once.
        Host.Run(0.5f);
        float grown = help.transform.localScale.x;
        jump.Button_Help();
        Host.Step();
        Assert.True(help.transform.localScale.x > grown);
        Assert.Single(Host.Played, s => s == "touch");
    }

    // J04
    [Fact]
    public void TitleLinksOpenTheStoreShareAndStartTheSelectScene()
    {
        Managers();
        SceneJump jump = null;
        Host.Build(() => jump = Make<SceneJump>("Buttons"));
        Host.Step();

        // Each of the three buttons plays "touch", counted at the end; the store link is checked
        // only by its prefix and the share text by its English opening.
        jump.Button_Lormerio();
        Assert.StartsWith("https://play.google.com/store/apps/dev?id=", Host.OpenedURLs.Single());
        jump.Button_SocialConnect();
        Assert.StartsWith("Hungry chameleon of lunch time!", Singleton<SocialConnector>.instance.Shared.Single());
        jump.Button_Start();
        // Button_Start reaches SelectScene through a fade, so it is polled for up to 60 frames
        // rather than checked at once.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "SelectScene", 60));
        Assert.Equal(3, Host.Played.Count(s => s == "touch"));
    }

    [Fact]
    public void ShareTextIsJapaneseOnAJapaneseSystem()
    {
        // Language is set before Managers, so the share text is picked as Japanese.
        Language("ja-JP");
        Managers();
        Make<SceneJump>("Buttons").Button_SocialConnect();
        Assert.StartsWith("腹ペコカメレオン", Singleton<SocialConnector>.instance.Shared.Single());
    }

    // J05
    [Fact]
    public void ModeSelectTwoPlayersFadesToItsSceneAndIgnoresASecondPress()
    {
        Managers();
        StageSelect select = null;
        Host.Build(() => select = Make<StageSelect>("Select"));
        Host.Step();

        // Play2 is pressed, then Play4 five frames later while the fade is under way; the level
        // that loads must still be GameScene2P with two versus players, and it must not change
        // during the next 60 frames.
        select.Play2();
        Host.Step(5);
        select.Play4();

        Assert.True(Host.RunUntil(() => Application.loadedLevelName != ""));
        Assert.Equal("GameScene2P", Application.loadedLevelName);
        Assert.Equal(2, Game.PLayerNum);
        Assert.True(Game.VsMode);
        Host.Step(60);
        Assert.Equal("GameScene2P", Application.loadedLevelName);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(1, "GameScene", false)]
    [InlineData(4, "GameScene4P", true)]
    public void ModeSelectSetsPlayersAndVersusForEachMode(int players, string scene, bool versus)
    {
        Managers();
        var select = Make<StageSelect>("Select");
        // One player means no versus mode; four players means versus, each with its own scene.
        if (players == 1) select.Play1(); else select.Play4();
        Assert.Equal(players, Game.PLayerNum);
        Assert.Equal(versus, Game.VsMode);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == scene, 60));
    }

    [Fact]
    public void SelectSceneSwitchesBannersAndOpensTheBookByShutter()
    {
        Managers();
        StageType type = null;
        Host.Load("SelectScene");
        Host.Build(() =>
        {
            // On the select scene the bottom banner replaces the bottom-left title banner.
            Make<SelectAd>("Ad");
            type = Make<StageType>("Collect");
            Shutter();
        });
        Host.Step();
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM).IsVisible);
        Assert.Null(AdMobBanner(AdManager.BANNER_POS.BOTTOM_LEFT));

        // The collection button reaches the Picturebook scene through the shutter, allowed up to
        // 120 frames.
        type.Collect();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Picturebook", 120));
    }

    /// <summary>
    /// Static helper that must run inside Host.Build; it gives both shutter halves a RectTransform
    /// and an Image from Host.Prefab.
    /// </summary>
    static SpriteSyutter Shutter()
    {
        var shutter = Make<SpriteSyutter>("SpriteSyutter");
        shutter.UpObj = Host.Prefab("Up");
        shutter.UpObj.AddComponent<RectTransform>();
        shutter.UpObj.AddComponent<Image>();
        shutter.DownObj = Host.Prefab("Down");
        shutter.DownObj.AddComponent<RectTransform>();
        shutter.DownObj.AddComponent<Image>();
        return shutter;
    }

    // J06
    [Fact]
    public void TransitionsEndInTheNamedSceneOneAtATime()
    {
        Managers();
        SpriteSyutter shutter = null;
        ShutterManager bars = null;
        Host.Build(() => { shutter = Shutter(); bars = Make<ShutterManager>("ShutterManager"); });
        Host.Step();

        // Two fades are requested back to back; only the first, to SelectScene, may happen, and
        // after 20 frames the only drawn overlay has a red component of 0.
        FadeManager.Instance.LoadLevel("SelectScene", 0.5f);
        FadeManager.Instance.LoadLevel("GameScene", 0.5f);
        Host.Step(20);
        Assert.Equal(0, Host.Drawn.Single().color.r);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "SelectScene", 60));
        Assert.True(Host.RunUntil(() => !FadeManager.Instance.NowFade, 60));

        // The bar transition keeps the same rule: the first request, TitleScene, wins over the
        // second.
        bars.LoadLevel("TitleScene", 0.5f);
        bars.LoadLevel("GameScene", 0.5f);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName != "SelectScene", 60));
        Assert.Equal("TitleScene", Application.loadedLevelName);

        // Three shutter requests, one of them 10 frames later; Picturebook must load, the CanvasII
        // object exists only while the shutter runs and is gone once IsSyatter is true, and no
        // later request changes the scene.
        shutter.LoadLevel("Picturebook");
        shutter.LoadLevel("GameScene");
        Host.Step(10);
        shutter.LoadLevel("GameScene");
        Assert.NotNull(GameObject.Find("CanvasII"));
        Assert.True(Host.RunUntil(() => Application.loadedLevelName != "TitleScene", 120));
        Assert.Equal("Picturebook", Application.loadedLevelName);
        Assert.True(Host.RunUntil(() => shutter.IsSyatter, 120));
        Assert.Null(GameObject.Find("CanvasII"));
        Host.Step(60);
        Assert.Equal("Picturebook", Application.loadedLevelName);
        Assert.Empty(Host.Errors);
    }

    // J07
    [Fact]
    public void EscapeFadesBackAndClearsVersus()
    {
        Managers();
        // Game.Vs is set first so the test can see Escape clear it.
        Game.Vs = true;
        Host.Build(() => Host.Set(Make<BackManager>("Back"), "SceneName", "TitleScene"));
        Host.Step();
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.False(Game.Vs);
        // One frame after Escape no level has loaded yet, because the return goes through a fade.
        Assert.Equal("", Application.loadedLevelName);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TitleScene", 60));
    }

    [Fact]
    public void EscapeLoadsAtOnceOrShowsBeadByNumAndBackFadesToTheTitle()
    {
        Managers();
        Host.Load("SelectScene");
        BackManager back = null;
        Host.Build(() =>
        {
            back = Make<BackManager>("Back");
            // With Num set to 1, Escape loads SceneName in the same frame, without a fade.
            Host.Set(back, "Num", 1);
            back.SceneName = "Picturebook";
        });
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal("Picturebook", Application.loadedLevelName);

        Host.Build(() => Host.Set(Make<BackManager>("Back"), "Num", 2));
        Host.Step();
        // With Num set to 2, holding Escape for three frames shows the bead screen once and leaves
        // the current scene as it is.
        Host.Hold(KeyCode.Escape, true);
        Host.Step(3);
        Assert.Equal(1, UnityBeadSDK.ShowCount);
        Assert.Equal("Picturebook", Application.loadedLevelName);

        // Back() plays "touch" and fades to the title, in the same way as the Escape path in the
        // previous test.
        Object.FindObjectOfType<BackManager>().Back();
        Assert.Contains("touch", Host.Played);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TitleScene", 60));
    }

    // J08
    [Fact]
    public void SceneMusicGameMusicAfterTheCountdownAndSoundEffects()
    {
        Managers();
        StartCount count = null;
        Host.Load("GameScene");
        Host.Build(() =>
        {
            // The scene's start music BGM02 must be playing and looping one frame after the build.
            Host.Set(Make<StartBgm>("Bgm"), "BGMname", "BGM02");
            count = Make<StartCount>("Text_Start");
            count.StartText = new[] { Sprite("Ready").gameObject, Sprite("Go").gameObject };
            Host.Set(count, "FirstSize", 1f);
            Host.Set(count, "Speed", 4f);
            Host.Set(count, "ColorSpeed", 4f);
        });
        Host.Step();
        var music = AudioManager.Instance.GetComponent<AudioSource>();
        Assert.Equal("BGM02", music.clip.name);
        Assert.True(music.isPlaying && music.loop);

        // Once the countdown has set Game.NowGame, the music has changed to the "bgm" clip and the
        // "readygo" sound has played.
        Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        Assert.Equal("bgm", music.clip.name);
        Assert.Contains("readygo", Host.Played);
        AudioManager.Instance.StopBGM();
        Assert.False(music.isPlaying);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SoundToggleMutesThenUnmutesAndAStoredMuteHoldsAtTheNextStart()
    {
        Managers();
        ButtonAction buttons = null;
        var on = new Sprite { name = "on" };
        var off = new Sprite { name = "off" };
        System.Action pauseMenu = () =>
        {
            buttons = Make<ButtonAction>("PauseMenu");
            buttons.VolObj = Child<Image>(buttons, "Vol").gameObject;
            buttons.volSp = new[] { on, off };
        };
        Host.Build(pauseMenu);
        Host.Step();
        var sources = AudioManager.Instance.GetComponents<AudioSource>();

        // Three toggles: mute (saved 0 and every AudioSource at volume 0), unmute (saved 1 and the
        // "on" sprite), then mute again so a stored mute is left for the restart below. The
        // default of 1 in GetFloat keeps a missing key from passing as muted.
        buttons.BGMVol();
        Assert.Equal(0f, PlayerPrefs.GetFloat("BGM_VOLUME_KEY", 1));
        Assert.All(sources, s => Assert.Equal(0f, s.volume));
        buttons.BGMVol();
        Assert.Equal(1f, PlayerPrefs.GetFloat("BGM_VOLUME_KEY"));
        Assert.Same(on, buttons.VolObj.GetComponent<Image>().sprite);
        buttons.BGMVol();

        // Destroying and rebuilding both objects is a fresh start; the new AudioManager must read
        // the stored 0 volume, and the pause menu must show the "off" sprite.
        Object.Destroy(AudioManager.Instance.gameObject);
        Object.Destroy(buttons.gameObject);
        Host.Step();
        Host.Build(() => Make<AudioManager>("AudioManager"));
        Assert.All(AudioManager.Instance.GetComponents<AudioSource>(), s => Assert.Equal(0f, s.volume));
        Host.Build(pauseMenu);
        Host.Step();
        Assert.Same(off, buttons.VolObj.GetComponent<Image>().sprite);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BgmControlPlaysTheMusicOfTheScenesItListsAndKeepsItElsewhere()
    {
        Managers();
        Host.Step();
        var music = AudioManager.Instance.GetComponent<AudioSource>();
        // Picturebook and Game each select their own track, while GameScene4P keeps the previous
        // BGM02 playing.
        Host.Load("Picturebook");
        Host.Step();
        Assert.Equal("BGM01", music.clip.name);
        Host.Load("Game");
        Host.Step();
        Assert.Equal("BGM02", music.clip.name);
        Host.Load("GameScene4P");
        Host.Step();
        Assert.Equal("BGM02", music.clip.name);
        Assert.True(music.isPlaying);
    }
}
