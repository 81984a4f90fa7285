extern alias firstpass;
// The first-pass copies of guiMainMenu and guiGameOver, compiled in the first-pass assembly.
using System.Linq;
using UnityEngine;
using Xunit;
using fadeInOut = firstpass::fadeInOut;
using scoringVars = firstpass::scoringVars;

public class FirstpassTests : GameTest
{
    /// <summary>
    /// The half-second wait lets the menu draw before anything is clicked. Click picks the last
    /// drawn control with a caption, so a button can only be clicked after it has been drawn.
    /// </summary>
    static void Menu()
    {
        Attach<fadeInOut>(new GameObject("BLACKFADE"));
        var menu = Attach<firstpass::guiMainMenu>();
        menu.guiSkin = new GUISkin();
        menu.clickSFX = Engine.Prefab("click").transform;
        menu.loadCommand = "level_Selection";
        menu.mainMenuEnabled = true;
        menu.toggleMusic = true;
        Engine.Wait(0.5f);
    }

    [Fact]
    public void TheFirstpassMenuOpensEachSectionAndStartsAMode()
    {
        Tablet();
        Menu();
        Click("ABOUT", 1.5f);
        Assert.True(Shows("ABOUT") && Shows("Made in Unity 4"));
        Click("BACK");
        Click("ONLINE SCORES", 1.5f);
        Assert.True(Shows("ONLINE SCORES") && Shows("TOP 5 PLAYERS"));
        Click("BACK");
        Click("START");
        Assert.True(Centred("SELECT GAME MODE"));
        Click("BOMBING");
        Assert.Equal("mainGame_bombing", loaded.Last());
    }

    [Fact]
    public void TheFirstpassMenuTogglesMusicAndExits()
    {
        Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("pref_Music"));
        // Tablet is not called here, so the default screen is used and the toggle is clicked by
        // position. Each click flips pref_Music, starting from 1.
        ClickAt(51, 51, 0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("pref_Music"));
        ClickAt(51, 51, 0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("pref_Music"));
        Click("EXIT");
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData("classic", "mainGame_classic")]
    [InlineData("bombing", "mainGame_bombing")]
    public void TheFirstpassGameOverShowsItsPanelAndRetries(string mode, string level)
    {
        Tablet();
        Attach<fadeInOut>(new GameObject("BLACKFADE"));
        Attach<scoringVars>(new GameObject("scoreMain")).score = 6;
        Attach<GUIText>(new GameObject("GUI_TIMER")).text = "0:42";
        PlayerPrefs.SetInt(mode == "classic" ? "0HScore" : "0HScore_bombing", 9);
        var over = Attach<firstpass::guiGameOver>();
        over.guiSkin = new GUISkin();
        over.clickSFX = Engine.Prefab("click").transform;
        over.gameMode = mode;
        // One frame with gameOver still false must draw no panel. The panel appears only after the
        // flag is set.
        Engine.Step();
        Assert.False(Shows("GAME OVER"));
        over.gameOver = true;
        Engine.Step();
        Assert.True(Centred("GAME OVER") && Shows("YOUR SCORE:") && Shows("6") && Shows("9") && Shows("EXIT"));
        // The timer text 0:42 is expected only in bombing mode.
        Assert.Equal(mode == "bombing", Shows("0:42"));
        Click("RETRY");
        Assert.Equal(level, loaded.Last());
    }
}
