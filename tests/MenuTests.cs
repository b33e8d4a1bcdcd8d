using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ModeSelectTwoPlayersFadesToItsSceneAndIgnoresASecondPress()
    {
        Managers();
        StageSelect select = null;
        Host.Build(() => select = Make<StageSelect>("Select"));
        Host.Step();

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
}
