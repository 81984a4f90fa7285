/*
 * Builds each level of the game in code, one GameObject at a time. Build maps a level name to
 * MainMenu, Bombing or Classic. Every level starts with Common's camera and fade. Both game modes
 * go through Game, which adds the score holder, the game-over panel, the online score objects, the
 * bot and the music, and returns the panel so Bombing can hand its communicator to the HUD. Sound,
 * Mine, Ring and Wave assemble prefabs through Engine.Prefab, and Bombing puts them in its
 * spawner's list. ServerUrl is copied when Online runs, so it must be set before Build.
 */
extern alias firstpass;
// The game's levels, whose scene files did not come with the scripts. Each holds only what the scripts
// find by name or reference, with the settings a scene file would have given them; art and sound are
// blank placeholders.
using System.Linq;
using UnityEngine;
using audioMusicFade = firstpass::audioMusicFade;
using bombingMode_randomSpawner = firstpass::bombingMode_randomSpawner;
using fadeInOut = firstpass::fadeInOut;
using guiScore = firstpass::guiScore;
using scoringVars = firstpass::scoringVars;

public static class Levels
{
    /// <summary>The score server's address, given to each level's onlineScoreController.</summary>
    public static string ServerUrl;

    /// <summary>Builds the named level into the scene; false for a name no scene has.</summary>
    public static bool Build(string level)
    {
        // Names are compared exactly and case-sensitively, so any other spelling reaches default;
        // Engine.LoadPending then logs an error and leaves the scene empty.
        switch (level)
        {
            case "mainMneu": MainMenu(); return true;
            case "mainGame_bombing": Bombing(); return true;
            case "mainGame_classic": Classic(); return true;
            default: return false;
        }
    }

