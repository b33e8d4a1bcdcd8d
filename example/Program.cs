// Starts the game as the Unity player would: it builds the first scene (the persistent managers and the
// logo), then steps frames until the logo's fade has loaded TitleScene.
using System;
using UnityEngine;

public static class LogoScene
{
    /// <summary>The objects of the first scene, with the fields the inspector would set.</summary>
    public static void Build()
    {
        Managers();
        var logo = new GameObject("Logo");
        logo.AddComponent<SpriteRenderer>();
        Host.Set(logo.AddComponent<LormerioLog>(), "Speed", 1f);
    }

    /// <summary>The managers that the first scene holds and that live on through every scene.</summary>
    public static void Managers()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("FadeManager").AddComponent<FadeManager>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        var ad = new GameObject("AdManager").AddComponent<AdManager>();
        ad.I_MOBILE_SPOT_IN_ID_0 = "spot-in-0";
        ad.I_MOBILE_SPOT_IN_ID_1 = "spot-in-1";
        ad.I_MOBILE_SPOT_BANNER_TOP_ID = "spot-top";
        ad.I_MOBILE_SPOT_BANNER_BOTTOM_ID = "spot-bottom";
        ad.I_MOBILE_TEXTPOPUP_ID = "spot-text";
        ad.ADMOB_AD_INTERSTITIAL_ID = "admob-interstitial";
        ad.BEAD_ID = "bead";
        ad.I_MOBILE_PERCENTAGE = 30;
        ad.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 40;
        ad.ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 40;
        new GameObject("BGMControl").AddComponent<BGMControl>();
        var services = new GameObject("GameCenterManagerCustom").AddComponent<GameCenterManagerCustom>();
        services.ANDROID_LEADERBOARD_ID = new[] { "leaderboard_score" };
        services.IOS_LEADERBOARD_ID = new[] { "leaderboard_score" };
        new GameObject("BillingManager").AddComponent<BillingManager>().PointPrefsKey = "ShopPoint";
    }
}

public static class Program
{
    public static int Main()
    {
        Host.Reset();
        Host.Scene("LogoScene", LogoScene.Build);
        Host.Load("LogoScene");
        bool reached = Host.RunUntil(() => Application.loadedLevelName == FadeManager.SCENE_TITLE, 600);
        Console.WriteLine("scene reached: " + Application.loadedLevelName + " after " + Time.frameCount + " frames");
        return reached && Host.Errors.Count == 0 ? 0 : 1;
    }
}
