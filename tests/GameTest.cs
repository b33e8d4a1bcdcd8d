using System;
using System.Globalization;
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
    }

    public void Dispose() => Host.Reset();

    protected static void Language(string culture) => CultureInfo.CurrentUICulture = new CultureInfo(culture);

    protected static GameManager Game => GameManager.Instance;

    /// <summary>The persistent managers, as the first scene holds them.</summary>
    protected static void Managers() => Host.Build(LogoScene.Managers);

    protected static AdManager Ads => AdManager.Instance;

    protected static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    protected static SpriteRenderer Sprite(string name) => Make<SpriteRenderer>(name);
}
