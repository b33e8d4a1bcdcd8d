/*
 * Runs the boot path from LogoScene to TitleScene and checks that the managers created at boot
 * survive the scene load. Copies placed in the title scene must be removed.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LogoFadesIntoTheTitleAndTheManagersOutliveTheLoadWhileSecondCopiesGo()
    {
        var title = new GameObject[2];
        Host.Scene("TitleScene", () =>
        {
            title[0] = new GameObject("GameManager");
            title[0].AddComponent<GameManager>();
            title[1] = new GameObject("AdManager");
            title[1].AddComponent<AdManager>();
        });
        Host.Scene("LogoScene", LogoScene.Build);
        Host.Load("LogoScene");
        var manager = GameManager.Instance;
        var fade = FadeManager.Instance;

        // Thirty frames in, the logo is mid-fade with alpha between 0.4 and 0.6.
        Host.Step(30);
        Assert.Equal("LogoScene", Application.loadedLevelName);
        Assert.InRange(GameObject.Find("Logo").GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "TitleScene", 120));
        Host.Step();

        Assert.Null(GameObject.Find("Logo"));
        Assert.Same(manager, GameManager.Instance);
        Assert.Same(fade, FadeManager.Instance);
        Assert.NotNull(AudioManager.Instance);
        Assert.NotNull(GameObject.Find("BGMControl").GetComponent<BGMControl>());
        Assert.NotNull(GameCenterManagerCustom.instance);
        Assert.NotNull(BillingManager.instance);
        // The title's GameManager component is removed but its object kept, while the title's
        // AdManager object is destroyed entirely.
        Assert.Null(title[0].GetComponent<GameManager>());
        Assert.True(title[1] == null);
        Assert.NotEqual(title[1], AdManager.Instance.gameObject);
        Assert.Empty(Host.Errors);
    }
}
