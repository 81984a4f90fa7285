// Shared set-up: each test starts from an empty scene and in-memory prefs, builds levels the way
// the start does, and steps frames through the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>An address where no server listens.</summary>
    protected static readonly string ClosedUrl = ClosedPort();
    protected readonly List<string> loaded = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Levels.ServerUrl = ClosedUrl;
        Engine.LevelBuilder = level =>
        {
            loaded.Add(level);
            return Levels.Build(level);
        };
    }

    public void Dispose() => Engine.Reset();

    static string ClosedPort()
    {
        using var server = new ScoreServer();
        return server.Url;
    }

    protected void Load(string level) => Engine.LevelBuilder(level);

    /// <summary>A player who has run the game before under this name.</summary>
    protected static void Named(string name)
    {
        PlayerPrefs.SetInt("PlayedBeforeSave", 1);
        PlayerPrefs.SetString("currentPlayerName", name);
    }

    protected static GUIControl Drawn(string caption) => GUI.drawn.LastOrDefault(c => c.caption == caption);
    protected static bool Shows(string caption) => Drawn(caption) != null;
    /// <summary>Whether the control last drawn with this caption sits in the middle tenth of the screen's width.</summary>
    protected static bool Centred(string caption) => Math.Abs(Drawn(caption).rect.center.x / Screen.width - 0.5f) < 0.05f;

    /// <summary>A tablet screen: larger than the 546x960 layout and wider than its aspect.</summary>
    protected static void Tablet()
    {
        Screen.width = 1200;
        Screen.height = 1600;
    }

    /// <summary>Clicks the button or toggle last drawn with this caption, then lets the game run.</summary>
    protected static void Click(string caption, float seconds = 1)
    {
        var control = GUI.drawn.Last(c => c.caption == caption && (c.kind == "Button" || c.kind == "Toggle"));
        ClickAt(control.rect.center.x, control.rect.center.y, seconds);
    }

    protected static void ClickAt(float x, float y, float seconds = 0)
    {
        Engine.Click(x, y);
        Engine.Step();
        Engine.Wait(seconds);
    }

    protected static void Type(string text)
    {
        Engine.TypeText(text);
        Engine.Step(text.Length + 1);
    }

    protected static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

    protected static T Attach<T>(GameObject target = null) where T : Component => (target ?? new GameObject("test")).AddComponent<T>();

    protected static void Post(string url, string name, int score)
    {
        var form = new WWWForm();
        form.AddField("name", name);
        form.AddField("score", score);
        Assert.Null(new WWW(url, form).error);
    }
}
