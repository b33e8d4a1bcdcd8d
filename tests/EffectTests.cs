/*
 * Checks the scripts that animate the background, items, flash, lasers and debug aids against
 * positions, angles, scores and time scales read after a known number of frames or seconds. Each
 * test builds its objects inside Host.Build and sets tuning values by name through Host.Set. It
 * then steps or runs the clock so that expected values follow from speed and elapsed time. The
 * theory checks how Game.Type chooses the playfield, sprites, versus flag, flash clearing and
 * spawn interval.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : GameTest
{
    // J23
    [Fact]
    public void BackgroundFishLightsAndUiEffectsRunToTheirRest()
    {
        Managers();
        Game.NowGame = true;
        var backFish = Host.Prefab("BackFish");
        backFish.AddComponent<BackFishMove>();
        // Top is set on the prefab, and a child with its own BackFishMove is added, so the spawned
        // clone carries a nested mover whose local x must stay between -1 and 3.
        Host.Set(backFish.GetComponent<BackFishMove>(), "Top", true);
        var young = new GameObject("Young");
        young.transform.SetParent(backFish.transform);
        young.AddComponent<BackFishMove>();
        LightMove light = null;
        FishMove bob = null;
        ItemRote spin = null;
        GameObject effect = null, hit = null;
        ButtonMove button = null;
        PanelMove panel = null;
        PanelSize size = null;
        Host.Build(() =>
        {
            MainCamera();
            Make<BackFishIns>("BackFishIns").BackFish = backFish;
            light = Make<LightMove>("Light");
            light.LightObj.Add(new GameObject("Ray"));
            (light.MinRad, light.MaxRad) = (-20, 20);
            // Angles are folded from 0..360 into -180..180 below. Over 120 steps the swing set to
            // -20..20 at SPEED 80 must peak within 19..22 and dip within -22..-19.
            Host.Set(light, "SPEED", 80f);
            bob = Make<FishMove>("Fish");
            bob.gameObject.AddComponent<BoxCollider2D>();
            Host.Set(bob, "Speed", 3f);
            spin = Make<ItemRote>("Item");
            Host.Set(spin, "Rote", 5f);
            effect = Sprite("Effect").gameObject;
            Host.Set(effect.AddComponent<EffectSize>(), "SizeUp", 3f);
            button = Make<ButtonMove>("Button");
            button.Pos_Y = 100;
            Host.Set(button, "TimeInterval", 0.5f);
            Host.Set(button, "Speed", 20f);
            panel = Make<PanelMove>("Panel");
            panel.transform.position = new Vector3(0, 50, 0);
            // With Up set and Interval 300, the panel is expected at 350 (its 50 plus 300) right
            // after the build, and back at 50 by the end.
            panel.Up = true;
            Host.Set(panel, "Interval", 300f);
            Host.Set(panel, "Speed", 1200f);
            size = Make<PanelSize>("PanelSize");
            Host.Set(size, "MaxSiza", 1f);
            hit = Make<HitDesText>("HitText").gameObject;
            Host.Set(hit.GetComponent<HitDesText>(), "DesInterval", 0.5f);
            Host.Set(hit.GetComponent<HitDesText>(), "UpSizeSpeed", 3f);
            Host.Set(hit.GetComponent<HitDesText>(), "FadeSpeed", 2f);
        });
        // Read before any Host.Step, so the 350 comes from the build alone.
        Assert.Equal(350, panel.transform.position.y);
        Host.Step();
        // With Pos_Y 100, the button is at -400 after one step; by the end it must rest at 100
        // with its ButtonMove removed.
        Assert.Equal(-400, button.transform.localPosition.y);
        Host.Step(9);
        // Ten steps so far (one above, nine here) at Rote 5 give 50 degrees.
        Assert.Equal(50, spin.transform.localEulerAngles.z, 1);
        var swim = GameObject.Find("BackFish(Clone)");
        float fishX = swim.transform.position.x;
        float bobY = bob.transform.position.y;
        float[] angles = Enumerable.Range(0, 120).Select(_ => { Host.Step(); var z = light.LightObj[0].transform.localEulerAngles.z; return z > 180 ? z - 360 : z; }).ToArray();

        Assert.InRange(angles.Max(), 19, 22);
        Assert.InRange(angles.Min(), -22, -19);
        Assert.NotEqual(fishX, swim.transform.position.x);
        Assert.InRange(swim.transform.GetChild(0).localPosition.x, -1, 3);
        Assert.NotEqual(bobY, bob.transform.position.y);
        // A tap on the bobbing fish stops it: its y must not change over the next ten steps.
        Host.Click(Host.ToScreen(bob.transform.position));
        Host.Step();
        bobY = bob.transform.position.y;
        Host.Step(10);
        Assert.Equal(bobY, bob.transform.position.y);
        // Unity's == null is true for destroyed objects, so the effect and hit text must be gone
        // by now.
        Assert.True(effect == null && hit == null);
        Assert.Null(button.GetComponent<ButtonMove>());
        Assert.Equal(100, button.transform.localPosition.y);
        Assert.Equal(50, panel.transform.position.y);
        // The PanelSize component must be destroyed while its object, still found by name, has
        // reached a scale of at least 1, the MaxSiza set above.
        Assert.True(size == null);
        Assert.True(GameObject.Find("PanelSize").transform.localScale.x >= 1);
        Assert.Empty(Host.Errors);
    }

    // J24
    [Fact]
    public void ItemsMoveAndFadeTheFlashClearsTheFishLasersFlyAndTheDragonCameraStartsPlay()
    {
        Managers();
        Game.Type = "Type4";
        var flash = Host.Prefab("Flash");
        flash.AddComponent<SpriteRenderer>();
        flash.AddComponent<FlashPanel>();
        GameObject item = null, flashItem = null, laser = null, ssButton = null;
        UpEnemyIns fish = null;
        Point point = null;
        DoragonCamera dragon = null;
        Host.Build(() =>
        {
            var cam = MainCamera();
            dragon = cam.gameObject.AddComponent<DoragonCamera>();
            dragon.Counter = new GameObject("Counter");
            ssButton = dragon.SSButton = new GameObject("PauseButton");
            // The camera starts at x = 3, and the counter and pause button must be off in the
            // first frames. Once it passes x = 0.5 and ModeChange is cleared, the round is running
            // with the pause button shown.
            cam.transform.position = new Vector3(3, 0, -10);
            Make<ItemIns>("ItemIns").RanPos = 1;
            item = Sprite("Item").gameObject;
            Host.Set(item.AddComponent<ItemMove>(), "Speed", 2f);
            Host.Set(item.GetComponent<ItemMove>(), "AlphaSpeed", 2f);
            Host.Set(item.AddComponent<HitItem>(), "ItemNum", 2);
            flashItem = Sprite("FlashItem").gameObject;
            flashItem.AddComponent<BoxCollider2D>();
            flashItem.AddComponent<HitItem>().FlashObj = flash;
            Host.Set(flashItem.GetComponent<HitItem>(), "ItemNum", 1);
            laser = Make<BoxCollider2D>("Laser").gameObject;
            laser.tag = "Laser";
            laser.transform.position = new Vector3(5, 5, 0);
            laser.AddComponent<LaserMove>();
            Host.Set(laser.GetComponent<LaserMove>(), "SPEED", 0.1f);
            laser.AddComponent<LaserSizeUp>();
            fish = Make<UpEnemyIns>("UpEnemyIns");
            fish.EXText = Host.Prefab("EXText");
            point = Make<Point>("Point0");
            laser.AddComponent<LaserTrigger>().Mother = point.gameObject;
        });
        // Registered after the build but before the first step, under UpMoveFish/ for the numbers
        // 1 to 8 and 99; the spawner's Fish array must then hold four live fish.
        foreach (var n in new[] { 1, 2, 3, 4, 5, 6, 7, 8, 99 })
            Host.Resource("UpMoveFish/Fish" + n.ToString("00"), Host.Prefab("UpFish"));
        Host.Step();
        Assert.False(dragon.Counter.activeSelf);
        Host.Step();
        Assert.False(ssButton.activeSelf);
        Assert.True(Host.RunUntil(() => dragon.transform.position.x <= 0.5f, 60));
        dragon.ModeChange = false;
        Host.Step();
        Assert.True(Game.NowGame && ssButton.activeSelf);
        var swimmers = Host.Get<GameObject[]>(fish, "Fish").Where(f => f != null).ToArray();
        Assert.Equal(4, swimmers.Length);

        // Speed 2 for half a second moves the item one unit right, for example from 0 to 1.
        float x = item.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(x + 1, item.transform.position.x, 1);
        // A laser trigger starts the fade: AlphaSpeed 2 for a quarter second leaves alpha near
        // 0.5, and the item must be destroyed within 60 frames.
        Host.Trigger(item.transform, laser.GetComponent<BoxCollider2D>());
        Host.Run(0.25f);
        Assert.InRange(item.GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
        Assert.True(Host.RunUntil(() => item == null, 60));

        // Placing the laser on the flash item must destroy both in one step and make a FlashPanel
        // at (0.5, 0, -5). The flash must then clear all four fish, leave Point0 at 600, show the
        // EX text and finally remove itself.
        laser.transform.position = flashItem.transform.position;
        Host.Step();
        Assert.True(laser == null && flashItem == null);
        var panel = Object.FindObjectOfType<FlashPanel>();
        Assert.Equal(new Vector3(0.5f, 0, -5), panel.transform.position, new VectorNear());
        Assert.True(Host.RunUntil(() => swimmers.All(f => f == null), 60));
        Assert.Equal(600, point.Score);
        Assert.NotNull(GameObject.Find("EXText(Clone)"));
        Assert.True(Host.RunUntil(() => panel == null, 120));

        var shot = Make<LaserMove>("Shot");
        Host.Set(shot, "SPEED", 0.5f);
        shot.gameObject.AddComponent<BoxCollider2D>();
        shot.gameObject.AddComponent<LaserSizeUp>();
        // StartVelocity(90) must send the shot straight up from x = 0. Its scale must reach
        // exactly 3 within 20 frames, and the shot must be gone within 60, with an Enemy-tagged
        // target placed at y = 3.
        shot.StartVelocity(90);
        var target = Make<BoxCollider2D>("Target");
        target.tag = "Enemy";
        target.transform.position = new Vector3(0, 3, 0);
        Assert.True(Host.RunUntil(() => shot.transform.localScale.x == 3, 20));
        Assert.Equal(0, shot.transform.position.x, 3);
        Assert.True(Host.RunUntil(() => shot == null, 60));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Each row gives the type, the index of the single field and UI button expected on, the versus
    /// flag, the frame and background sprite names, and whether a hand-placed swimmer is cleared.
    /// </summary>
    [Theory]
    [InlineData("Type1A", 0, false, "side", "side", false)]
    [InlineData("Type4", 3, false, "top", "top", true)]
    [InlineData("Type2BVS", 2, true, "top", "side", true)]
    public void PlayfieldBackgroundAndFlashFollowTheType(string type, int field, bool versus, string vsSprite, string background, bool clears)
    {
        Managers();
        Game.Type = type;
        TypeChange change = null;
        VsMode frame = null;
        UpEnemyIns fish = null;
        Host.Build(() =>
        {
            change = Make<TypeChange>("TypeChange");
            change.Cyling = Enumerable.Range(0, 4).Select(i => new GameObject("Field" + i)).ToArray();
            change.UIButton = Enumerable.Range(0, 4).Select(i => new GameObject("UI" + i)).ToArray();
            frame = Sprite("Frame").gameObject.AddComponent<VsMode>();
            (frame.Side, frame.Top) = (new Sprite { name = "side" }, new Sprite { name = "top" });
            var back = Sprite("BackGround").gameObject.AddComponent<BackGroundChange>();
            (back.Side, back.Top) = (frame.Side, frame.Top);
            fish = Make<UpEnemyIns>("UpEnemyIns");
            Sprite("Flash").gameObject.AddComponent<FlashPanel>();
        });
        var swimmer = new GameObject("UpFish");
        // The spawner's first slot is filled by hand, so the clear can be seen without waiting for
        // a spawn.
        Host.Get<GameObject[]>(fish, "Fish")[0] = swimmer;
        fish.EXText = new GameObject("EX");
        Make<Point>("");
        Host.Run(1);

        // Only the Cyling entry at index field may be active; field 2, for example, expects false,
        // false, true, false.
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == field), change.Cyling.Select(c => c.activeSelf));
        Assert.True(change.UIButton[field].activeSelf);
        Assert.Equal(versus, Game.Vs);
        Assert.Equal(vsSprite, frame.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(background, GameObject.Find("BackGround").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(clears, swimmer == null);
        // The interval starts at 4 in versus and 6 otherwise, and after 20 s it must have dropped
        // by 2, to 2 or 4.
        Assert.Equal(versus ? 4 : 6, fish.InsInterval);
        Host.Run(20);
        Assert.Equal(versus ? 2 : 4, fish.InsInterval);
    }

    // J25
    [Fact]
    public void DebugAidsShowFpsLogTheDateSpeedUpKeepAndTick()
    {
        Managers();
        Text fps = null;
        GameObject kept = null;
        VsMode vs = null;
        Host.Build(() =>
        {
            fps = Make<Text>("FPS");
            fps.gameObject.AddComponent<FPSViewer>();
            Make<TestTest>("TestTest");
            kept = Make<DontDesObj>("Keep").gameObject;
            // Makes TimeCounter01 to TimeCounter60; holding the left arrow for three steps must
            // remove TimeCounter58 while TimeCounter57 remains.
            for (int i = 1; i <= 60; i++) Make<Transform>("TimeCounter" + i.ToString("00"));
            vs = Sprite("VsMode").gameObject.AddComponent<VsMode>();
        });
        Host.Run(1.1f);
        // The FPS text has four characters before the number, which must read 60 to 62 after 1.1
        // s.
        Assert.InRange(int.Parse(fps.text.Substring(4)), 60, 62);
        // TestTest must log a line starting with 年 and the year's last two digits with a leading
        // zero trimmed, for example 7 for a year ending in 07.
        Assert.Contains(Host.Log, l => l.StartsWith("年" + System.DateTime.Now.ToString("yy").TrimStart('0')));
        Assert.NotNull(GameObject.Find("TimeCounter60"));

        // S toggles the time scale between 1 and 5; from 0 it must go to 1, not 5.
        Host.Press(KeyCode.S);
        Host.Step(2);
        Assert.Equal(5, Time.timeScale);
        Host.Press(KeyCode.S);
        Host.Step(2);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Host.Press(KeyCode.S);
        Host.Step(2);
        Assert.Equal(1, Time.timeScale);

        Host.Hold(KeyCode.LeftArrow, true);
        Host.Step(3);
        Host.Hold(KeyCode.LeftArrow, false);
        Assert.Null(GameObject.Find("TimeCounter58"));
        Assert.NotNull(GameObject.Find("TimeCounter57"));
        // The DontDesObj object must survive loading another scene.
        Host.Load("TitleScene");
        Assert.True(kept != null);
    }
}
