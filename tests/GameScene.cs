/*
 * Builds by hand the objects a game round needs, so that GameTest.Round can load a game scene
 * built in code. The constructor makes the camera, screen trigger, countdown, score pop-up,
 * game-over text with its fireworks and result panel, crosses, background and pause menu. It then
 * builds one Player per slot through MakePlayer, which wires each chameleon, tongue, score and
 * button to the shared background. Make returns a component a fresh object already has, such as
 * Transform, or adds it. Insect uses the miss text the constructor stored to clone prefabs as the
 * spawners would.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>One player's objects: chameleon with its tongue, button and score.</summary>
public class Player
{
    public CharaSpChange Chara;
    public LaserIns Laser;
    /// <summary>
    /// A child of Chara, so it turns with the chameleon's swing.
    /// </summary>
    public LaserTrigger Tip;
    public ButtonPuss Button;
    public Point Point;
    public NumberSprite Digits;

    /// <summary>Where the tongue tip reaches when fully out, at the chameleon's current swing.</summary>
    public Vector3 Reach => Chara.transform.TransformPoint(new Vector3(6, 0, 0));
}

/// <summary>
/// The objects a game scene holds, under the names the scripts look up: "Main Camera", a "Screen"
/// trigger over the playfield, "Text_Start", "character&lt;N&gt;", the "Hand" button, the score pop-up,
/// the crosses, the game-over text with its result panel, and the pause menu.
/// </summary>
public class GameScene
{
    public readonly Player[] Players;
    public StartCount Count;
    public GameOverText End;
    public GameObject Result;
    public FireworksEffectsManager Fireworks;
    public CrassControl Crosses;
    public Pause Pause;
    public ButtonAction Menu;
    public BackGroundSpChange Background;
    public GameObject MissText;

    /// <summary>
    /// Names run name0, name1 and so on; Sprites("bg", 4) gives bg0 to bg3. These sprites carry
    /// only names, which is what the assertions compare.
    /// </summary>
    public static Sprite[] Sprites(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    /// <summary>A new object holding T, under a parent if one is given.</summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        // GetComponent comes first because every new GameObject already has a Transform, and Unity
        // cannot add a second one; Make<Transform> therefore returns the existing one.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static Camera MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        // The MainCamera tag is what Camera.main looks up; z = -10 puts the camera in front of
        // everything built here.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    public GameScene(int players)
    {
        Players = new Player[players];
        MainCamera();
        var screen = Make<BoxCollider2D>("Screen");
        screen.tag = "Screen";
        // A 16 by 10 trigger centred at z = 5, behind the characters at z = 0 and the buttons at
        // -1.
        screen.size = new Vector2(16, 10);
        screen.transform.position = new Vector3(0, 0, 5);

        Count = Make<StartCount>("Text_Start");
        Count.StartText = new[] { Make<SpriteRenderer>("Ready").gameObject, Make<SpriteRenderer>("Go").gameObject };
        Host.Set(Count, "FirstSize", 1f);
        Host.Set(Count, "Speed", 4f);
        Host.Set(Count, "ColorSpeed", 4f);

        var popUp = Host.Prefab("PopUp");
        var pop = popUp.AddComponent<PopUpObject>();
        // Fills sp by index with five digit renderers under the pop-up, so sp must already hold at
        // least five slots.
        for (int i = 0; i < 5; i++) pop.sp[i] = Make<SpriteRenderer>("Digit" + i, popUp.transform);
        pop.Min = Make<Transform>("Min", popUp.transform).gameObject;
        var scorePopUp = Make<ScorePopUp>("ScorePopUp");
        Host.Set(scorePopUp, "scoreSprite", Sprites("pop", 10));
        Host.Set(scorePopUp, "PopUpObject", popUp);

        End = Make<GameOverText>("GameOver");
        End.gameObject.AddComponent<SpriteRenderer>();
        End.TimeUpSp = new Sprite { name = "TimeUp" };
        End.GameOverSp = new Sprite { name = "GameOver" };
        Result = Make<Transform>("Result").gameObject;
        // End, Crosses and DedConductor all point at the same game-over object; End also holds the
        // result panel and the fireworks.
        End.Result = Result;
        Fireworks = Make<FireworksEffectsManager>("Fireworks");
        Fireworks.Fireworks = new[] { Make<ParticleSystem>("Firework0"), Make<ParticleSystem>("Firework1") };
        End.FireEffect = Fireworks;

        Crosses = Make<CrassControl>("CrassControl");
        Crosses.EndText = End.gameObject;
        // Cross is filled by index, so it must already hold three slots.
        for (int i = 0; i < 3; i++) Crosses.Cross[i] = Make<Transform>("Cross" + i).gameObject;
        Make<DedConductor>("DedConductor").Ent = End;

        Background = Make<BackGroundSpChange>("BackGround");
        Background.gameObject.AddComponent<SpriteRenderer>();
        Background.DammyBg = Make<SpriteRenderer>("DammyBg", Background.transform);
        Background.bgSp = Sprites("bg", 4);

        MissText = Host.Prefab("MissText");
        // Built after Background, which every player's Point refers to, and after MissText, which
        // Insect reads later.
        for (int n = 0; n < players; n++) Players[n] = MakePlayer(n, players);

        Menu = Make<ButtonAction>("Pose");
        Menu.VolObj = Make<Image>("Vol", Menu.transform).gameObject;
        Menu.volSp = Sprites("vol", 2);
        Pause = Make<Pause>("Pause");
        // Pause refers to the menu, the countdown and the pause button, so it is built after Count
        // and Menu.
        Pause.Pose = Menu.gameObject;
        Pause.StartText = Count.gameObject;
        Pause.SSButton = Make<Transform>("PauseButton").gameObject;
        Make<TouchManager>("TouchManager");
    }

    Player MakePlayer(int n, int players)
    {
        var p = new Player();
        p.Chara = Make<CharaSpChange>("character" + n);
        p.Chara.gameObject.AddComponent<SpriteRenderer>();
        p.Chara.CharaSp = Sprites("chara", 4);
        p.Chara.CharaSpDed = Sprites("ded", 4);
        p.Chara.Dammy = Make<SpriteRenderer>("Dammy", p.Chara.transform);
        // Players stack down from y = 3 in steps of 2, so player 1 is at (-6, 1); their buttons go
        // up from y = -3 on the right at x = 6.
        p.Chara.transform.position = new Vector3(-6, 3 - 2 * n, 0);
        p.Chara.transform.localScale = Vector3.one * 0.5f;
        var rote = p.Chara.gameObject.AddComponent<SyringeRote>();
        // The swing limits are set by name, MinRan and MaxRad, to -30 and 30.
        Host.Set(rote, "SPEED", 60f);
        Host.Set(rote, "MinRan", -30);
        Host.Set(rote, "MaxRad", 30);
        p.Laser = p.Chara.gameObject.AddComponent<LaserIns>();
        p.Laser.PlayerNumber = n;
        Host.Set(p.Laser, "Speed", 40f);
        // The tongue tip is a child of the chameleon at local x = -6, and its hit collider starts
        // disabled.
        p.Tip = Make<LaserTrigger>("Bero" + n, p.Chara.transform);
        p.Tip.transform.localPosition = new Vector3(-6, 0, 0);
        p.Laser.BeroObj = p.Tip.gameObject;
        p.Laser.LaserTrigger = p.Tip;
        p.Laser.BeroHitCrider = p.Tip.gameObject.AddComponent<BoxCollider2D>();
        p.Laser.BeroHitCrider.enabled = false;

        p.Point = Make<Point>("Point" + n);
        // Tip.Mother is this player's Point object, so each tongue refers to its own score.
        p.Tip.Mother = p.Point.gameObject;
        p.Point.chara = p.Chara;
        p.Point.Left = Button("ButtonLeft" + n);
        p.Point.Right = Button("ButtonRight" + n);
        p.Point.Bg = Background;
        p.Digits = p.Point.NumSp = Make<NumberSprite>("Score" + n);
        p.Digits.NumSprite.AddRange(Sprites("num", 10));
        for (int i = 0; i < 6; i++) p.Digits.NumIm.Add(Make<Image>("ScoreDigit" + i, p.Digits.transform));

        // A lone player's button is named Hand; with two or more players, each button is Button
        // followed by its number.
        p.Button = Make<ButtonPuss>(players == 1 ? "Hand" : "Button" + n);
        p.Button.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        p.Button.transform.position = new Vector3(6, -3 + 2 * n, -1);
        p.Button.BuutonSp = p.Button.gameObject;
        p.Button.LaserInsSc = p.Laser;
        return p;
    }

    static ButtonSpChange Button(string name)
    {
        var b = Make<ButtonSpChange>(name);
        b.gameObject.AddComponent<SpriteRenderer>();
        b.Dammy = Make<SpriteRenderer>("Dammy", b.transform);
        b.ButtonSp = Sprites(name, 4);
        return b;
    }

    /// <summary>An insect as the spawners make it, from the prefab, moving left (0) or right (1).</summary>
    public GameObject Insect(GameObject prefab, Vector3 position, int move = 0)
    {
        // MissText is written to the prefab itself before cloning, so the clone carries it.
        // CharaMove is set on the clone afterwards, so it can differ between insects made from the
        // same prefab.
        prefab.GetComponent<EnemyMove>().MissText = MissText;
        var insect = (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
        insect.GetComponent<EnemyMove>().CharaMove = move;
        return insect;
    }
}
