extern alias firstpass;
// Components attached to objects as a scene would hold them, with frames stepped through the stand-in.
using System.Linq;
using UnityEngine;
using Xunit;
using audioMusicFade = firstpass::audioMusicFade;
using fadeInOut = firstpass::fadeInOut;
using guiScore = firstpass::guiScore;
using lerpPos = firstpass::lerpPos;
using scoringVars = firstpass::scoringVars;
using SmoothFollow = firstpass::SmoothFollow;
using SmoothLookAt = firstpass::SmoothLookAt;

public class ComponentTests : GameTest
{
    /// <summary>
    /// Scripts under test read the running score and the pause flag from this scoringVars object.
    /// Tests that depend on the score or on pausing create it first and then set its score or
    /// gamePaused fields to drive the other script.
    /// </summary>
    static scoringVars ScoreMain() => Attach<scoringVars>(new GameObject("scoreMain"));

    /// <summary>
    /// A fadeInOut named BLACKFADE that fades its own GUITexture as a texture. The guiButtons test
    /// makes one before its buttons step, and the fade test uses it as the texture fade.
    /// </summary>
    static fadeInOut BlackFade()
    {
        var fade = Attach<fadeInOut>(new GameObject("BLACKFADE"));
        fade.myGUItexture = Attach<GUITexture>(fade.gameObject);
        fade.type = "texture";
        return fade;
    }

    /// <summary>
    /// Ann 5 then Bob 5 keeps Ann, because only a strictly higher score replaces the stored one,
    /// and Bob 6 does replace it. Only the keys with the _bombing suffix are written, so the
    /// classic name key stays absent. The online record follows the same rule: a 4-4 tie keeps Ann,
    /// and 7 replaces it.
    /// </summary>
    [Fact]
    public void HighScoreBombingKeepsTheBestAndATieKeepsTheOldOne()
    {
        var best = Attach<HighScore_bombing>(ScoreMain().gameObject);
        best.AddScore("Ann", 5);
        best.AddScore("Bob", 3);
        best.AddScore("Bob", 5);
        Assert.Equal(5, PlayerPrefs.GetInt("0HScore_bombing"));
        Assert.Equal("Ann", PlayerPrefs.GetString("0HScoreName_bombing"));
        best.AddScore("Bob", 6);
        Assert.Equal("Bob", PlayerPrefs.GetString("0HScoreName_bombing"));
        Assert.False(PlayerPrefs.HasKey("0HScoreName"));
        best.AddOnlineScore("Ann", 4);
        best.AddOnlineScore("Bob", 4);
        Assert.Equal("Ann", PlayerPrefs.GetString("0HScoreName_online"));
        best.AddOnlineScore("Bob", 7);
        Assert.Equal(7, PlayerPrefs.GetInt("0HScore_bombing_online"));
        // restartScore is acted on during a frame, so the Step has to run before the stored score
        // reads 0.
        best.restartScore = true;
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing"));
        best.restartOnlineScore = true;
        // With restartOnlineScore set, the next online score resets the record instead of being
        // kept. Cid's 9 leaves 0 under the HIGHSCORE_ONLINE placeholder name.
        best.AddOnlineScore("Cid", 9);
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore_bombing_online"));
        Assert.Equal("HIGHSCORE_ONLINE", PlayerPrefs.GetString("0HScoreName_online"));
    }