    static void MainMenu()
    {
        // Common comes first so the camera tagged MainCamera exists for anything that asks
        // Camera.main.
        Common();
        var music = new GameObject("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<musicSetVolume>().setOnUpdate = true;
        // AddComponent returns the MeshRenderer, and its gameObject leads back to the same object,
        // so one statement puts both components on "background".
        new GameObject("background").AddComponent<MeshRenderer>().gameObject.AddComponent<bgController>();
        var menu = new GameObject("menu").AddComponent<guiMainMenu>();
        menu.guiSkin = new GUISkin();
        // A lifetime of 0 adds no destroyTime, so this menu click sound never removes itself; the
        // game modes pass 1.
        menu.clickSFX = Sound("clickSFX", 0);
        // The chained assignment gives all three fields one shared Texture2D.
        menu.transpBgBlack01 = menu.classicScreenShot = menu.bombingScreenShot = new Texture2D();
        menu.mainMenuEnabled = true;
        menu.toggleMusic = true;
        menu.loadCommand = "level_Selection";
        menu.onlineScoreSc = Online();
        // Ten separate rows, one for each of the top ten entries the score server returns.
        menu.onlineScore_PlayerClass = Rows<onlineScoresPlayerData>(10);
        menu.buttonPos01 = menu.buttonPos02 = menu.buttonPos03 = menu.buttonPos04 = 550;
    }

    static void Bombing()
    {
        // The panel that Game returns is kept only to reach its communicator for the HUD below.
        var over = Game("bombing");
        // playerMain finds "GUI_TIMER" by name at game over to stop it; Classic builds no such
        // object, so that lookup gets null and is skipped.
        Counter("GUI_TIMER", "timer");
        Counter("scoreCounter", "score");
        new GameObject("fps").AddComponent<GUIText>().gameObject.AddComponent<FPS>();
        var hud = new GameObject("HUD").AddComponent<guiGameMain>();
        hud.transpBgBlack01 = new Texture2D();
        hud.onlineCommunicator = over.onlineCommunicator;
        var spawner = new GameObject("spawner").AddComponent<bombingMode_randomSpawner>();
        // Spawned objects start at x = 4, and mines and rings then move left at 2 units per
        // second.
        spawner.transform.position = new Vector3(4, 0, 0);
        spawner.spawn = spawner.increaseWithTime = true;
        spawner.spawnSpeed01 = spawner.spawnSpeed02 = 0.5f;
        var mine = Mine();
        // The same mine prefab fills three of the six slots; each ring type has its own prefab,
        // worth 1, 2 and 3.
        spawner.spawnObj = new[] { mine, mine, mine, Ring("points", 1), Ring("bombExp", 2), Ring("tank", 3) };
    }

    /// <summary>
    /// Classic gets only the shared setup: no timer, score counter, HUD or spawner.
    /// </summary>
    static void Classic() => Game("classic");

    static void Common()
    {
        // With orthographicSize 5 and a screen 960 high, one unit is 96 pixels, so the bot leaves
        // the bottom of the screen once its y drops below -5.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var fade = new GameObject("BLACKFADE").AddComponent<fadeInOut>();
        fade.myGUItexture = fade.gameObject.AddComponent<GUITexture>();
        fade.type = "texture";
        fade.duration = 0.5f;
        fade.fadeOnStart = true;
    }

    /// <summary>What both game modes hold: the score, the bot, the game-over panel and the music.</summary>
    static guiGameOver Game(string mode)
    {
        Common();
        // playerMain.Start looks this object up by the name "scoreMain", so the name must stay.
        var score = new GameObject("scoreMain").AddComponent<scoringVars>();
        score.guiSkin = new GUISkin();
        score.clickSFX = Sound("clickSFX", 1);
        // Only classic gets HighScore_classic; HighScore_bombing is added below in both modes.
        if (mode == "classic") score.gameObject.AddComponent<HighScore_classic>();
        var over = new GameObject("gameOver").AddComponent<guiGameOver>();
        over.gameObject.AddComponent<AudioSource>();
        over.gameMode = mode;
        over.guiSkin = new GUISkin();
        over.clickSFX = Sound("clickSFX", 1);
        over.beepSfx = new AudioClip();
        over.transpBgBlack01 = over.flashTexture = new Texture2D();
        over.textProps = Rows<textClass>(6);
        over.textProps02 = new[]
        {
            new textClass02 { textPos = -300, textPos02 = 100, textPos03 = 130, textPos04 = 700 },
            new textClass02 { negativeEnd = true, textPos = 800, textPos02 = 150, textPos03 = 120, textPos04 = -400 },
        };
        var online = Online();
        // The communicator sits on the same object as the controller it is given.
        var communicator = online.gameObject.AddComponent<onlineScoresCommunicator>();
        communicator.onlineScoreSc = online;
        communicator.onlineScore_PlayerClass = Rows<leaderboardScoresPlayerData>(10);
        over.onlineCommunicator = communicator;
        // The panel saves the score through HighScore_bombing in either mode.
        over.highScoreScript = score.gameObject.AddComponent<HighScore_bombing>();
        // The tag "Player" is what playerMain swaps for "Player_godMode" while a shield is on, and
        // clears at game over.
        var bot = new GameObject("Flappy") { tag = "Player" };
        bot.transform.position = new Vector3(-1, 0, 0);
        // Contacts are found when centre distance is at most the sum of the radii: 0.8 to a mine
        // (0.4) and 0.9 to a ring (0.5).
        bot.AddComponent<CircleCollider2D>().radius = 0.4f;
        var player = bot.AddComponent<playerMain>();
        // A flap sets the upward speed to 6, and gravity 15 takes it to 0 after 0.4 s; by then the
        // bot has risen about 6 × 0.4 − ½ × 15 × 0.4² = 1.2 units.
        player.gravity = 15;
        player.flapSpeed = 6;
        var music = new GameObject("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<audioMusicFade>();
        return over;
    }

    static onlineScoreController Online()
    {
        var online = new GameObject("onlineScores").AddComponent<onlineScoreController>();
        // The address is copied now, so changing ServerUrl later does not affect levels already
        // built.
        online.serverUrl = ServerUrl;
        return online;
    }

    static void Counter(string name, string counterType)
    {
        var counter = new GameObject(name);
        counter.AddComponent<GUIText>();
        counter.AddComponent<guiScore>().counterType = counterType;
    }

    /// <summary>
    /// Each element is its own new T; no instance is shared between rows, and a count of 0 gives an
    /// empty array.
    /// </summary>
    static T[] Rows<T>(int count) where T : new() => Enumerable.Range(0, count).Select(_ => new T()).ToArray();

    /// <summary>A sound effect that plays once; with a lifetime, it removes itself after it.</summary>
    static Transform Sound(string name, float lifetime)
    {
        // Engine.Prefab keeps the object out of the scene, so the sound only plays in copies made
        // from it.
        var sound = Engine.Prefab(name);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<playRandomSound>().sounds = new[] { new AudioClip() };
        // Zero or a negative lifetime adds no destroyTime.
        if (lifetime > 0) sound.AddComponent<destroyTime>().lifeTime = lifetime;
        return sound.transform;
    }

    static GameObject Mine()
    {
        var mine = Engine.Prefab("mine");
        mine.tag = "Mine_npc";
        // Mines use layer 9 and debris layer 8; a layer pair set in Physics2D.IgnoreLayerCollision
        // skips the overlap test.
        mine.layer = 9;
        mine.AddComponent<CircleCollider2D>().radius = 0.4f;
        // At 2 units per second for 8 s, a mine spawned at x = 4 travels 16 units, to about x =
        // −12, before it is removed.
        mine.AddComponent<destroyTime>().lifeTime = 8;
        var npc = mine.AddComponent<mineNpcMain>();
        npc.velocity = new Vector3(-2, 0, 0);
        var piece = Engine.Prefab("debris");
        piece.layer = 8;
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<destroyTime>().lifeTime = 2;
        var burst = Engine.Prefab("debrisBurst");
        // The same debris prefab is listed three times.
        burst.AddComponent<spawnDebris>().debris = new[] { piece, piece, piece };
        burst.AddComponent<destroyTime>().lifeTime = 2;
        npc.deathFX = new[] { burst.transform };
        var sprite = Engine.Prefab("explosionSprite");
        sprite.AddComponent<rotateObj>().rotationVector = new Vector3(0, 0, 180);
        sprite.AddComponent<destroyTime>().lifeTime = 0.5f;
        npc.explosionSpriteFX = sprite;
        npc.explosionSFX = Sound("explosionSFX", 2).gameObject;
        return mine;
    }

    static GameObject Ring(string type, int value)
    {
        // The prefab name is built from the type: "ring_points", "ring_bombExp", "ring_tank".
        var ring = Engine.Prefab("ring_" + type);
        ring.tag = "Ring";
        ring.AddComponent<CircleCollider2D>().radius = 0.5f;
        ring.AddComponent<destroyTime>().lifeTime = 8;
        var r = ring.AddComponent<bombingModeRing>();
        r.velocity = new Vector3(-2, 0, 0);
        r.ringType = type;
        r.scoreValue = value;
        r.color = Color.cyan;
        r.grabSfx = Sound("grabSFX", 2).gameObject;
        var text = Engine.Prefab("scoreText").AddComponent<scoreTextFX>();
        text.color = Color.white;
        text.color02 = Color.black;
        r.scoreText = text;
        // Two shock waves per ring, the first following the player and the second not.
        r.grabFX01 = Wave(true);
        r.grabFX02 = Wave(false);
        return ring;
    }

    static shockWave_scale Wave(bool followPlayer)
    {
        var wave = Engine.Prefab("shockWave");
        wave.AddComponent<MeshRenderer>();
        var scale = wave.AddComponent<shockWave_scale>();
        scale.maxRadius = 3;
        scale.duration = 0.5f;
        scale.color = Color.white;
        scale.followPlayer = followPlayer;
        return scale;
    }
}
