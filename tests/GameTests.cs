extern alias firstpass;
// Levels mainGame_bombing and mainGame_classic as the start builds them: the bot (playerMain), mines,
// rings, HUD, pause and the game-over panel. The spawner is stopped so that each test places its own
// mines and rings from the level's prefabs.
using System.Linq;
using UnityEngine;
using Xunit;
using bombingMode_randomSpawner = firstpass::bombingMode_randomSpawner;
using guiScore = firstpass::guiScore;
using scoringVars = firstpass::scoringVars;

public class GameTests : GameTest
{
    Transform bot;
    scoringVars score;
    bombingMode_randomSpawner spawner;

    /// <summary>
    /// Levels.ServerUrl is changed before Load because the level is built inside that call; without
    /// a url, the constructor's ClosedUrl stays. Spawning is turned off before the first Step so no
    /// random object appears. The bot and score are looked up only after that frame has run.
    /// </summary>
    void Play(string level = "mainGame_bombing", string url = null)
    {
        Named("Tester");
        if (url != null) Levels.ServerUrl = url;
        Load(level);
        spawner = level == "mainGame_bombing" ? Find<bombingMode_randomSpawner>("spawner") : null;
        if (spawner) spawner.spawn = false;
        Engine.Step();
        bot = GameObject.Find("Flappy").transform;
        score = Find<scoringVars>("scoreMain");
    }

    /// <summary>Puts a copy of the spawner's prefab (0: mine, 3: points, 4: bomb, 5: shield ring) ahead of the bot.</summary>
    GameObject Put(int prefab, float ahead, float above = 0) => (GameObject)Object.Instantiate(
        spawner.spawnObj[prefab], bot.position + new Vector3(ahead, above, 0), Quaternion.identity);