    [Fact]
    public void HighScoreClassicFollowsTheRunningScore()
    {
        var score = ScoreMain();
        var best = Attach<HighScore_classic>(score.gameObject);
        score.score = 3;
        // After two frames at a running score of 3, lowering it to 2 must leave the stored best at
        // 3, since the classic high score only rises.
        Engine.Step(2);
        score.score = 2;
        Engine.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("0HScore"));
        best.restartScore = true;
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("0HScore"));
    }

    [Fact]
    public void OnlineScoresCommunicatorCopiesTheBoardAndUploads()
    {
        // The local score server already holds Ann's 8 when the player, named Tester, uploads 12.
        // Three frames let the upload set hasConnectivity.
        using var server = new ScoreServer();
        Post(server.Url, "Ann", 8);
        Named("Tester");
        var online = Attach<onlineScoreController>();
        online.serverUrl = server.Url;
        var communicator = Attach<onlineScoresCommunicator>(online.gameObject);
        communicator.onlineScoreSc = online;
        communicator.onlineScore_PlayerClass = new[] { new leaderboardScoresPlayerData(), new leaderboardScoresPlayerData() };
        communicator.UploadScore(12);
        Engine.Step(3);
        Assert.True(communicator.hasConnectivity);
        // The board fetch is started by hand and checked 1.1 seconds later. By then it should list
        // 12 before 8, place the player 1st of 2, and copy both rows into the two leaderboard
        // slots in rank order.
        communicator.StartCoroutine(communicator.GetOnlineScores());
        Engine.Wait(1.1f);
        Assert.StartsWith("12\n8\n", communicator.scoresTest);
        Assert.Equal(("1", "2"), (communicator.playerGlobalPos, communicator.playerGlobalAmount));
        Assert.Equal(("Tester", "12"), (communicator.onlineScore_PlayerClass[0].playerName, communicator.onlineScore_PlayerClass[0].playerScore));
        Assert.Equal("Ann", communicator.onlineScore_PlayerClass[1].playerName);
    }

    [Fact]
    public void GuiScoreShowsEachCounter()
    {
        var score = ScoreMain();
        score.score = 7;
        PlayerPrefs.SetInt("0HScore", 3);
        PlayerPrefs.SetInt("0HScore_bombing", 12);
        PlayerPrefs.SetString("0HScoreName", "Ann");
        // Each counterType gets its own object with its own GUIText, so one frame fills all four.
        // Numbers are shown with at least two digits: 7 becomes 07 and 3 becomes 03, while 12 and
        // the name are shown as stored.
        var texts = new[] { "score", "highScore_score_classic", "highScore_score_bombing", "highScore_name" }.Select(type =>
        {
            var counter = Attach<guiScore>();
            counter.counterType = type;
            return Attach<GUIText>(counter.gameObject);
        }).ToList();
        Engine.Step();
        Assert.Equal(new[] { "07", "03", "12", "Ann" }, texts.Select(t => t.text));
    }

    [Fact]
    public void GuiScoreTimerRollsOverAtFiftyNinePointFiveAndStopsWhenPaused()
    {
        var score = ScoreMain();
        var timer = Attach<guiScore>();
        timer.counterType = "timer";
        var text = Attach<GUIText>(timer.gameObject);
        // 59.4 seconds reads 0:59. The FPS test expects 60 frames a second, so six frames add
        // about 0.1 s, reaching the 59.5 where the display turns to 1:00. With the game paused,
        // two more seconds change nothing.
        timer.timerSeconds = 59.4f;
        Engine.Step();
        Assert.Equal("0:59", text.text);
        Engine.Step(6);
        Assert.Equal("1:00", text.text);
        score.gamePaused = true;
        Engine.Wait(2);
        Assert.Equal("1:00", text.text);
    }

    [Fact]
    public void FpsShowsTheMeanRateAndTurnsOffWithoutAGuiText()
    {
        // The FPS script with a GUIText shows a mean of 60.00 after 0.6 s. The one on an object
        // without a GUIText disables itself and logs why.
        var text = Attach<GUIText>();
        Attach<FPS>(text.gameObject);
        var lone = Attach<FPS>();
        Engine.Wait(0.6f);
        Assert.Equal("60.00", text.text);
        Assert.False(lone.enabled);
        Assert.Contains("FramesPerSecond needs a GUIText component!", Engine.Logs);
    }

    [Fact]
    public void GuiTextureDShowsTheSplashFiveSecondsThenFades()
    {
        // The splash is drawn at full alpha until 5 s, is part-way faded at 5.5 s, and by 6.5 s
        // has turned showGUI off, so that frame draws nothing.
        var splash = Attach<GUITextureD>();
        splash.showGUI = true;
        Engine.Wait(4.9f);
        Assert.Equal(1, splash.color.a);
        Assert.Contains(GUI.drawn, c => c.kind == "DrawTexture");
        Engine.Wait(0.6f);
        Assert.InRange(splash.color.a, 0.1f, 0.9f);
        Engine.Wait(1);
        Assert.False(splash.showGUI);
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void NguiButtonsEachLog()
    {
        Attach<Ngui1>();
        // One frame is stepped first so GUI.drawn holds the buttons' rectangles. Each click is
        // then aimed at a button's centre. The log must hold exactly the two lines, so drawing
        // alone logs nothing.
        Engine.Step();
        var buttons = GUI.drawn.Where(c => c.kind == "Button").ToList();
        ClickAt(buttons[0].rect.center.x, buttons[0].rect.center.y);
        ClickAt(buttons[1].rect.center.x, buttons[1].rect.center.y);
        Assert.Equal(new[] { "Clikeado", "Clikeado 2" }, Engine.Logs);
    }

    [Fact]
    public void SecondsCountsMinutes()
    {
        var seconds = Attach<Seconds>();
        // At 59 s no whole minute has passed; at 60.1 s one has. By then the script is also
        // expected to be showing Loader Menu.
        Engine.Wait(59);
        Assert.Equal(0, seconds.timeInMinutes);
        Engine.Wait(1.1f);
        Assert.Equal(1, seconds.timeInMinutes);
        Assert.True(Shows("Loader Menu"));
    }

    [Fact]
    public void TextSizesTheFontFromTheScreen()
    {
        var text = Attach<GUIText>();
        Attach<Text>(text.gameObject);
        Engine.Step();
        Assert.Equal(27, text.fontSize);
    }

    [Fact]
    public void TimerCountsSeconds()
    {
        Attach<Timer>();
        // 3.05 seconds in, the survival time caption must already read 4.
        Engine.Wait(3.05f);
        Assert.True(Shows("Tiempo Sobrevivido: 4"));
    }

    [Fact]
    public void Timer1StartsOnSpaceAndShowsRoundedTime()
    {
        var started = Attach<GUIText>();
        Attach<Timer1>(started.gameObject);
        // Space is pressed before the first frame, so only the first Timer1 sees it. The second is
        // attached afterwards and never starts, so its text stays empty while the first reads 299
        // a second later.
        Engine.Press(KeyCode.Space);
        Engine.Step();
        var idle = Attach<GUIText>();
        Attach<Timer1>(idle.gameObject);
        Engine.Wait(1);
        Assert.Equal("299", started.text);
        Assert.Equal("", idle.text);
    }

    [Fact]
    public void BgControllerShowsTheBackgroundOnlyAtQualityOn()
    {
        var background = Attach<MeshRenderer>();
        Attach<bgController>(background.gameObject);
        // Each change to the stored background quality is applied on the next frame: 1 enables the
        // renderer and 0 disables it.
        PlayerPrefs.SetInt("gamePrefs_bgQuality", 1);
        Engine.Step();
        Assert.True(background.enabled);
        PlayerPrefs.SetInt("gamePrefs_bgQuality", 0);
        Engine.Step();
        Assert.False(background.enabled);
    }

    [Fact]
    public void DestroyTimeSpawnsThenRemovesItselfNotCountingPausedTime()
    {
        // A destroyTime that spawns on start puts a clone of its prefab, named with (Clone), into
        // the scene on the first frame.
        var free = Attach<destroyTime>();
        free.spawnObjectsOnStart = true;
        free.objectsToSpawn = new[] { Engine.Prefab("spark").transform };
        Engine.Step();
        Assert.NotNull(GameObject.Find("spark(Clone)"));
        var score = ScoreMain();
        var timed = Attach<destroyTime>();
        timed.lifeTime = 1;
        timed.spawnObjectsOnStart = true;
        timed.objectsToSpawn = new[] { Engine.Prefab("flare").transform };
        Engine.Wait(0.5f);
        Assert.NotNull(GameObject.Find("flare(Clone)"));
        // The timed object's lifetime is 1 s. 0.5 s pass unpaused, then 2 s paused, which do not
        // count, so it is still alive. 0.6 s more makes 1.1 s of unpaused time, and it is
        // destroyed, which makes the object false.
        score.gamePaused = true;
        Engine.Wait(2);
        Assert.True(timed);
        score.gamePaused = false;
        Engine.Wait(0.6f);
        Assert.False(timed);
    }

    [Fact]
    public void GuiButtonsReactToATouchOnTheirTexture()
    {
        BlackFade();
        Texture idle = new Texture2D(), clicked = new Texture2D();
        var button = Attach<guiButtons>();
        button.buttonType = "Restart";
        button.idleButton = idle;
        button.clickedButton = clicked;
        button.clickSFX = Engine.Prefab("click").transform;
        Attach<GUITexture>(button.gameObject).pixelInset = new Rect(0, 0, 100, 100);
        Engine.Step();
        // Input.Click flips the y to a bottom-left touch. So (300, 300) touches at (300, 660),
        // outside the 100 by 100 inset, and spawns no click sound. (50, Screen.height - 50)
        // touches at (50, 50), inside it.
        ClickAt(300, 300);
        Assert.Null(GameObject.Find("click(Clone)"));
        ClickAt(50, Screen.height - 50);
        Assert.Equal(clicked, button.GUItexture.texture);
        Assert.NotNull(GameObject.Find("click(Clone)"));
        // 0.4 s after the press the idle texture is back, and the Restart button has asked for the
        // mainGame level.
        Engine.Wait(0.4f);
        Assert.Equal(idle, button.GUItexture.texture);
        Assert.Equal("mainGame", loaded.Last());
        // The Exit check runs on an emptied scene with a fresh BLACKFADE. A press on the same spot
        // must set Engine.QuitRequested.
        Engine.Reset();
        var exit = Attach<guiButtons>();
        BlackFade();
        exit.buttonType = "Exit";
        exit.clickSFX = Engine.Prefab("click").transform;
        Attach<GUITexture>(exit.gameObject).pixelInset = new Rect(0, 0, 100, 100);
        Engine.Step();
        ClickAt(50, Screen.height - 50);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MusicFollowsTheStoredVolumeFadesAndTurnsOff()
    {
        PlayerPrefs.SetFloat("gamePrefs_musicVolume", 0.4f);
        var menuMusic = Attach<AudioSource>();
        Attach<musicSetVolume>(menuMusic.gameObject).setOnUpdate = true;
        var gameMusic = Attach<AudioSource>();
        var fade = Attach<audioMusicFade>(gameMusic.gameObject);
        Engine.Step();
        // Both sources take the stored 0.4 on the first frame.
        Assert.Equal(0.4f, menuMusic.volume);
        Assert.Equal(0.4f, gameMusic.volume);
        // Once the stored volume becomes 0.7, the source with setOnUpdate follows it on later
        // frames. The game music is faded by hand from 0.4 to 0 over 0.5 s, so about halfway it is
        // near 0.2, and after 0.55 s it is 0.
        PlayerPrefs.SetFloat("gamePrefs_musicVolume", 0.7f);
        fade.StartCoroutine(fade.Fade(0.4f, 0, 0.5f));
        Engine.Wait(0.25f);
        Assert.Equal(0.7f, menuMusic.volume);
        Assert.InRange(gameMusic.volume, 0.1f, 0.3f);
        Engine.Wait(0.3f);
        Assert.Equal(0, gameMusic.volume);
        // Turning the music pref off disables the game music source on the next frame.
        PlayerPrefs.SetInt("pref_Music", 0);
        Engine.Step();
        Assert.False(gameMusic.enabled);
    }

    [Fact]
    public void PlayRandomSoundPlaysOneOfItsSounds()
    {
        var sounds = new[] { new AudioClip(), new AudioClip() };
        var source = Attach<AudioSource>();
        Attach<playRandomSound>(source.gameObject).sounds = sounds;
        // One frame must start the source playing with one of the two given clips.
        Engine.Step();
        Assert.True(source.isPlaying);
        Assert.Contains(source.clip, sounds);
    }

    [Fact]
    public void RotateObjSpinsByItsVectorEachSecond()
    {
        var spin = Attach<rotateObj>();
        spin.rotationVector = new Vector3(0, 0, 90);
        // A spin of 90 degrees a second about z, after 1 s, must leave z within 2 degrees of 90 or
        // of 270. So the amount of turn is checked, not its direction.
        Engine.Wait(1);
        float z = spin.transform.eulerAngles.z;
        Assert.True(System.Math.Abs(z - 90) < 2 || System.Math.Abs(z - 270) < 2, "z = " + z);
    }

    [Fact]
    public void ScoreTextFxPopsUpThenGoes()
    {
        // The popup needs a camera tagged MainCamera, placed at z = -10 here. The +3 label is
        // drawn centred across the screen, so its left edge plus half its text size lands at 546 /
        // 2 = 273. By 2.4 s later the object is gone.
        Attach<Camera>(new GameObject("Main Camera") { tag = "MainCamera" }).transform.position = new Vector3(0, 0, -10);
        var text = Attach<scoreTextFX>();
        text.scoreAmount = 3;
        text.color = Color.white;
        Engine.Step(2);
        var label = Drawn("+3");
        Assert.Equal(Screen.width / 2f, label.rect.x + text.textSize / 2, 0);
        Engine.Wait(2.4f);
        Assert.False(text);
    }

    [Fact]
    public void ShockWaveGrowsFadesAndFollowsFlappy()
    {
        new GameObject("Flappy").transform.position = new Vector3(2, 3, 0);
        var wave = Attach<shockWave_scale>(Attach<MeshRenderer>().gameObject);
        // Halfway through its 1 s duration the wave's scale is 4 × 0.5 = 2, and it sits on Flappy
        // at (2, 3, 0). Its white tint is at about 0.5 red. Past the duration it destroys itself.
        wave.maxRadius = 4;
        wave.duration = 1;
        wave.color = Color.white;
        wave.followPlayer = true;
        Engine.Wait(0.5f);
        Assert.Equal(2, wave.transform.localScale.x, 1);
        Assert.Equal(new Vector3(2, 3, 0), wave.transform.position);
        Assert.Equal(0.5f, wave.renderer.material.GetColor("_TintColor").r, 1);
        Engine.Wait(0.6f);
        Assert.False(wave);
    }

    [Fact]
    public void SpawnDebrisThrowsEachPieceUp()
    {
        var piece = Engine.Prefab("piece");
        // Both debris entries use one prefab carrying a Rigidbody2D. After two frames each of the
        // two spawned pieces must be moving up and sit above y = 0.
        piece.AddComponent<Rigidbody2D>();
        var debris = Attach<spawnDebris>();
        debris.debris = new[] { piece, piece };
        Engine.Step(2);
        Assert.Equal(2, debris.currentDebris.Length);
        Assert.All(debris.currentDebris, d => Assert.True(d.rigidbody2D.velocity.y > 0 && d.transform.position.y > 0));
    }

    [Fact]
    public void SmoothFollowAndSmoothLookAtTrackTheirTarget()
    {
        var target = new GameObject("target").transform;
        var follow = Attach<SmoothFollow>();
        follow.target = target;
        var look = Attach<SmoothLookAt>();
        look.target = target;
        // Five seconds after the target jumps to (10, 0, 0), the follower has settled 5 up and 10
        // behind it on z. The looker faces +x, which is a yaw of 90 degrees.
        target.position = new Vector3(10, 0, 0);
        Engine.Wait(5);
        Assert.Equal(5, follow.transform.position.y, 1);
        Assert.Equal(-10, follow.transform.position.z - target.position.z, 1);
        Assert.Equal(90, look.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void FadeInOutFadesTextureOrTextAfterItsDelay()
    {
        var fade = BlackFade();
        fade.fadeOnStart = true;
        fade.delay = 0.5f;
        fade.duration = 0.5f;
        var text = Attach<fadeInOut>();
        text.type = "text";
        text.GUItext = Attach<GUIText>(text.gameObject);
        Engine.Step();
        // The text fade from 1 to 0 over 0.5 s is started by hand after the first frame. At 0.4 s
        // the texture still holds alpha 0.5 within its 0.5 s delay, while the text is nearly faded
        // out. The texture is part way at 0.8 s and near 0 by 1.2 s.
        text.StartCoroutine(text.Fade(1, 0, 0.5f));
        Engine.Wait(0.4f);
        Assert.Equal(0.5f, fade.myGUItexture.color.a);
        Assert.InRange(text.GUItext.color.a, 0, 0.3f);
        Engine.Wait(0.4f);
        Assert.InRange(fade.myGUItexture.color.a, 0.3f, 0.9f);
        Engine.Wait(0.4f);
        Assert.InRange(fade.myGUItexture.color.a, 0, 0.05f);
    }

    [Fact]
    public void LerpPosMovesBetweenItsHeightsOverTheFirstSecond()
    {
        var lerp = Attach<lerpPos>();
        lerp.lerpPosBool = true;
        lerp.posY02 = 4;
        // The object rises from y = 0 toward posY02 = 4 over one second, so at 0.5 s it is at
        // about 2. A second later the end position is checked exactly, x included.
        Engine.Wait(0.5f);
        Assert.Equal(2, lerp.transform.position.y, 1);
        Engine.Wait(1);
        Assert.Equal(new Vector3(-0.5388714f, 4, 0), lerp.transform.position);
    }
}
