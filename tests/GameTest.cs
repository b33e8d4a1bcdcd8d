using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world on an English system, and builds the objects its scene would hold.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        Language("en-US");
        typeof(StartCharaIns).GetField("textAdFlg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public void Dispose() => Host.Reset();

    protected static void Language(string culture) => CultureInfo.CurrentUICulture = new CultureInfo(culture);

    protected static GameManager Game => GameManager.Instance;

    /// <summary>The persistent managers, as the first scene holds them.</summary>
    protected static void Managers() => Host.Build(LogoScene.Managers);

    protected static AdManager Ads => AdManager.Instance;

    protected static T Make<T>(string name) where T : Component => GameScene.Make<T>(name);

    protected static SpriteRenderer Sprite(string name) => Make<SpriteRenderer>(name);

    protected static T Child<T>(Component parent, string name) where T : Component => GameScene.Make<T>(name, parent.transform);

    protected static Camera MainCamera() => GameScene.MainCamera();

    /// <summary>An insect prefab: EnemyMove with its SpriteMove off, a sprite and a box collider.</summary>
    protected static GameObject InsectPrefab(string tag = "Enemy", int good = 0)
    {
        var insect = Host.Prefab("Insect");
        insect.AddComponent<SpriteRenderer>();
        insect.AddComponent<BoxCollider2D>();
        var move = insect.AddComponent<EnemyMove>();
        move.ThisTag = tag;
        move.Good = good;
        move.SPEED = new Vector2(2, 2);
        insect.AddComponent<SpriteMove>().enabled = false;
        return insect;
    }

    /// <summary>Managers, then a game scene loaded as the mode select loads it, run through its countdown.</summary>
    protected static GameScene Round(int players = 1, string scene = "GameScene", bool countdown = true)
    {
        Managers();
        Ads.I_MOBILE_PERCENTAGE = 99;
        Ads.ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 100;
        Game.PLayerNum = players;
        Game.VsMode = players > 1;
        GameScene game = null;
        Host.Scene(scene, () => game = new GameScene(players));
        Host.Load(scene);
        if (countdown) Assert.True(Host.RunUntil(() => Game.NowGame, 300));
        return game;
    }

    protected static AndroidAdMobController AdMob => Singleton<AndroidAdMobController>.instance;
    protected static IMobileSdkAdsUnityPlugin IMobile => Singleton<IMobileSdkAdsUnityPlugin>.instance;

    protected static GoogleMobileAdBanner AdMobBanner(AdManager.BANNER_POS pos) =>
        Host.Get<GoogleMobileAdBanner>(Ads, pos == AdManager.BANNER_POS.BOTTOM ? "mAdMobBannerBottom" : "mAdMobBannerTop");
}
