/*
 * Drives the manager singletons for ads, Tapjoy rewards, game services and billing after
 * Managers() sets them up. Each check reads the counts, lists and flags recorded by the AdMob,
 * IMobile, Tapjoy and platform objects rather than anything on screen. Ads are checked for banner
 * reuse, language routing, percentage gates, the dialog and sharing. Tapjoy is checked for paying
 * each balance once. Game services are checked for connection gating and per-platform ids, and
 * billing for PlayerPrefs storage and single-instance behaviour. The achievement-file test works
 * on real files inside a temporary current directory, which finally restores and deletes.
 */
using System;
using System.IO;
using System.Linq;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    // J19
    [Fact]
    public void AdsShowBannersByLanguageGateInterstitialsAndShare()
    {
        Managers();
        Ads.mDialogObj = new GameObject("Dialog");
        Ads.mDialogBack = new GameObject("DialogBack");
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM);
        var bottom = AdMobBanner(AdManager.BANNER_POS.BOTTOM);
        Assert.True(bottom.IsVisible);
        // Hiding also clears ShowOnLoad; showing again reuses the same bottom banner, so only one
        // banner exists.
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
        Assert.False(bottom.IsVisible || bottom.ShowOnLoad);
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
        Assert.Same(bottom, AdMobBanner(AdManager.BANNER_POS.BOTTOM));
        Assert.Single(AdMob.Banners);

        // Both AdMob interstitial percentages at 100 send interstitials 0 and 1 to AdMob with the
        // admob-interstitial unit.
        Ads.I_MOBILE_PERCENTAGE = 99;
        Ads.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = Ads.ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 100;
        Ads.ShowInterstitial(0);
        Ads.ShowInterstitial(1);
        Assert.Equal((2, "admob-interstitial"), (AdMob.InterstitialShows, AdMob.InterstitialUnitId));
        // ShowAdmobRectang adds a medium-rectangle banner.
        Ads.ShowAdmobRectang();
        Assert.Equal(GADBannerSize.MEDIUM_RECTANGLE, AdMob.Banners.Values.Last().size);
        Ads.AdmobCreateBannerCustomPos(AdManager.BANNER_POS.BOTTOM_LEFT);
        Ads.AdmobBannerRefresh(AdManager.BANNER_POS.BOTTOM_LEFT);
        Assert.Equal(1, AdMobBanner(AdManager.BANNER_POS.BOTTOM_LEFT).RefreshCount);
        // Destroying the bottom banner removes its id, so the refresh after it changes no count;
        // ShowBanner then creates a visible one again.
        Ads.AdmobBannerDestrouy(AdManager.BANNER_POS.BOTTOM);
        Ads.AdmobBannerRefresh(AdManager.BANNER_POS.BOTTOM);
        Assert.False(AdMob.Banners.ContainsKey(bottom.id));
        Assert.Equal(0, bottom.RefreshCount);
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM);
        Assert.True(AdMobBanner(AdManager.BANNER_POS.BOTTOM).IsVisible);

        // Under ja-JP the bottom-left banner goes to i-mobile: hiding before any view exists
        // records nothing, then one view is shown and hidden.
        Language("ja-JP");
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, false);
        Assert.Empty(IMobile.ViewVisible);
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, true);
        Ads.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, false);
        Ads.ShowInterstitial(1);
        Ads.ShowiMobileTextPopUp();
        Assert.False(IMobile.ViewVisible.Values.Single());
        Assert.Equal(new[] { "spot-top", "spot-in-1", "spot-text" }, IMobile.Shown);

        // The screen size setters and getters round-trip 1334 by 750.
        Ads.ShowBead();
        Assert.Equal(1, UnityBeadSDK.ShowCount);
        AdManager.SetGameScreenWidth(1334);
        AdManager.SetGameScreenHeight(750);
        Assert.Equal((1334f, 750f), (AdManager.GetGameScreenWidth(), AdManager.GetGameScreenHeight()));

        // After ClickDialog the dialog stays up at 0.45 s and is gone by 0.55 s, together with its
        // backdrop.
        Ads.ShowDialog();
        Ads.ClickDialog();
        Host.Run(0.45f);
        Assert.True(Ads.mDialogObj.activeSelf);
        Host.Run(0.1f);
        Assert.False(Ads.mDialogObj.activeSelf || Ads.mDialogBack.activeSelf);

        // ShowShare joins title and text with a newline; the LINE and Twitter shares open
        // URL-encoded links, the Twitter one with extra encoded text appended.
        Ads.ShowShare("Chameleon", "Come and play");
        Assert.Equal("Chameleon\nCome and play", Singleton<AndroidSocialGate>.instance.Shared.Single());
        Ads.ShowShareLine("ランチ & play");
        Ads.ShowShareTwitter("Top score");
        Assert.Equal("http://line.naver.jp/R/msg/text/?%e3%83%a9%e3%83%b3%e3%83%81+%26+play", Host.OpenedURLs[0]);
        Assert.Equal("http://twitter.com/intent/tweet?text=Top+score+%23%e6%b6%88%e3%81%97%e3%82%b4%e3%83%a0%e8%90%bd%e3%81%a8%e3%81%97", Host.OpenedURLs[1]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void InterstitialGatesAreInclusiveThenExclusiveAndTheUnitIsSetOnce()
    {
        Managers();
        // I_MOBILE_PERCENTAGE -1 blocks both AdMob loads and i-mobile spots.
        Ads.I_MOBILE_PERCENTAGE = -1;
        Ads.ShowAdmobInterstitial(0);
        Ads.ShowiMobileSpotIn(0);
        Assert.Equal(0, AdMob.InterstitialLoads);
        Assert.Empty(IMobile.Shown);

        Ads.iMobileSetPercentage(99);
        // With TITLE_PERCENT 0 nothing loads; at 100 the interstitial shows, and so does index 7.
        Ads.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 0;
        Ads.ShowAdmobInterstitial(0);
        Assert.Equal(0, AdMob.InterstitialLoads);
        Ads.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 100;
        Ads.ShowAdmobInterstitial(0);
        // The unit id is set only once: cleared after the first show, it stays null after the
        // next.
        AdMob.InterstitialUnitId = null;
        Ads.ShowAdmobInterstitial(7);
        Assert.Equal(2, AdMob.InterstitialShows);
        Assert.Null(AdMob.InterstitialUnitId);

        // Across these two calls only spot-in-0 and spot-in-1 are recorded.
        Ads.ShowiMobileSpotIn(5);
        Ads.ShowiMobileSpotIn(1);
        Assert.Equal(new[] { "spot-in-0", "spot-in-1" }, IMobile.Shown);
    }

    // J20
    [Fact]
    public void TapjoyPaysTheBalanceOnceThenSpendsItBeforeTheNextRequest()
    {
        Managers();
        int paid = 0, calls = 0;
        AdManager.TapjoyCallMethod pay = p => { paid += p; calls++; };
        // Before Tapjoy connects, neither the offer wall nor a reward request does anything.
        Ads.ShowTapjoyOfferWall();
        Ads.GetRewardPoint(pay);
        Host.Step();
        Assert.Equal(0, Tapjoy.instance.OffersShown);
        Assert.Equal(0, calls);

        Tapjoy.Connect("key");
        Host.Step();
        Ads.ShowTapjoyOfferWall();
        Assert.Equal(1, Tapjoy.instance.OffersShown);
        // Connected with a zero balance, a request pays nothing.
        Ads.GetRewardPoint(pay);
        Host.Step();
        Assert.Equal(0, calls);

        // Two requests after 30 is awarded pay once: the first pays 30 and spends it, so the
        // second finds 0.
        Tapjoy.AwardCurrency(30);
        Ads.GetRewardPoint(pay);
        Host.Step();
        Ads.GetRewardPoint(pay);
        Host.Step();
        Assert.Equal((30, 1), (paid, calls));
        Assert.Equal(0, Tapjoy.instance.Balance);
        Host.Step();

        // 5 more makes 35 over two payouts.
        Tapjoy.AwardCurrency(5);
        Ads.GetRewardPoint(pay);
        Host.Step(2);
        Assert.Equal((35, 2), (paid, calls));

        // A failed spend lets the next request through, which pays only what came since.
        Tapjoy.AwardCurrency(10);
        Ads.GetRewardPoint(pay);
        Tapjoy.instance.Connected = false;
        Host.Step(2);
        Tapjoy.instance.Connected = true;
        Tapjoy.AwardCurrency(1);
        Ads.GetRewardPoint(pay);
        Host.Step(2);
        // The 10 is paid although its spend fails while disconnected; the next request pays only
        // the 1 awarded since: 35 + 10 + 1 = 46 over four calls.
        Assert.Equal((46, 4), (paid, calls));
        Assert.Equal(0, Tapjoy.instance.Balance);
        Assert.Empty(Host.Errors);
    }

    // J21
    [Fact]
    public void GameServicesShowOnlyWhenConnectedAndSubmitToBothPlatforms()
    {
        Managers();
        var services = GameCenterManagerCustom.instance;
        var play = Singleton<GooglePlayManager>.instance;
        var center = Singleton<GameCenterManager>.instance;
        Assert.True(center.Initialized);
        // Showing achievements or leaderboards does nothing before Connect.
        services.ShowAchivement();
        services.ShowLeaderBoard();
        services.ShowLeaderBoard(0);
        Assert.Equal((0, 0, 0), (center.AchievementsShown, play.LeaderBoardsUIShown, play.LeaderBoardsShown.Count));

        services.Connect();
        Assert.True(services.IsConnect());
        services.ShowAchivement();
        services.ShowLeaderBoard();
        services.ShowLeaderBoard(0);
        Assert.Equal((1, 1, "leaderboard_score"), (center.AchievementsShown, play.LeaderBoardsUIShown, play.LeaderBoardsShown.Single()));
        // After DisConnect the achievement view is blocked again.
        services.DisConnect();
        services.ShowAchivement();
        Assert.Equal(1, center.AchievementsShown);

        // Each index submits to its own iOS id, but only index 0 reaches Google Play; index 1 logs
        // Nothing LeaderBoard.
        services.IOS_LEADERBOARD_ID = new[] { "ios-0", "ios-1" };
        services.SubmitLeaderBoard(0, 1200);
        services.SubmitLeaderBoard(1, 900);
        Assert.Equal(new[] { ("ios-0", 1200L), ("ios-1", 900L) }, center.Scores.Select(s => (s.Key, s.Value)));
        Assert.Equal(("leaderboard_score", 1200L), (play.Scores.Single().Key, play.Scores.Single().Value));
        Assert.Contains("Nothing LeaderBoard", Host.Log);

        // Three of the four reports reach Game Center, the string id unchanged, and one logs
        // Nothing Achievement.
        services.ReportAchievement(0);
        services.ReportAchievement(79);
        services.ReportAchievement(80);
        services.ReportAchievement("achievement_first_lunch");
        Assert.Equal(new[] { "strikegate.Get.9.mission.stars", "strikegate.Clear.100.endless", "achievement_first_lunch" }, center.Achievements);
        Assert.Contains("Nothing Achievement", Host.Log);
    }

    [Fact]
    public void AchievementIdsAreWrittenFromTheIdsResource()
    {
        // Runs inside a temporary current directory, which finally restores and deletes.
        string dir = Directory.CreateTempSubdirectory().FullName, before = Environment.CurrentDirectory;
        try
        {
            Environment.CurrentDirectory = dir;
            Directory.CreateDirectory(Path.Combine(Application.dataPath, "Plugins/Android/res/values"));
            Directory.CreateDirectory(Path.Combine(Application.dataPath, "Manager/GoogleManager"));
            File.WriteAllText(Path.Combine(Application.dataPath, "Plugins/Android/res/values/ids.xml"),
                "<resources>\n  <string name=\"app_id\">1234</string>\n  <string name=\"achievement_first_lunch\">CgkI1</string>\n  <string name=\"achievement_ten_flies\">CgkI2</string>\n</resources>\n");
            // Writes one quoted, comma-terminated line per achievement_ entry from ids.xml,
            // skipping app_id.
            GameCenterManagerCustom.OutPutAchievementString();
            Assert.Equal(new[] { "\"achievement_first_lunch\",", "\"achievement_ten_flies\"," },
                File.ReadAllLines(Path.Combine(Application.dataPath, "Manager/GoogleManager/achievementdata.txt")));
        }
        finally
        {
            Environment.CurrentDirectory = before;
            Directory.Delete(dir, true);
        }
    }

    // J22
    [Fact]
    public void ShopPointsLiveInPlayerPrefsUnderTheirKeyAndASecondManagerGoes()
    {
        Managers();
        var billing = BillingManager.instance;
        billing.mBillingSettings = new[] { new BillingManager.BillingSetting { SKU = "points_100", GetPoint = 100 } };
        Assert.Equal(0, billing.ShopPoint);
        // ShopPoint is read and written through PlayerPrefs under the key ShopPoint.
        billing.ShopPoint = 250;
        Assert.Equal(250, PlayerPrefs.GetInt("ShopPoint"));
        // Opening billing windows for a known and an unknown SKU leaves the points unchanged.
        billing.ShowBillingWindow("points_100");
        billing.ShowBillingWindow("points_999");
        Assert.Equal(250, billing.ShopPoint);

        // A second BillingManager destroys its own object within a frame and instance stays the
        // first.
        var second = new GameObject("BillingManager");
        second.AddComponent<BillingManager>();
        Host.Step();
        Assert.True(second == null);
        Assert.Same(billing, BillingManager.instance);
    }
}
