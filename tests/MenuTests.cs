// Level mainMneu: the Assembly-CSharp guiMainMenu with its onlineScoreController, as the start builds it.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// A null name leaves PlayedBeforeSave unset, which the first-run tests rely on to get the name
    /// prompt. The url is set before Load builds the menu, and the wait lets it draw.
    /// </summary>
    void Menu(string name = "Tester", string url = null)
    {
        if (name != null) Named(name);
        if (url != null) Levels.ServerUrl = url;
        Load("mainMneu");
        Engine.Wait(1.5f);
    }

    [Fact]
    public void FirstRunAsksForANameThenOpensTheMenu()
    {
        Menu(null);
        Assert.True(Shows("INSERT YOUR USERNAME"));
        // Spaces are dropped and the name is cut to ten characters, so the field shows AlExSmithJ.
        // DONE! stores it in capitals and also writes default settings such as master volume 1.
        Type("Al Ex Smith Jones");
        Assert.Equal("AlExSmithJ", Drawn("AlExSmithJ").caption);
        Click("DONE!");
        Assert.Equal("ALEXSMITHJ", PlayerPrefs.GetString("currentPlayerName"));
        Assert.True(Shows("Welcome back:") && Shows("ALEXSMITHJ!") && Shows("PLAY"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayedBeforeSave"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("gamePrefs_masterVolume"));
        Assert.True(PlayerPrefs.HasKey("gamePrefs_textureQuality"));
    }

    [Theory]
    [InlineData("ab", false)]
    [InlineData("GUEST", false)]
    [InlineData("guest", false)]
    [InlineData("abc", true)]
    public void DoneNeedsThreeCharactersAndNotGuest(string name, bool enabled)
    {
        // DONE! stays disabled for two characters and for GUEST in either case; three characters
        // enable it.
        Menu(null);
        Type(name);
        Assert.Equal(enabled, Drawn("DONE!").enabled);
    }

    [Fact]
    public void PlayOffersBothModesAndBackReturns()
    {
        Tablet();
        Menu();
        Click("PLAY");
        Assert.True(Centred("SELECT GAME MODE"));
        Click("BACK");
        Assert.True(Shows("Welcome back:"));
        Click("PLAY");
        Click("CLASSIC");
        Assert.Equal("mainGame_classic", loaded.Last());
        // Engine.Reset empties the scene and prefs, but loaded is a field of this test, so it
        // keeps collecting across the second Menu load.
        Engine.Reset();
        Menu();
        Click("PLAY");
        Click("BOMBING");
        Assert.Equal("mainGame_bombing", loaded.Last());
        Assert.Equal(1, PlayerPrefs.GetInt("pref_Music"));
        Assert.True(Find<AudioSource>("music").enabled);
    }

    [Fact]
    public void AboutShowsTheCreditsAndBackReturns()
    {
        Menu();
        Click("ABOUT");
        Assert.True(Shows("ABOUT") && Shows("Made in Unity 4"));
        Click("BACK");
        Assert.True(Shows("PLAY"));
    }

    [Fact]
    public void LeaderboardsShowTheServersTopTenAndThePlayersPlace()
    {
        using var server = new ScoreServer();
        Post(server.Url, "Ann", 30);
        Post(server.Url, "Tester", 20);
        Post(server.Url, "Bob", 10);
        PlayerPrefs.SetInt("0HScore_bombing_online", 20);
        Menu("Tester", server.Url);
        Click("LEADERBOARDS", 2);
        // The table is taken as labels with y from 200 up to 500 and x of 140 or more. Blank cells
        // are dropped, leaving name and score pairs from the highest score down.
        var rows = GUI.drawn.Where(c => c.kind == "Label" && c.rect.y >= 200 && c.rect.y < 500 && c.rect.x >= 140).Select(c => c.caption);
        Assert.Equal(new[] { "Ann", "30", "Tester", "20", "Bob", "10" }, rows.Where(c => c != "").ToArray());
        Assert.True(Shows("YOUR POSITION IS: #2") && Shows("OUT OF: 3") && Shows("YOUR SCORE IS: 20"));
        // Cid's 40 pushes Tester to third of four after a refresh.
        Post(server.Url, "Cid", 40);
        Click("REFRESH", 2);
        Assert.True(Shows("YOUR POSITION IS: #3") && Shows("OUT OF: 4"));
        for (int i = 0; i < 20; i++) Click("REFRESH", 1.2f);
        Click("REFRESH", 0.5f);
        Assert.True(Shows("Updating leaderboard - Please wait..."));
        Engine.Wait(1);
        Click("BACK");
        Assert.True(Shows("PLAY"));
    }

    [Fact]
    public void LeaderboardsWithoutAServerSayTheScoresAreOff()
    {
        Menu();
        // Without a server the leaderboard shows the disabled message instead of the top-ten
        // table.
        Click("LEADERBOARDS", 2);
        Assert.True(Shows("Cannot connect to server! Online scores disabled!"));
        Assert.False(Shows("TOP 10 PLAYERS"));
    }

    [Fact]
    public void AnUpdateThatNeverLandsGivesUpAfterTwentySeconds()
    {
        using var server = new ScoreServer();
        Menu();
        Click("LEADERBOARDS", 0);
        // The click waits no time before the controller's serverUrl is pointed at a live server.
        // The wait message with CANCEL shows after two seconds, and the give-up message twenty
        // seconds later.
        Find<onlineScoreController>("onlineScores").serverUrl = server.Url;
        Engine.Wait(2);
        Assert.True(Shows("Updating leaderboard - Please wait...") && Shows("CANCEL"));
        Engine.Wait(20);
        Assert.True(Shows("Could not update leaderboard, please check your connection."));
        Click("BACK");
        Assert.True(Shows("PLAY"));
    }

    [Fact]
    public void ResetNameWantsFourCharactersAndZeroesTheOnlineBest()
    {
        PlayerPrefs.SetInt("0HScore_bombing_online", 9);
        Menu("Tester");
        Click("RESET NAME");
        Assert.True(Shows("INSERT YOUR NEW USERNAME"));
        // A new name here needs four characters, unlike the three accepted at first run. abc is
        // rejected without changing the stored name; typing d appends to give ABCD, which also
        // zeroes the online best.
        Type("abc");
        Click("DONE!", 0);
        Assert.True(Shows("Invalid name! Your name must be 4 to 10 characters long!"));
        Assert.Equal("Tester", PlayerPrefs.GetString("currentPlayerName"));
        Type("d");
        Click("DONE!");
        Assert.Equal("ABCD", PlayerPrefs.GetString("currentPlayerName"));
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Assert.True(Shows("ABCD!"));
    }

    [Fact]
    public void ResetNameCancelKeepsTheName()
    {
        PlayerPrefs.SetInt("0HScore_bombing_online", 9);
        Menu("Tester");
        Click("RESET NAME");
        // CANCEL discards the typed name and keeps the online best at 9.
        Type("other");
        Click("CANCEL");
        Assert.Equal("Tester", PlayerPrefs.GetString("currentPlayerName"));
        Assert.Equal(9, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Assert.True(Shows("PLAY"));
    }

    [Fact]
    public void ResetScoresZeroesTheLocalOrTheOnlineBest()
    {
        using var server = new ScoreServer();
        Post(server.Url, "Tester", 9);
        PlayerPrefs.SetInt("0HScore_bombing", 7);
        PlayerPrefs.SetInt("0HScore_bombing_online", 9);
        Menu("Tester", server.Url);
        Click("RESET SCORES");
        // Both bests are listed. LOCAL SCORES zeroes only the local one, while ONLINE SCORE zeroes
        // the stored online best and posts 0, which the server then returns for Tester.
        Assert.True(Shows("[SCORE:7]") && Shows("[SCORE:9]"));
        Click("LOCAL SCORES");
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing"));
        Assert.Equal(9, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Click("RESET SCORES");
        Click("ONLINE SCORE");
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Assert.Equal("0", new WWW(server.Url + "?name=Tester").text.Split('\n')[0]);
        Click("RESET SCORES");
        Click("CANCEL");
        Assert.True(Shows("PLAY"));
    }

    [Fact]
    public void SettingsSetPresetsVolumesAndEachQuality()
    {
        Menu();
        Click("SETTINGS");
        // Presets write all four qualities at once, in the order Qualities reads them: LOW gives
        // 2, 2, 0, 0 and HIGH gives 0, 0, 1, 1.
        Click("LOW", 0.1f);
        Assert.Equal(new[] { 2, 2, 0, 0 }, Qualities());
        Click("HIGH", 0.1f);
        Assert.Equal(new[] { 0, 0, 1, 1 }, Qualities());
        // The first scrollbar drawn is the master volume, and clicking its midpoint sets 0.5 both
        // in the prefs and on AudioListener. The last is music, and a quarter of its width gives
        // 0.25.
        var master = GUI.drawn.First(c => c.kind == "Scrollbar");
        ClickAt(master.rect.x + master.rect.width / 2, master.rect.center.y, 0.1f);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("gamePrefs_masterVolume"), 2);
        Assert.Equal(0.5f, AudioListener.volume, 2);
        var music = GUI.drawn.Last(c => c.kind == "Scrollbar");
        ClickAt(music.rect.x + music.rect.width / 4, music.rect.center.y, 0.1f);
        Assert.Equal(0.25f, Find<AudioSource>("music").volume, 2);
        Click("ADVANCED SETTINGS", 0.1f);
        Assert.True(Shows("ADVANCED SETTINGS") && Shows("TEXTURE QUALITY:"));
        // The first OFF caption on the advanced page is the background setting. It sets bg quality
        // to 0 and disables the background renderer.
        var backgroundOff = GUI.drawn.First(c => c.caption == "OFF");
        ClickAt(backgroundOff.rect.center.x, backgroundOff.rect.center.y, 0.1f);
        Assert.Equal(new[] { 0, 0, 0, 1 }, Qualities());
        Assert.False(Find<MeshRenderer>("background").enabled);
        Click("BASIC SETTINGS", 0.1f);
        Assert.True(Shows("VIDEO QUALITY:"));
        Click("BACK");
        Assert.True(Shows("PLAY"));
    }

    /// <summary>
    /// Reads the texture, interface, bg and particle quality prefs in that fixed order, matching
    /// the arrays the settings test compares.
    /// </summary>
    static int[] Qualities() => new[] { "texture", "interface", "bg", "particle" }
        .Select(q => PlayerPrefs.GetInt("gamePrefs_" + q + "Quality")).ToArray();

    [Fact]
    public void ExitQuits()
    {
        Menu();
        Click("EXIT");
        Assert.True(Engine.QuitRequested);
    }
}