    static int Count(string name) => GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name);

    /// <summary>
    /// The Space press is only seen once a frame runs, hence the Step right after it.
    /// </summary>
    void Flap()
    {
        Engine.Press(KeyCode.Space);
        Engine.Step();
    }

    [Fact]
    public void TheBotHoversUntilTheFirstFlapThenFallsOffTheScreen()
    {
        Play();
        Engine.Wait(1);
        // Before any flap the bot stays at height 0 and the game has not started, even after a
        // full second.
        Assert.Equal(0, bot.position.y);
        Assert.False(score.gameStarted);
        Flap();
        Assert.True(score.gameStarted);
        Engine.Wait(0.2f);
        Assert.True(bot.position.y > 0.5f);
        // A click anywhere flaps too. The expected upward speed is 6 - 15 / 60 = 5.75, checked to
        // three decimals.
        ClickAt(400, 900);
        Assert.Equal(6 - 15 / 60f, Find<playerMain>("Flappy").velocity.y, 3);
        // With no further input the bot falls off the screen within three seconds. A flap after
        // game over then leaves its height unchanged.
        Engine.Wait(3);
        Assert.True(score.gameOver);
        float y = bot.position.y;
        Flap();
        Assert.Equal(y, bot.position.y);
    }

    [Fact]
    public void AMineThatHitsTheBotExplodesAndEndsTheGame()
    {
        Play();
        // The particle quality is set before the mine arrives. With it at 1, the explosion leaves
        // three debris pieces one step later, each moving upward.
        PlayerPrefs.SetInt("gamePrefs_particleQuality", 1);
        Put(0, 1.5f);
        Engine.Wait(0.5f);
        Assert.True(score.gameOver);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mine_npc"));
        Assert.Equal(1, Count("explosionSprite(Clone)"));
        Assert.Equal(1, Count("explosionSFX(Clone)"));
        Engine.Step();
        var debris = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "debris(Clone)").ToList();
        Assert.Equal(3, debris.Count);
        Assert.All(debris, d => Assert.True(d.rigidbody2D.velocity.y > 0));
    }

    [Fact]
    public void AfterGameOverARingAddsNothingAndTheTimerStops()
    {
        Play();
        Put(0, 1.5f);
        Engine.Wait(0.5f);
        Assert.True(score.gameOver);
        string time = Find<GUIText>("GUI_TIMER").text;
        // A points ring placed after the game ended scores nothing, and the timer text keeps its
        // value.
        Put(3, 0.5f);
        Engine.Wait(1.5f);
        Assert.Equal(0, score.score);
        Assert.Equal(time, Find<GUIText>("GUI_TIMER").text);
    }

    [Fact]
    public void MinesComeAtRandomHeightsFasterOnceTheTimerPassesHalfAMinute()
    {
        Play();
        // Only the mine and points prefabs are left, so Spawn chooses between those two. Each
        // MoveNext runs the coroutine up to its first yield, and twenty runs are expected to place
        // at least one ring.
        spawner.spawnObj = new[] { spawner.spawnObj[0], spawner.spawnObj[3] };
        for (int i = 0; i < 20; i++) spawner.Spawn().MoveNext();
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Ring"));
        spawner.spawn = true;
        Engine.Wait(2);
        var spawned = GameObject.FindGameObjectsWithTag("Mine_npc").Concat(GameObject.FindGameObjectsWithTag("Ring")).ToList();
        Assert.NotEmpty(spawned);
        // Every object spawned in two seconds lies within ±2.7 in height.
        Assert.All(spawned, s => Assert.InRange(s.transform.position.y, -2.7f, 2.7f));
        Assert.Equal(0.5f, spawner.spawnSpeed01);
        // At 29.9 s, half a second of waiting takes the timer past 30, and the spawn interval
        // drops from 0.5 to 0.4.
        Find<guiScore>("GUI_TIMER").timerSeconds = 29.9f;
        Engine.Wait(0.5f);
        Assert.Equal(0.4f, spawner.spawnSpeed01);
    }

    [Fact]
    public void ARingAddsItsScoreWithAPopupAndShockWaves()
    {
        Play();
        Put(3, 0.5f);
        // Two steps let the ring be reached. The score rises by 1, the ring is gone and two shock
        // waves appear; the +1 popup is drawn a frame later.
        Engine.Step(2);
        Assert.Equal(1, score.score);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ring"));
        Assert.Equal(2, Count("shockWave(Clone)"));
        Engine.Step();
        Assert.True(Shows("+1"));
        Assert.False(score.gameOver);
    }

    [Fact]
    public void ABombRingBlowsUpEveryMineOnTheScreen()
    {
        Play();
        // Two mines sit 4 units ahead and 2 above or below the bot's path, and the bomb ring 1.5
        // ahead is reached within half a second. Both mines explode, the score ends at 2 and no
        // error is logged.
        Put(0, 4, 2);
        Put(0, 4, -2);
        Put(4, 1.5f);
        Engine.Wait(0.5f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mine_npc"));
        Assert.Equal(2, Count("explosionSprite(Clone)"));
        Assert.Equal(2, score.score);
        Assert.False(score.gameOver);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("ERROR"));
    }

    [Fact]
    public void AShieldRingLetsTheBotSurviveOneMine()
    {
        Play();
        // The shield ring retags the bot Player_godMode. The first mine it meets leaves the game
        // running and the tag back at Player, so the second mine ends the game.
        Put(5, 0.5f);
        Engine.Step(2);
        Assert.Equal("Player_godMode", bot.tag);
        Put(0, 1.5f);
        Engine.Wait(0.5f);
        Assert.False(score.gameOver);
        Assert.Equal("Player", bot.tag);
        Put(0, 1.5f);
        Engine.Wait(0.5f);
        Assert.True(score.gameOver);
    }

    [Theory]
    [InlineData(true, "07 / 03")]
    [InlineData(false, "07")]
    public void TheHudShowsNameScoreAndBests(bool online, string bests)
    {
        using var server = new ScoreServer();
        PlayerPrefs.SetInt("0HScore_bombing", 7);
        PlayerPrefs.SetInt("0HScore_bombing_online", 3);
        Tablet();
        // ClosedUrl has no listener, so offline only the local best 07 is shown; online, it is
        // followed by the online best 03.
        Play(url: online ? server.Url : ClosedUrl);
        score.score = 5;
        Engine.Wait(1);
        Assert.True(Shows("05") && Shows(bests));
        // On the 1200-wide tablet the name label sits at 40 * 1200 / 546 ≈ 87.9, scaled from the
        // 546-wide layout and checked to one decimal.
        Assert.Equal(40 * Screen.width / 546f, Drawn("Tester").rect.x, 1);
        Assert.Equal("05", Find<GUIText>("scoreCounter").text);
        Assert.Equal("0:01", Find<GUIText>("GUI_TIMER").text);
        Assert.Equal("60.00", Find<GUIText>("fps").text);
    }

    [Fact]
    public void PauseStopsEverythingUntilResume()
    {
        Play();
        // The pause button is clicked by position on the default screen. While paused, a second of
        // waiting moves neither the bot nor a mine; 0.1 s after RESUME the mine has moved left.
        ClickAt(66, 66);
        Assert.True(score.gamePaused);
        Assert.True(Shows("GAME PAUSED") && Shows("RESUME") && Shows("MAIN MENU"));
        var mine = Put(0, 4);
        Vector3 botAt = bot.position, mineAt = mine.transform.position;
        Engine.Wait(1);
        Assert.Equal(botAt, bot.position);
        Assert.Equal(mineAt, mine.transform.position);
        Click("RESUME", 0.1f);
        Assert.False(score.gamePaused);
        Assert.True(mine.transform.position.x < mineAt.x);
        ClickAt(66, 66);
        Click("MAIN MENU");
        Assert.Equal("mainMneu", loaded.Last());
    }

    /// <summary>Flaps once and lets the bot fall off the screen with this score.</summary>
    void EndWith(int points)
    {
        // The score is set first; the two seconds after the flap are enough for the fall to end
        // the game.
        score.score = points;
        Flap();
        Engine.Wait(2);
        Assert.True(score.gameOver);
    }

    [Fact]
    public void GameOverUploadsANewOnlineBestAndShowsTheLeaderboard()
    {
        using var server = new ScoreServer();
        // Ann's 9 is on the server before play, so Tester's 5 ranks second of two. The panel
        // builds up in stages: labels after 1.5 s, the new online score banner 2.5 s later, and
        // the upload prompt 3 s after that. By then the local best is already saved as 5.
        Post(server.Url, "Ann", 9);
        Play(url: server.Url);
        EndWith(5);
        Engine.Wait(1.5f);
        Assert.True(Shows("YOUR SCORE:") && Shows("HIGH SCORE:") && Shows("YOUR TIME:"));
        Engine.Wait(2.5f);
        Assert.True(Shows("NEW ONLINE SCORE!"));
        Engine.Wait(3);
        Assert.True(Shows("Do you want to upload your new score?"));
        Assert.Equal(5, PlayerPrefs.GetInt("0HScore_bombing"));
        Click("YES!", 2);
        Assert.Equal(5, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Assert.True(Shows("LEADERBOARDS") && Shows("YOUR POSITION IS: #2") && Shows("OUT OF: 2"));
        Assert.True(Shows("Tester") && Shows("5"));
        // After twenty refreshes 1.2 s apart, one more checked only 0.5 s later still shows the
        // updating message.
        for (int i = 0; i < 20; i++) Click("REFRESH", 1.2f);
        Click("REFRESH", 0.5f);
        Assert.True(Shows("Updating leaderboard - Please wait..."));
        Engine.Wait(1);
        Click("BACK");
        Click("RETRY");
        Assert.Equal("mainGame_bombing", loaded.Last());
    }

    [Fact]
    public void NoThenUploadScorePostsTheScore()
    {
        using var server = new ScoreServer();
        Play(url: server.Url);
        EndWith(4);
        // Ten seconds reaches the upload prompt. Declining and then using UPLOAD SCORE posts 4,
        // which the server returns first for Tester, while the stored online best stays 0.
        Engine.Wait(10);
        Click("NO");
        Click("UPLOAD SCORE", 2);
        Assert.Equal("4", new WWW(server.Url + "?name=Tester").text.Split('\n')[0]);
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing_online"));
    }

    [Fact]
    public void ALostConnectionAtTheUploadPromptSaysSoAndOkCloses()
    {
        using var server = new ScoreServer();
        Play(url: server.Url);
        EndWith(4);
        Engine.Wait(8);
        // Connectivity is cleared at eight seconds, before any prompt button is used. Two steps
        // later the error shows, and OK removes it and leaves RETRY enabled.
        Find<onlineScoreController>("onlineScores").hasConnectivity = false;
        Engine.Step(2);
        Assert.True(Shows("Cannot connect to master server! Can't upload new score!"));
        Click("OK");
        Assert.False(Shows("Cannot connect to master server! Can't upload new score!"));
        Assert.True(Drawn("RETRY").enabled);
    }

    [Fact]
    public void GameOverWithoutAServerSavesTheLocalBestAndOffersRetryExitMenu()
    {
        // With the constructor's ClosedUrl, a score of 5 over the stored 2 shows the banner while
        // RETRY is disabled. Four seconds later the best is saved and the buttons are enabled,
        // with no upload prompt.
        PlayerPrefs.SetInt("0HScore_bombing", 2);
        Tablet();
        Play();
        EndWith(5);
        Engine.Wait(4.2f);
        Assert.True(Shows("NEW HIGHSCORE!") && Centred("GAME OVER"));
        Assert.False(Drawn("RETRY").enabled);
        Engine.Wait(4);
        Assert.Equal(5, PlayerPrefs.GetInt("0HScore_bombing"));
        Assert.False(Shows("Do you want to upload your new score?"));
        Assert.True(Drawn("RETRY").enabled && Drawn("MAIN MENU").enabled);
        Click("EXIT");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestWithoutABanner()
    {
        PlayerPrefs.SetInt("0HScore_bombing", 8);
        Play();
        EndWith(3);
        Engine.Wait(5);
        Assert.False(Shows("NEW HIGHSCORE!"));
        Assert.Equal(8, PlayerPrefs.GetInt("0HScore_bombing"));
        Click("MAIN MENU");
        Assert.Equal("mainMneu", loaded.Last());
    }

    [Fact]
    public void ClassicGameOverShowsTheClassicBest()
    {
        PlayerPrefs.SetInt("0HScore", 4);
        Tablet();
        // Classic has no spawner; one flap and four seconds of falling end the game, and the panel
        // shows the classic best 4 kept under 0HScore.
        Play("mainGame_classic");
        Flap();
        Engine.Wait(4);
        Assert.True(score.gameOver);
        Assert.True(Centred("GAME OVER") && Shows("YOUR SCORE:") && Shows("HIGH SCORE:") && Shows("4"));
        Assert.True(Shows("EXIT") && Shows("MAIN MENU"));
        Click("RETRY");
        Assert.Equal("mainGame_classic", loaded.Last());
    }
}
