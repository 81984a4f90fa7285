/*
 * Runs a main-menu screen drawn with Unity's immediate-mode GUI. Update keeps player preferences,
 * audio volume, texture limit, leaderboard rows and the button slide animations current, and OnGUI
 * draws whichever sections a set of boolean flags switches on. Button clicks start coroutines that
 * slide the four main buttons away, fade the shared guiAlpha out through GUIFade, flip the section
 * flags while nothing is visible, and fade back in; MainMenu reverses this by clearing every
 * section flag. Settings, names and scores live in PlayerPrefs, which both the drawing code and
 * Update read and write each frame. Leaderboard data comes from the onlineScoreController: Update
 * copies its testArray into the row objects, and this class starts its GetScores and PostScores
 * coroutines.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

[System.Serializable]

public class guiMainMenu : MonoBehaviour
{
	
	/// <summary>
	/// Assigned to GUI.skin at the start of each OnGUI. Its button, box and label text colours are
	/// overwritten there every frame, so colours set on the asset for those elements do not last.
	/// </summary>
	public GUISkin guiSkin;
	public GUIStyle textStyle;
	/// <summary>
	/// Foreground style for outlined text. OnGUI changes its normal text colour and alignment in
	/// place and sets the colour back to white after each use, because every later label in the
	/// frame shares the same style object.
	/// </summary>
	public GUIStyle textStyle02_w;
	public GUIStyle textStyle02_w02;
	/// <summary>
	/// Outline style. When interface quality is 0 or 1, it is drawn four times at offsets of 2
	/// units under the matching textStyle02_w label.
	/// </summary>
	public GUIStyle textStyle02_b;
	public GUIStyle textStyle03_b;
	/// <summary>
	/// Leaderboard row style. It turns cyan for the row whose name equals playerName and is reset
	/// to white after each row.
	/// </summary>
	public GUIStyle textStyle03_w;
	public GUIStyle textFieldStyle01;
	public GUIStyle yellowButtonStyle;
	public GUIStyle selectedButtonStyle_yellow;
	/// <summary>
	/// Used for the option whose value is stored in PlayerPrefs. The click result of a button drawn
	/// with it is ignored, so pressing the option that is already chosen does nothing.
	/// </summary>
	public GUIStyle selectedButtonStyle_cyan;

	public int playerScore;
	/// <summary>
	/// Refreshed from the local high-score pref each time the reset section draws.
	/// </summary>
	public int highScore;
	
	/// <summary>
	/// Looked up in Start from the object named BLACKFADE. Its Fade coroutine is started before a
	/// scene loads or the application quits.
	/// </summary>
	public fadeInOut fadeObj;
	
	/// <summary>
	/// Alpha applied to GUI.color for everything drawn in OnGUI. GUIFade animates it between 0 and
	/// 1.
	/// </summary>
	public float guiAlpha;
	/// <summary>
	/// Section flags, each enabling one block in OnGUI. The transition coroutines turn the main
	/// flag off and their own flag on, and MainMenu clears them all and turns this one back on.
	/// </summary>
	public bool mainMenuEnabled;
	public bool aboutSectionEnabled;
	public bool onlineSectionEnabled;
	public bool levelSelectionEnabled;
	public bool resetSectionEnabled;
	public bool settingsSectionEnabled;
	public bool fadeOnce;
	
	/// <summary>
	/// Prefab instantiated at this object's position and rotation on every button click.
	/// </summary>
	public Transform clickSFX;
	public Texture2D bombingScreenShot;
	public Texture2D classicScreenShot;
	public Texture2D leaderBoardHeader01;
	/// <summary>
	/// Mirrored into the pref_Music key by Update each frame, as 1 for true and 0 for false.
	/// </summary>
	public bool toggleMusic;
	/// <summary>
	/// Chooses what PLAY does: "level_Selection" opens the mode picker and "level_Bombing" starts
	/// the bombing scene directly. Any other value only slides the buttons out and fades the GUI.
	/// </summary>
	public string loadCommand;

	/// <summary>
	/// Holds the value read back from pref_Music in Update, which is then copied into toggleMusic.
	/// </summary>
	private bool lastMusicOption; 
	
	/// <summary>
	/// X positions of the PLAY, LEADERBOARDS, ABOUT and EXIT buttons, in that order. Update lerps
	/// them toward 10, which is on screen, or toward 550, which is past the right edge of the
	/// 546-wide reference screen.
	/// </summary>
	public int buttonPos01;
	public int buttonPos02;
	public int buttonPos03;
	public int buttonPos04;
	public int textPos01;
	/// <summary>
	/// Direction of the button slide. The coroutines set one of these and clear the other before
	/// zeroing the timers. If both were true, the inward and outward lerps would both run in the
	/// same frame.
	/// </summary>
	public bool fadeOutButtons;
	public bool fadeInButtons;

	/// <summary>
	/// Overlay texture. Sections draw it two or three times over the same rect to layer it.
	/// </summary>
	public Texture2D transpBgBlack01;
	/// <summary>
	/// Bound to the first-run name field and shown in the greeting and on the leaderboard. Once a
	/// real name is stored, Update reloads this field from currentPlayerName.
	/// </summary>
	public string playerName;
	/// <summary>
	/// Text of the rename field. It is written to PlayerPrefs only when DONE accepts it.
	/// </summary>
	public string newPlayerName;
	
	/// <summary>
	/// Copied from onlineScoreSc near the end of Update. The leaderboard copy at the top of Update
	/// therefore sees the previous frame's value.
	/// </summary>
	public bool hasConnectivity;
	/// <summary>
	/// Flag for the first-run or GUEST name prompt. While this flag or restartPlayerName is set,
	/// the main menu is hidden and its controls are disabled.
	/// </summary>
	public bool insertPlayerName;
	public bool restartPlayerName;
	/// <summary>
	/// Raw text of the last score download, read from onlineScoreSc.hs_get one second after
	/// GetScores starts.
	/// </summary>
	public string scoresTest;
	
	/// <summary>
	/// Mirror of the PlayedBeforeSave pref; 0 means the game has not run before.
	/// </summary>
	public int PlayedBefore;
	/// <summary>
	/// When set, Start resets the stored player name to GUEST, which makes Update open the name
	/// prompt.
	/// </summary>
	public bool restartName;
	/// <summary>
	/// Width and height of the leaderboard layout rect. Only the rect's y is read when rows are
	/// placed, so these values do not change the drawing.
	/// </summary>
	public float labelX;
	public float labelY;
	
	/// <summary>
	/// Master volume from the settings scrollbar. It is saved to gamePrefs_masterVolume and pushed
	/// to AudioListener.volume each frame.
	/// </summary>
	public float gameVolume = 1;
	/// <summary>
	/// Saved to gamePrefs_musicVolume each frame. This class does not apply it to any audio source.
	/// </summary>
	public float musicVolume = 1;
	/// <summary>
	/// The player's rank and the total player count, as strings taken from the last two entries of
	/// onlineScoreSc.testArray.
	/// </summary>
	public string playerGlobalPos;
	public string playerGlobalAmount;
	/// <summary>
	/// One entry per leaderboard row. Update fills each entry's score and name from testArray, and
	/// OnGUI numbers the rows from 1.
	/// </summary>
	public onlineScoresPlayerData[] onlineScore_PlayerClass;
	/// <summary>
	/// Set by the basic VIDEO QUALITY buttons and cleared by any advanced option. While it is set,
	/// Update rewrites the four detailed quality prefs from gamePrefs_gameQuality every frame. It
	/// starts false on every load, so the preset applies only after a basic click in the current
	/// session.
	/// </summary>
	private bool usingGlobalVideoSettings;
	/// <summary>
	/// Reference resolution that the layout coordinates are written for. OnGUI scales each axis by
	/// screen size over these values; for example, a 1080x1920 screen gives a scale of about 1.978
	/// by 2.0.
	/// </summary>
	public float originalWidth = 546.0f;
	public float originalHeight = 960;
	/// <summary>
	/// Supplies connectivity, testArray and hs_get, and owns the GetScores and PostScores
	/// coroutines started here.
	/// </summary>
	public onlineScoreController onlineScoreSc;
	/// <summary>
	/// Recomputed by Update each frame; it is false while either name prompt is open.
	/// </summary>
	private bool drawMainMenu;
	
	//Settings
	private bool settings_BasicSelected = true;
	/// <summary>
	/// Tab flags for the settings section. Each tab button sets exactly one of them, and Basic is
	/// selected at start.
	/// </summary>
	private bool settings_AdvancedSelected;
		
	private Vector3 scale;
	/// <summary>
	/// Seconds since the last slide reset. The per-button thresholds in Update use it to stagger
	/// the slide-in by 0.05 seconds per button.
	/// </summary>
	private float fadeInTimer;
	private float fadeOutTimer;
	
	/// <summary>
	/// Shows the updating overlay over the leaderboard. It is set when loading starts and cleared
	/// one second later if connected.
	/// </summary>
	private bool showUpdatingMessage;
	/// <summary>
	/// Set when the rename DONE check fails on length, and cleared on a successful rename.
	/// </summary>
	private bool showLengthMessage;
	private float updateTimer;
	
	private bool doOnce01;
	/// <summary>
	/// Makes Update call InsertName at most once per component lifetime, even while the stored name
	/// stays GUEST.
	/// </summary>
	private bool doOnce02;
	/// <summary>
	/// Whole-number percentage shown beside the volume scrollbars. The cast truncates, so a volume
	/// of 0.456 shows as 45.
	/// </summary>
	private int volumePercentage;
	private int musicVolumePercentage;

	public virtual IEnumerator Start()
	{
		
		// Resetting the name to GUEST here means Update later finds no real name and opens the
		// prompt.
		if(restartName) PlayerPrefs.SetString("currentPlayerName", "GUEST");
		// The session loss counter is cleared each time this menu starts.
		PlayerPrefs.SetInt("currentSessionLostTimes", 0);

		PlayedBefore = PlayerPrefs.GetInt ("PlayedBeforeSave");
		// A missing key reads as 0, which marks a first run.
		if(PlayedBefore == 0)
		{
			// First-run defaults. Game and texture quality 0 correspond to the HIGH buttons in the
			// settings screen, while background 0 corresponds to OFF.
			PlayerPrefs.SetInt("gamePrefs_textureQuality", 0);
			PlayerPrefs.SetInt("gamePrefs_bgQuality", 0);
			PlayerPrefs.SetInt("gamePrefs_gameQuality", 0);
			gameVolume = 1;
			musicVolume = 1;
			// Opens the name prompt on the first run. Update also opens it whenever no real name
			// is stored.
			insertPlayerName = true;
			PlayedBefore = 1;
			// Saved at once, so a later launch takes the other branch even if this session ends
			// early.
			PlayerPrefs.SetInt ("PlayedBeforeSave", PlayedBefore);
		}
		else
		{
			// Update saves both volumes every frame, so these hold the values from the last
			// session.
			gameVolume = PlayerPrefs.GetFloat("gamePrefs_masterVolume");
			musicVolume = PlayerPrefs.GetFloat("gamePrefs_musicVolume");
		}
		
		fadeInButtons = true;
		// Lookup by object name. If no object named BLACKFADE exists, GameObject.Find returns
		// null, the GetComponent call throws, and Start stops here.
		fadeObj = (fadeInOut) GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut));
		
		// The GUI stays at its initial alpha for one second, and then GUIFade raises it from 0 to
		// 1 over 0.3 seconds.
		yield return new WaitForSeconds(1);
		yield return StartCoroutine(GUIFade(0, 1, 0.3f));
		
	}

	public virtual void Update()
	{
		

		volumePercentage = (int) (gameVolume*100);
		
		musicVolumePercentage = (int) (musicVolume*100);
		
		// Both volumes are written every frame, so scrollbar changes persist without a save step.
		// The master volume is then read back from the pref into AudioListener.volume.
		PlayerPrefs.SetFloat("gamePrefs_musicVolume", musicVolume);
		PlayerPrefs.SetFloat("gamePrefs_masterVolume", gameVolume);
		
		// The texture quality pref feeds Unity's masterTextureLimit directly: 0 is full
		// resolution, 1 is half and 2 is quarter. The LOW button's value of 2 therefore gives the
		// smallest textures.
		QualitySettings.masterTextureLimit = PlayerPrefs.GetInt("gamePrefs_textureQuality");
		AudioListener.volume = PlayerPrefs.GetFloat("gamePrefs_masterVolume");
		
		// The rank and the total are the last two strings of testArray; for a 22-entry array,
		// these are entries 20 and 21.
		if(hasConnectivity)
		{
			playerGlobalPos = onlineScoreSc.testArray[onlineScoreSc.testArray.Length-2];
			playerGlobalAmount = onlineScoreSc.testArray[onlineScoreSc.testArray.Length-1];
		}
		
		// Row i gets its score from testArray[i]. Once the array holds more than ten entries, it
		// also gets its name from testArray[i + 10]; with ten rows, names come from entries 10 to
		// 19.
		for(int i = 0; i < onlineScore_PlayerClass.Length; i++)
		{
			onlineScore_PlayerClass[i].playerScore = onlineScoreSc.testArray[i];
			if(onlineScoreSc.testArray.Length > 10) onlineScore_PlayerClass[i].playerName = onlineScoreSc.testArray[i+10];
		}
		
		// Basic-preset mapping, applied every frame while the preset is active. gameQuality 0
		// gives texture 0, interface 0, background 1 and particles 1; 1 sets all four to 1; 2
		// gives texture 2, interface 2, background 0 and particles 0. Values outside 0 to 2 leave
		// the detailed prefs as they are.
		if(usingGlobalVideoSettings)
		{
			if(PlayerPrefs.GetInt("gamePrefs_gameQuality") == 0)
			{
				PlayerPrefs.SetInt("gamePrefs_textureQuality", 0);
				PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 0);
				PlayerPrefs.SetInt("gamePrefs_bgQuality", 1);
				PlayerPrefs.SetInt("gamePrefs_particleQuality", 1);
			}
			if(PlayerPrefs.GetInt("gamePrefs_gameQuality") == 1)
			{
				PlayerPrefs.SetInt("gamePrefs_textureQuality", 1);
				PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 1);
				PlayerPrefs.SetInt("gamePrefs_bgQuality", 1);
				PlayerPrefs.SetInt("gamePrefs_particleQuality", 1);
			}
			
			if(PlayerPrefs.GetInt("gamePrefs_gameQuality") == 2)
			{
				PlayerPrefs.SetInt("gamePrefs_textureQuality", 2);
				PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 2);
				PlayerPrefs.SetInt("gamePrefs_bgQuality", 0);
				PlayerPrefs.SetInt("gamePrefs_particleQuality", 0);				
			}
		}
		
		// Hides the main menu buttons while either name prompt is up. OnGUI also disables input
		// under the same condition.
		if(insertPlayerName || restartPlayerName)
		{
			drawMainMenu = false;
		}
		else
		{
			drawMainMenu = true;
		}
		
		hasConnectivity = onlineScoreSc.hasConnectivity;
		// fadeInTimer grows every frame whether or not a slide is running; the coroutines zero it
		// when a new slide begins.
		fadeInTimer += Time.deltaTime;
		
		// Each frame, a button covers the fraction deltaTime*2.6 of its remaining distance toward
		// x = 10, starting 0.05 seconds after the previous button. At 60 fps the fraction is about
		// 0.043, so a button at 550 moves to 550 - 540*0.043 = 526.8, which truncates to 526.
		if(fadeInButtons)
		{
			if(fadeInTimer > 0f) 	buttonPos01 = (int) Mathf.Lerp(buttonPos01, 10, Time.deltaTime*2.6f);
			if(fadeInTimer > 0.05f)	buttonPos02 = (int) Mathf.Lerp(buttonPos02, 10, Time.deltaTime*2.6f);
			if(fadeInTimer > 0.1f)	buttonPos03 = (int) Mathf.Lerp(buttonPos03, 10, Time.deltaTime*2.6f);
			if(fadeInTimer > 0.15f)	buttonPos04 = (int) Mathf.Lerp(buttonPos04, 10, Time.deltaTime*2.6f);
		}
		
		// The slide-out runs in reverse order: EXIT starts first and PLAY starts 0.15 seconds
		// later. Each button moves toward x = 550, off the right of the reference screen.
		if(fadeOutButtons)
		{
			fadeOutTimer += Time.deltaTime;
			if(fadeOutTimer > 0.15f) 	buttonPos01 = (int) Mathf.Lerp(buttonPos01, 550, Time.deltaTime*2.6f);
			if(fadeOutTimer > 0.1f)	buttonPos02 = (int) Mathf.Lerp(buttonPos02, 550, Time.deltaTime*2.6f);
			if(fadeOutTimer > 0.05f)	buttonPos03 = (int) Mathf.Lerp(buttonPos03, 550, Time.deltaTime*2.6f);
			if(fadeOutTimer > 0.0f)	buttonPos04 = (int) Mathf.Lerp(buttonPos04, 550, Time.deltaTime*2.6f);
		}
		
		
		//IDENTIFY PREFS
        if (PlayerPrefs.HasKey("pref_Music"))
        {
            // Once pref_Music exists, it is rewritten from toggleMusic and read back, so
            // toggleMusic keeps its value and the pref follows it. On the first frame without the
            // key, 1 is stored and toggleMusic is left unchanged until the next frame.
            if (toggleMusic) 	PlayerPrefs.SetInt("pref_Music", 1);
            if (toggleMusic == false) 	PlayerPrefs.SetInt("pref_Music", 0);

            if (PlayerPrefs.GetInt("pref_Music") == 1) 				lastMusicOption = true;
            if (PlayerPrefs.GetInt("pref_Music") == 0) 				lastMusicOption = false;

            toggleMusic = lastMusicOption;
        }
        else
        {
            PlayerPrefs.SetInt("pref_Music", 1);
        }
		
		// A stored real name takes priority over the prompt. insertPlayerName is cleared on every
		// frame such a name exists, which is how a name saved by the DONE button closes the prompt
		// on the next frame.
		if(PlayerPrefs.HasKey("currentPlayerName") && PlayerPrefs.GetString("currentPlayerName") != "GUEST")
		{
			insertPlayerName = false;
			playerName = PlayerPrefs.GetString("currentPlayerName", playerName);	
		}
		
		// With no real name stored, the prompt opens through InsertName. doOnce02 keeps it from
		// being restarted every frame.
		if(!PlayerPrefs.HasKey("currentPlayerName") ||  PlayerPrefs.GetString("currentPlayerName") == "GUEST") if(!doOnce02)
		{
			InsertName();
			doOnce02 = true;		
		}
	}
	
	public virtual void OnGUI()
	{
		// Each axis is scaled separately, so on a screen whose aspect ratio differs from 546:960
		// the layout stretches instead of letterboxing.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		// The GUI is laid out for a 546x960 reference screen and scaled to fill it, with no shift.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = guiSkin;		
		guiSkin.label.normal.textColor = Color.white;
		
		// Applying guiAlpha through GUI.color fades every control drawn after this point, which is
		// how GUIFade fades whole sections at once.
		Color guiColor = GUI.color;
		guiColor.a = guiAlpha;
		GUI.color = guiColor;
		
		if(insertPlayerName || restartPlayerName)
		{
			// The overlay is drawn twice over an area larger than the reference screen, to layer
			// it behind the name prompt.
			GUI.DrawTexture(new Rect(0, 0, 1500, 1500), transpBgBlack01);
			GUI.DrawTexture(new Rect(0, 0, 1500, 1500), transpBgBlack01);
		}
		
		// These skin colours are set every frame because the shared skin asset is modified in
		// place.
		guiSkin.button.normal.textColor = Color.black;
		guiSkin.box.normal.textColor = Color.black;
		guiSkin.label.normal.textColor = Color.black;
		
		//MAIN MENU
		if(mainMenuEnabled)
		{
			// While a name prompt is open, controls in this block are drawn disabled. The prompt
			// blocks set GUI.enabled back to true for their own controls.
			if(insertPlayerName || restartPlayerName)
			{
				GUI.enabled = false;
			}
			else
			{
				GUI.enabled = true;
			}
			
			if(drawMainMenu)
			{

				// PLAY sets fadeOutButtons without zeroing fadeOutTimer, so the slide-out starts
				// from whatever that timer holds. StartGame_bombing zeroes the timer itself, and
				// LevelSelection does not.
				if(GUI.Button(new Rect(buttonPos01, 400, 200, 50), "PLAY"))
				{
					fadeOutButtons = true;
					if(loadCommand == "level_Selection")		StartCoroutine(LevelSelection());
					if(loadCommand == "level_Bombing")			StartCoroutine(StartGame_bombing());
					StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
					Instantiate(clickSFX, transform.position, transform.rotation);	
				}
				
				if(GUI.Button(new Rect(buttonPos03, 540, 200, 50), "ABOUT"))
				{
					StartCoroutine(About());
					Instantiate(clickSFX, transform.position, transform.rotation);	
				}
				
				// EXIT runs the button slide and a GUI fade-out together before Exit quits.
				if(GUI.Button(new Rect(buttonPos04, 610, 200, 50), "EXIT"))
				{
					StartCoroutine(Exit());
					StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
					Instantiate(clickSFX, transform.position, transform.rotation);	
				}
				
				if(GUI.Button(new Rect(buttonPos02, 470, 200, 50), "LEADERBOARDS"))
				{
					StartCoroutine(OnlineScores());
					Instantiate(clickSFX, transform.position, transform.rotation);	
				}
				
				// At interface quality 0 or 1, the text gets a black outline made of four copies
				// offset by 2 units left, right, up and down. At 2 (LOW), only the white text is
				// drawn.
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(152, 355, 500, 100), "<i><size=29>Welcome back:</size></i>", textStyle02_b);
					GUI.Label(new Rect(148, 355, 500, 100), "<i><size=29>Welcome back:</size></i>", textStyle02_b);
					GUI.Label(new Rect(150, 353, 500, 100), "<i><size=29>Welcome back:</size></i>", textStyle02_b);
					GUI.Label(new Rect(150, 357, 500, 100), "<i><size=29>Welcome back:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(150, 355, 500, 100), "<i><size=29>Welcome back:</size></i>", textStyle02_w);
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(152, 390, 500, 100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_b);
					GUI.Label(new Rect(148, 390, 500, 100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_b);
					GUI.Label(new Rect(150, 388, 500, 100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_b);
					GUI.Label(new Rect(150, 392, 500, 100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_b);
				}
				// The name is drawn in cyan by recolouring the shared style for one label and
				// setting it back to white right after.
				textStyle02_w.normal.textColor = Color.cyan;
				GUI.Label(new Rect(150, 390, 500, 100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				// These three buttons sit at a fixed x and do not take part in the slide.
				if(GUI.Button(new Rect(290, 480, 200, 50), "RESET NAME", yellowButtonStyle))
				{
					Instantiate(clickSFX, transform.position, transform.rotation);	
					StartCoroutine(ResetName());
				}
				
				if(GUI.Button(new Rect(290, 540, 200, 50), "RESET SCORES", yellowButtonStyle))
				{
					Instantiate(clickSFX, transform.position, transform.rotation);	
					StartCoroutine(ResetScores());
				}
				
				if(GUI.Button(new Rect(290, 600, 200, 50), "SETTINGS", yellowButtonStyle))
				{
					Instantiate(clickSFX, transform.position, transform.rotation);	
					StartCoroutine(SettingsMenu());
				}
			}
		}
		
		//ABOUT SECTION
		if(aboutSectionEnabled)
		{
			GUI.Box(new Rect(8, 180, 530, 600), "ABOUT" );
			
			GUI.Label(new Rect(25, 230, 500, 100), "<i><size=30>BOMB EVADER - v1.1</size></i>");
			GUI.Label(new Rect(25, 260, 500, 100), "<i><size=35>Inspired by Flappy Bird</size></i>", textStyle);
			GUI.Label(new Rect(25, 300, 500, 100), "Programming/Art/SFX by:", textStyle);
			GUI.Label(new Rect(25, 330, 500, 100), "Alex R. Doe", textStyle);
			GUI.Label(new Rect(25, 370, 500, 100), "Programming/Banners by:", textStyle);
			GUI.Label(new Rect(25, 400, 500, 100), "Sam T. Doe", textStyle);
			GUI.Label(new Rect(25, 440, 500, 100), "Made in Unity 4", textStyle);
			GUI.Label(new Rect(120, 500, 300, 100), "<i>DRALETIX INTERACTIVE</i>");
									
			// BACK starts an extra fade from 1 to 0 alongside MainMenu's own fade-out.
			if(GUI.Button(new Rect(170, 630, 200, 50), "BACK"))
			{
				StartCoroutine(MainMenu());
				StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
		}
		
		//ONLINE SCORES SECTION
		if(onlineSectionEnabled)
		{
			// The leaderboard box is wider than the 546-unit reference screen and starts left of
			// it, so its side edges sit off screen.
			GUI.Box(new Rect(-15, 70, 576, 860), "LEADERBOARDS" );
			
			if(hasConnectivity)
			{
				// Backing panels for the header and for the rank, player and score columns, each
				// drawn twice to layer it.
				GUI.DrawTexture(new Rect(50, 155, 440, 60), transpBgBlack01);
					
				GUI.DrawTexture(new Rect(50, 230, 50, 310), transpBgBlack01);	//rank
				GUI.DrawTexture(new Rect(130, 230, 200, 310), transpBgBlack01);	//player
				GUI.DrawTexture(new Rect(360, 230, 130, 310), transpBgBlack01);	//score

				GUI.DrawTexture(new Rect(50, 155, 440, 60), transpBgBlack01);
							
				GUI.DrawTexture(new Rect(50, 230, 50, 310), transpBgBlack01);
				GUI.DrawTexture(new Rect(130, 230, 200, 310), transpBgBlack01);
				GUI.DrawTexture(new Rect(360, 230, 130, 310), transpBgBlack01);
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(-66, 130, 500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-70, 130, 500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-68, 133, 500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-68, 128, 500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(-68, 130, 500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_w);
				
				GUI.DrawTexture(new Rect(50, 550, 440, 200), transpBgBlack01);
							
				GUI.DrawTexture(new Rect(50, 550, 440, 200), transpBgBlack01);
							
				// Centre alignment is set on the shared styles here and again below. It is never
				// set back, so it stays for every later use of these styles, including in other
				// sections.
				textStyle02_w.alignment = TextAnchor.MiddleCenter;
				textStyle02_b.alignment = TextAnchor.MiddleCenter;
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(112, 510, 300, 100), "<i><size=29>"+playerName+"</size></i>", textStyle02_b);
						GUI.Label(new Rect(108, 510, 300, 100), "<i><size=29>"+playerName+"</size></i>", textStyle02_b);
						GUI.Label(new Rect(110, 508, 300, 100), "<i><size=29>"+playerName+"</size></i>", textStyle02_b);
						GUI.Label(new Rect(110, 512, 300, 100), "<i><size=29>"+playerName+"</size></i>", textStyle02_b);
				}
				textStyle02_w.normal.textColor = Color.cyan;
				GUI.Label(new Rect(110, 510, 300, 100), "<i><size=29>"+playerName+"</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(15, 560, 500, 100), "<size=30>YOUR POSITION IS: #"+(playerGlobalPos)+"</size>", textStyle02_b);
						GUI.Label(new Rect(11, 560, 500, 100), "<size=30>YOUR POSITION IS: #"+(playerGlobalPos)+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 562, 500, 100), "<size=30>YOUR POSITION IS: #"+(playerGlobalPos)+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 558, 500, 100), "<size=30>YOUR POSITION IS: #"+(playerGlobalPos)+"</size>", textStyle02_b);
				}
				textStyle02_w.normal.textColor = new Color(1, 1, 0);
				GUI.Label(new Rect(13, 560, 500, 100), "<size=30>YOUR POSITION IS: #"+(playerGlobalPos)+"</size>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)	
				{
					GUI.Label(new Rect(15, 590, 500, 100), "<size=30>OUT OF: "+playerGlobalAmount+"</size>", textStyle02_b);
						GUI.Label(new Rect(11, 590, 500, 100), "<size=30>OUT OF: "+playerGlobalAmount+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 592, 500, 100), "<size=30>OUT OF: "+playerGlobalAmount+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 588, 500, 100), "<size=30>OUT OF: "+playerGlobalAmount+"</size>", textStyle02_b);
				}
				textStyle02_w.normal.textColor = new Color(1, 1, 0);
				GUI.Label(new Rect(13, 590, 500, 100), "<size=30>OUT OF: "+playerGlobalAmount+"</size>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				// The player's own score comes from the local pref 0HScore_bombing_online, not
				// from the downloaded table.
				int _onlineScore = PlayerPrefs.GetInt("0HScore_bombing_online");
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(15, 620, 500, 100), "<size=30>YOUR SCORE IS: "+(_onlineScore)+"</size>", textStyle02_b);
						GUI.Label(new Rect(11, 620, 500, 100), "<size=30>YOUR SCORE IS: "+(_onlineScore)+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 622, 500, 100), "<size=30>YOUR SCORE IS: "+(_onlineScore)+"</size>", textStyle02_b);
						GUI.Label(new Rect(13, 618, 500, 100), "<size=30>YOUR SCORE IS: "+(_onlineScore)+"</size>", textStyle02_b);
				}
				textStyle02_w.normal.textColor = Color.cyan;
				GUI.Label(new Rect(13, 620, 500, 100), "<size=30>YOUR SCORE IS: "+(_onlineScore)+"</size>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				textStyle02_w.alignment = TextAnchor.MiddleCenter;
				textStyle02_b.alignment = TextAnchor.MiddleCenter;
			}
			else
			{
				// Without connectivity, the tables are replaced by a full-screen overlay and a
				// message. The BACK and REFRESH buttons below are still drawn.
				GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
				GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(128, 310, 300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(132, 310, 300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(130, 312, 300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(130, 308, 300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
				}
				textStyle02_w.normal.textColor = new Color(1, 1, 0);
				GUI.Label(new Rect(130, 310, 300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
			}
			
			if(GUI.Button(new Rect(50, 800, 200, 50), "BACK"))
			{
				StartCoroutine(MainMenu());
				StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			// REFRESH restarts the download and the 20-second updating window through
			// UpdateLeaderBoard.
			if(GUI.Button(new Rect(300, 800, 200, 50), "REFRESH"))
			{
				StartCoroutine(UpdateLeaderBoard());		
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			if(hasConnectivity)
			{
				// Rows are placed at y = 200, 230, 260 and so on, so with ten rows the last one
				// sits at 470.
				Rect defaultRect = new Rect(60, 200, labelX, labelY);
				
				for(int i = 0; i < onlineScore_PlayerClass.Length; i++) //loop through the top 10 list
				{
					if(onlineScore_PlayerClass[i].playerName == playerName) //if the name in the list is the player, let's do a different color for him
					{
						textStyle03_w.normal.textColor = Color.cyan;
					}
									
					// The rank shown is the row index plus one.
					GUI.Label(new Rect(65, defaultRect.y, 500, 100), ""+(i+1), textStyle03_w);
					GUI.Label(new Rect(140, defaultRect.y, 500, 100), onlineScore_PlayerClass[i].playerName, textStyle03_w);
					GUI.Label(new Rect(400, defaultRect.y, 500, 100), onlineScore_PlayerClass[i].playerScore, textStyle03_w);
					textStyle03_w.normal.textColor = Color.white;
					defaultRect.y += 30.0f; //increase the height so they dont overlap
				}
				
				if(showUpdatingMessage)
				{
					// Three overlay layers hide the table while the updating or failure message
					// shows. CANCEL and BACK in this overlay both leave through MainMenu.
					GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
					GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
					GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
					
					// updateTimer grows only while the updating overlay is drawn, once a frame (at
					// the repaint). After 20 seconds the overlay switches to the failure message.
					// MainMenu and each refresh reset the timer to 0.
					if(Event.current.type == EventType.Repaint)
						updateTimer += Time.deltaTime;
					if(updateTimer < 20)
					{
						if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
						{
							GUI.Label(new Rect(72, 310, 400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(68, 310, 400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 312, 400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 308, 400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
						}
						
						textStyle02_w.normal.textColor = Color.cyan;
						GUI.Label(new Rect(70, 310, 400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						if(GUI.Button(new Rect(170, 500, 200, 50), "CANCEL"))
						{
							StartCoroutine(MainMenu());
							StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
							Instantiate(clickSFX, transform.position, transform.rotation);
						}
					}
					else
					{
						if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
						{
							GUI.Label(new Rect(72, 310, 400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(68, 310, 400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 312, 400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 308, 400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
						}
						
						textStyle02_w.normal.textColor = new Color(1, 0.3f, 0.3f);
						GUI.Label(new Rect(70, 310, 400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						if(GUI.Button(new Rect(170, 500, 200, 50), "BACK"))
						{
							StartCoroutine(MainMenu());
							StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
							Instantiate(clickSFX, transform.position, transform.rotation);
						}
					}
				}
			}
		}
		
		//SELECT LEVEL SECTION
		if(levelSelectionEnabled)
		{
			// Positions are offsets from the reference centre (273, 480). For example, the box
			// starts at (53, 300) and the CLASSIC button at (93, 420).
			GUI.Box(new Rect( originalWidth/2-220, originalHeight/2-180, 450, 500), "SELECT GAME MODE" );
				
			if(GUI.Button(new Rect(originalWidth/2-100, originalHeight/2+170, 200, 50), "BACK"))
			{
				StartCoroutine(MainMenu());
				StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			if(GUI.Button(new Rect(originalWidth/2-180, originalHeight/2-60, 150, 50), "CLASSIC"))
			{
				StartCoroutine(StartGame_classic());
				StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			// Each mode's screenshot is drawn as label content at 128x128 under its button.
			GUI.Label(new Rect(originalWidth/2-170, originalHeight/2, 128, 128), classicScreenShot);
			
			if(GUI.Button(new Rect(originalWidth/2+40, originalHeight/2-60, 150, 50), "BOMBING"))
			{
				StartCoroutine(StartGame_bombing());
				StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			GUI.Label(new Rect(originalWidth/2+50, originalHeight/2, 128, 128), bombingScreenShot);
		}
		
		//INSERT PLAYER NAME
		if(insertPlayerName)
		{
			// Re-enabled because the main-menu block disables the GUI while this prompt is open.
			GUI.enabled = true;
			
			if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
			{
				GUI.Label(new Rect(18, 200, 500, 100), "<i><size=30>INSERT YOUR USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(22, 200, 500, 100), "<i><size=30>INSERT YOUR USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(20, 202, 500, 100), "<i><size=30>INSERT YOUR USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(20, 198, 500, 100), "<i><size=30>INSERT YOUR USERNAME</size></i>", textStyle02_b);
			}
			GUI.Label(new Rect(20, 200, 500, 100), "<i><size=30>INSERT YOUR USERNAME</size></i>", textStyle02_w);
						
			if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
			{
				GUI.Label(new Rect(18, 360, 500, 100), "<size=22>"+"*This is the name you'll use when posting online scores"+"</size>", textStyle02_b);
					GUI.Label(new Rect(22, 360, 500, 100), "<size=22>"+"*This is the name you'll use when posting online scores"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 358, 500, 100), "<size=22>"+"*This is the name you'll use when posting online scores"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 362, 500, 100), "<size=22>"+"*This is the name you'll use when posting online scores"+"</size>", textStyle02_b);
			}
			GUI.Label(new Rect(20, 360, 500, 100), "<size=22>"+"*This is the name you'll use when posting online scores"+"</size>", textStyle02_w);
			
			// The field caps input at 10 characters, and the Regex then strips every run of
			// spaces, so typing "AB CD" stores "ABCD".
			playerName = GUI.TextField(new Rect(120, 300, 300, 50), playerName, 10, textFieldStyle01);
			playerName = Regex.Replace(playerName, "( )+", string.Empty);
			
			// DONE is disabled for names shorter than 3 characters and for GUEST or guest.
			if(playerName == string.Empty || playerName.Length < 3 || playerName == "GUEST" || playerName == "guest")
			{
				GUI.enabled = false;
			}
			else
			{
				GUI.enabled = true;
			}
			
			if(GUI.Button(new Rect(170, 520, 200, 50), "DONE!"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				if(playerName != string.Empty || playerName != "GUEST" || playerName != "guest")
				{
					// The name is saved upper-cased. On the next frame, Update finds a real name
					// and clears insertPlayerName.
					playerName = playerName.ToUpper();
					PlayerPrefs.SetString("currentPlayerName", playerName);
					StartCoroutine(MainMenu());	
				}
			}
		}
				
		//RESTART NAME
		if(restartPlayerName)
		{
			GUI.enabled = true;
			if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
			{
				GUI.Label(new Rect(18, 200, 500, 100), "<i><size=30>INSERT YOUR NEW USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(22, 200, 500, 100), "<i><size=30>INSERT YOUR NEW USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(20, 202, 500, 100), "<i><size=30>INSERT YOUR NEW USERNAME</size></i>", textStyle02_b);
					GUI.Label(new Rect(20, 198, 500, 100), "<i><size=30>INSERT YOUR NEW USERNAME</size></i>", textStyle02_b);
			}
			GUI.Label(new Rect(20, 200, 500, 100), "<i><size=30>INSERT YOUR NEW USERNAME</size></i>", textStyle02_w);
			
			textStyle02_w.normal.textColor = new Color(1, 1, 0);
			if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
			{
				GUI.Label(new Rect(18, 360, 500, 100), "<size=22>"+"*Restarting your name will reset your online score, but local scores will remain intact unless you reset them"+"</size>", textStyle02_b);
					GUI.Label(new Rect(22, 360, 500, 100), "<size=22>"+"*Restarting your name will reset your online score, but local scores will remain intact unless you reset them"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 358, 500, 100), "<size=22>"+"*Restarting your name will reset your online score, but local scores will remain intact unless you reset them"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 362, 500, 100), "<size=22>"+"*Restarting your name will reset your online score, but local scores will remain intact unless you reset them"+"</size>", textStyle02_b);
			}
			GUI.Label(new Rect(20, 360, 500, 100), "<size=22>"+"*Restarting your name will reset your online score, but local scores will remain intact unless you reset them"+"</size>", textStyle02_w);
			textStyle02_w.normal.textColor = Color.white;
			
			// Same field rules as the first-run prompt: at most 10 characters, with spaces
			// stripped.
			newPlayerName = GUI.TextField(new Rect(120, 300, 300, 50), newPlayerName, 10, textFieldStyle01);
			newPlayerName = Regex.Replace(newPlayerName, "( )+", string.Empty);
			
			// Only an empty field disables DONE here; the length and GUEST checks run when it is
			// clicked.
			if(newPlayerName == string.Empty)
			{
				GUI.enabled = false;
			}
			else
			{
				GUI.enabled = true;
			}
			
			if(GUI.Button(new Rect(170, 520, 200, 50), "DONE!"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				// The else belongs to the inner length test, so a name of 1 to 3 characters shows
				// the length message, while GUEST or guest does nothing. A name of 4 to 10
				// characters is saved upper-cased, and the online high-score pref is zeroed.
				if(newPlayerName != string.Empty && newPlayerName != "GUEST" && newPlayerName != "guest")
				if(newPlayerName.Length > 3)
				{
					newPlayerName = newPlayerName.ToUpper();
					showLengthMessage = false;
					PlayerPrefs.SetString("currentPlayerName", newPlayerName);
					PlayerPrefs.SetInt("0HScore_bombing_online", 0);
					StartCoroutine(MainMenu());	
				}
				else
				{
					showLengthMessage = true;
				}
			}
			
			// GUI.enabled is forced back on so CANCEL stays clickable even when DONE was disabled.
			GUI.enabled = true;
			if(showLengthMessage)
			{
				textStyle02_w.normal.textColor = new Color(1, 0.5f, 0.0f);
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 420, 500, 100), "<size=22>"+"Invalid name! Your name must be 4 to 10 characters long!"+"</size>", textStyle02_b);
						GUI.Label(new Rect(22, 420, 500, 100), "<size=22>"+"Invalid name! Your name must be 4 to 10 characters long!"+"</size>", textStyle02_b);
						GUI.Label(new Rect(20, 422, 500, 100), "<size=22>"+"Invalid name! Your name must be 4 to 10 characters long!"+"</size>", textStyle02_b);
						GUI.Label(new Rect(20, 418, 500, 100), "<size=22>"+"Invalid name! Your name must be 4 to 10 characters long!"+"</size>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 420, 500, 100), "<size=22>"+"Invalid name! Your name must be 4 to 10 characters long!"+"</size>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
			}
			
			if(GUI.Button(new Rect(170, 580, 200, 50), "CANCEL"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				// CANCEL writes the current playerName back, restoring the name the menu last
				// loaded.
				PlayerPrefs.SetString("currentPlayerName", playerName);
				StartCoroutine(MainMenu());
			}
		}
		
		if(resetSectionEnabled)
		{
			GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
			GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
			GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
			
			textStyle02_w.normal.textColor = new Color(1, 1, 0);
			if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
			{
				GUI.Label(new Rect(18, 310, 500, 100), "<size=22>"+"*Resetting your online score will put you on the bottom of the leaderboards!"+"</size>", textStyle02_b);
					GUI.Label(new Rect(22, 310, 500, 100), "<size=22>"+"*Resetting your online score will put you on the bottom of the leaderboards!"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 308, 500, 100), "<size=22>"+"*Resetting your online score will put you on the bottom of the leaderboards!"+"</size>", textStyle02_b);
					GUI.Label(new Rect(20, 312, 500, 100), "<size=22>"+"*Resetting your online score will put you on the bottom of the leaderboards!"+"</size>", textStyle02_b);
			}
			GUI.Label(new Rect(20, 310, 500, 100), "<size=22>"+"*Resetting your online score will put you on the bottom of the leaderboards!"+"</size>", textStyle02_w);
			textStyle02_w.normal.textColor = Color.white;
			
			GUI.Label(new Rect(18, 200, 500, 100), "<i><size=30>WHICH KIND OF SCORE DO YOU WANT TO RESET?</size></i>", textStyle02_b);
				GUI.Label(new Rect(22, 200, 500, 100), "<i><size=30>WHICH KIND OF SCORE DO YOU WANT TO RESET?</size></i>", textStyle02_b);
				GUI.Label(new Rect(20, 202, 500, 100), "<i><size=30>WHICH KIND OF SCORE DO YOU WANT TO RESET?</size></i>", textStyle02_b);
				GUI.Label(new Rect(20, 198, 500, 100), "<i><size=30>WHICH KIND OF SCORE DO YOU WANT TO RESET?</size></i>", textStyle02_b);
			GUI.Label(new Rect(20, 200, 500, 100), "<i><size=30>WHICH KIND OF SCORE DO YOU WANT TO RESET?</size></i>", textStyle02_w);
			
			// The online score is shown in cyan on the right and the local high score in green on
			// the left; both are read from PlayerPrefs each frame.
			int _onlineScore = PlayerPrefs.GetInt("0HScore_bombing_online");	
			textStyle02_w.normal.textColor = Color.cyan;
			GUI.Label(new Rect(290, 360, 300, 100), "<size=32>"+"[SCORE:"+(_onlineScore)+"]"+"</size>", textStyle02_w);
			textStyle02_w.normal.textColor = Color.white;
			
			highScore = PlayerPrefs.GetInt("0HScore_bombing");	
			textStyle02_w.normal.textColor = Color.green;
			GUI.Label(new Rect(-30, 360, 300, 100), "<size=32>"+"[SCORE:"+(highScore)+"]"+"</size>", textStyle02_w);
			textStyle02_w.normal.textColor = Color.white;
			
			if(GUI.Button(new Rect(10, 480, 200, 50), "LOCAL SCORES", yellowButtonStyle))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);	
				PlayerPrefs.SetInt("0HScore_bombing", 0);
				
				StartCoroutine(MainMenu());
			}
			
			// ONLINE SCORE zeroes the local copy, sets onlineScoreSc.score to 0 and starts
			// PostScores. It then returns to the menu without waiting for the upload.
			if(GUI.Button(new Rect(340, 480, 200, 50), "ONLINE SCORE", yellowButtonStyle))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);	
				PlayerPrefs.SetInt("0HScore_bombing_online", 0);
				onlineScoreSc.score = 0;
				StartCoroutine(onlineScoreSc.PostScores());
				
				StartCoroutine(MainMenu());
			}
			
			if(GUI.Button(new Rect(170, 590, 200, 50), "CANCEL"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				StartCoroutine(MainMenu());
			}
		}
		
		//SETTINGS SECTION		
		if(settingsSectionEnabled)
		{
			GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
			GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
			
			// The box title follows the selected tab. Both BACK buttons lead to MainMenu, at a
			// slightly different x for each tab.
			if(settings_BasicSelected)		GUI.Box(new Rect(-15, 180, 576, 630), "SETTINGS" );
			if(settings_AdvancedSelected)	GUI.Box(new Rect(-15, 180, 576, 630), "ADVANCED SETTINGS" );
			
			GUI.DrawTexture(new Rect(65, 260, 420, 430), transpBgBlack01);
			
			if(settings_BasicSelected)
			if(GUI.Button(new Rect(30, 705, 200, 50), "BACK"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				StartCoroutine(MainMenu());
			}
			
			if(settings_AdvancedSelected)
			if(GUI.Button(new Rect(60, 705, 200, 50), "BACK"))
			{
				Instantiate(clickSFX, transform.position, transform.rotation);
				StartCoroutine(MainMenu());
			}
			
			if(settings_AdvancedSelected)
			{
				if(GUI.Button(new Rect(290, 705, 200, 50), "BASIC SETTINGS", yellowButtonStyle))
				{
					Instantiate(clickSFX, transform.position, transform.rotation);
					settings_BasicSelected = true;
					settings_AdvancedSelected = false;
				}
			}
			
			if(settings_BasicSelected)
			{
				if(GUI.Button(new Rect(280, 705, 230, 50), "ADVANCED SETTINGS", yellowButtonStyle))
				{
					Instantiate(clickSFX, transform.position, transform.rotation);
					settings_BasicSelected = false;
					settings_AdvancedSelected = true;
				}
			}
			
			if(settings_AdvancedSelected)
			{
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 230, 500, 100), "<i><size=30>TEXTURE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 230, 500, 100), "<i><size=30>TEXTURE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 232, 500, 100), "<i><size=30>TEXTURE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 228, 500, 100), "<i><size=30>TEXTURE QUALITY:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 230, 500, 100), "<i><size=30>TEXTURE QUALITY:</size></i>", textStyle02_w);
				
				// Every option row follows one pattern. The option matching the stored pref is
				// drawn with the selected style and its click is ignored, and every other option
				// is a normal button that writes its own value. Texture LOW writes 2 and HIGH
				// writes 0, matching masterTextureLimit, where larger values mean smaller
				// textures.
				if(PlayerPrefs.GetInt("gamePrefs_textureQuality") != 2)
				{
					if(GUI.Button(new Rect(75, 320, 121, 50), "LOW"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_textureQuality", 2);
						// Any advanced choice clears usingGlobalVideoSettings, so Update stops
						// overwriting the detailed prefs from the basic preset.
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(75, 320, 121, 50), "LOW",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_textureQuality") != 1)
				{
					if(GUI.Button(new Rect(215, 320, 120, 50), "MEDIUM"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_textureQuality", 1);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(215, 320, 120, 50), "MEDIUM",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_textureQuality") != 0)
				{
					if(GUI.Button(new Rect(355, 320, 120, 50), "HIGH"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_textureQuality", 0);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(355, 320, 120, 50), "HIGH",selectedButtonStyle_cyan);					
				}
				
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 340, 500, 100), "<i><size=30>INTERFACE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 340, 500, 100), "<i><size=30>INTERFACE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 342, 500, 100), "<i><size=30>INTERFACE QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 338, 500, 100), "<i><size=30>INTERFACE QUALITY:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 340, 500, 100), "<i><size=30>INTERFACE QUALITY:</size></i>", textStyle02_w);
				
				// Interface LOW (2) is the value that turns off the text outlines drawn throughout
				// OnGUI.
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") != 2)
				{
					if(GUI.Button(new Rect(75, 420, 121, 50), "LOW"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 2);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(75, 420, 121, 50), "LOW",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") != 1)
				{
					if(GUI.Button(new Rect(215, 420, 120, 50), "MEDIUM"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 1);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(215, 420, 120, 50), "MEDIUM",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") != 0)
				{
					if(GUI.Button(new Rect(355, 420, 120, 50), "HIGH"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_interfaceQuality", 0);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(355, 420, 120, 50), "HIGH",selectedButtonStyle_cyan);
				}
				
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 550, 500, 100), "<i><size=30>BACKGROUND:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 550, 500, 100), "<i><size=30>BACKGROUND:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 552, 500, 100), "<i><size=30>BACKGROUND:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 548, 500, 100), "<i><size=30>BACKGROUND:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 550, 500, 100), "<i><size=30>BACKGROUND:</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				// The background and particle rows store only 0 (OFF) or 1 (ON); this class only
				// saves these values.
				if(PlayerPrefs.GetInt("gamePrefs_bgQuality") != 0)
				{
					if(GUI.Button(new Rect(120, 630, 121, 50), "OFF"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_bgQuality", 0);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(120, 630, 121, 50), "OFF",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_bgQuality") != 1)
				{
					if(GUI.Button(new Rect(280, 630, 120, 50), "ON"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_bgQuality", 1);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(280, 630, 120, 50), "ON",selectedButtonStyle_cyan);
				}
				
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 450, 500, 100), "<i><size=30>PARTICLE EFFECTS:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 450, 500, 100), "<i><size=30>PARTICLE EFFECTS:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 452, 500, 100), "<i><size=30>PARTICLE EFFECTS:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 448, 500, 100), "<i><size=30>PARTICLE EFFECTS:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 450, 500, 100), "<i><size=30>PARTICLE EFFECTS:</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
					
				if(PlayerPrefs.GetInt("gamePrefs_particleQuality") != 0)
				{
					if(GUI.Button(new Rect(120, 530, 121, 50), "OFF"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_particleQuality", 0);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(120, 530, 121, 50), "OFF",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_particleQuality") != 1)
				{
					if(GUI.Button(new Rect(280, 530, 120, 50), "ON"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_particleQuality", 1);
						usingGlobalVideoSettings = false;
					}
				}
				else
				{
					GUI.Button(new Rect(280, 530, 120, 50), "ON",selectedButtonStyle_cyan);
				}
			}
			
			if(settings_BasicSelected)
			{
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 230, 500, 100), "<i><size=30>VIDEO QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 230, 500, 100), "<i><size=30>VIDEO QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 232, 500, 100), "<i><size=30>VIDEO QUALITY:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 228, 500, 100), "<i><size=30>VIDEO QUALITY:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 230, 500, 100), "<i><size=30>VIDEO QUALITY:</size></i>", textStyle02_w);
					
				// The basic quality buttons store 0 to 2 in gamePrefs_gameQuality and set
				// usingGlobalVideoSettings. From the next Update, the preset overwrites all four
				// detailed prefs.
				if(PlayerPrefs.GetInt("gamePrefs_gameQuality") != 2)
				{
					if(GUI.Button(new Rect(75, 320, 121, 50), "LOW"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_gameQuality", 2);
						usingGlobalVideoSettings = true;
					}
				}
				else
				{
					GUI.Button(new Rect(75, 320, 121, 50), "LOW",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_gameQuality") != 1)
				{
					if(GUI.Button(new Rect(215, 320, 120, 50), "MEDIUM"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_gameQuality", 1);
						usingGlobalVideoSettings = true;
					}
				}
				else
				{
					GUI.Button(new Rect(215, 320, 120, 50), "MEDIUM",selectedButtonStyle_cyan);
				}
				
				if(PlayerPrefs.GetInt("gamePrefs_gameQuality") != 0)
				{
					if(GUI.Button(new Rect(355, 320, 120, 50), "HIGH"))
					{
						Instantiate(clickSFX, transform.position, transform.rotation);	
						PlayerPrefs.SetInt("gamePrefs_gameQuality", 0);
						usingGlobalVideoSettings = true;
					}
				}
				else
				{
					GUI.Button(new Rect(355, 320, 120, 50), "HIGH",selectedButtonStyle_cyan);					
				}
				
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 340, 500, 100), "<i><size=30>SOUND VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 340, 500, 100), "<i><size=30>SOUND VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 342, 500, 100), "<i><size=30>SOUND VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 338, 500, 100), "<i><size=30>SOUND VOLUME:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 340, 500, 100), "<i><size=30>SOUND VOLUME:</size></i>", textStyle02_w);
						
				GUI.DrawTexture(new Rect(400, 425, 70, 40), transpBgBlack01);
				GUI.Label(new Rect(400, 410, 70, 60), "<size=28>"+(volumePercentage)+"%</size>", textStyle02_w);
				// With a thumb size of 0.1 and a range of 0 to 1.1, the scrollbar's value runs
				// from 0 to 1, which matches the range of AudioListener.volume.
				gameVolume = GUI.HorizontalScrollbar(new Rect(85, 440, 300, 50), gameVolume, 0.1f, 0, 1.1f);
				
				textStyle02_w.normal.textColor = Color.cyan;
				if(PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1)
				{
					GUI.Label(new Rect(18, 450, 500, 100), "<i><size=30>MUSIC VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(22, 450, 500, 100), "<i><size=30>MUSIC VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 452, 500, 100), "<i><size=30>MUSIC VOLUME:</size></i>", textStyle02_b);
						GUI.Label(new Rect(20, 448, 500, 100), "<i><size=30>MUSIC VOLUME:</size></i>", textStyle02_b);
				}
				GUI.Label(new Rect(20, 450, 500, 100), "<i><size=30>MUSIC VOLUME:</size></i>", textStyle02_w);
									
				GUI.DrawTexture(new Rect(400, 535, 70, 40), transpBgBlack01);
				GUI.Label(new Rect(400, 520, 70, 60), "<size=28>"+(musicVolumePercentage)+"%</size>", textStyle02_w);
				// The value is saved by Update on the next frame, not here.
				musicVolume = GUI.HorizontalScrollbar(new Rect(85, 550, 300, 50), musicVolume, 0.1f, 0, 1.1f);
			}
		}
	}
	
	/// <summary>
	/// Called from the level picker. It waits 0.3 seconds, starts fadeObj's Fade, and loads the
	/// classic scene 0.3 seconds later, 0.6 seconds after the click in total. Unlike the bombing
	/// path, it does not touch the button slide.
	/// </summary>
	public virtual IEnumerator StartGame_classic()
	{
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(fadeObj.Fade(0, 1.0f, 0.5f));
		
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainGame_classic");
	}
	
	/// <summary>
	/// Setting fadeOutButtons and zeroing fadeOutTimer starts the staggered slide-out of the buttons.
	/// </summary>
	public virtual IEnumerator StartGame_bombing()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		// The buttons slide for 0.3 seconds before the black fade starts, and the scene load
		// follows 0.3 seconds after that.
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(fadeObj.Fade(0, 1.0f, 0.5f));
		
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainGame_bombing");
	}
	
	/// <summary>
	/// Same timing as the game start, ending in Application.Quit, which is ignored in the Unity
	/// editor.
	/// </summary>
	public virtual IEnumerator Exit()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(fadeObj.Fade(0, 1.0f, 0.5f));
		
		yield return new WaitForSeconds(0.3f);
		Application.Quit();
	}
	
	/// <summary>
	/// Returns to the main menu from any section. It starts the buttons sliding in and fades the
	/// GUI out over 0.3 seconds. Then, with nothing visible, it clears every section flag, shows
	/// the main block and fades back in. Callers that start their own fade from 1 to 0 run it
	/// alongside this one.
	/// </summary>
	public virtual IEnumerator MainMenu()
	{
		fadeInButtons = true;
		fadeOutButtons = false;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		restartPlayerName = false;
		aboutSectionEnabled = false;
		levelSelectionEnabled = false;
		onlineSectionEnabled = false;
		insertPlayerName = false;
		resetSectionEnabled = false;
		settingsSectionEnabled = false;
		mainMenuEnabled = true;
		updateTimer = 0;

		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
	}
	
	/// <summary>
	/// Opening sequence shared with About, ResetScores and SettingsMenu: 0.3 seconds of button
	/// slide, 0.3 seconds of GUI fade-out, then the section swap and a 0.3-second fade-in, about
	/// 0.9 seconds in all.
	/// </summary>
	public virtual IEnumerator ResetName()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
			
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		mainMenuEnabled = false;
		restartPlayerName = true;
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
		
	}
	
	/// <summary>
	/// Opens the name prompt at once, without the fade the other sections use. Update calls it when
	/// no real name is stored.
	/// </summary>
	public virtual void InsertName()
	{
		insertPlayerName = true;
		mainMenuEnabled = false;
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
	}
	
	/// <summary>
	/// Opens the about panel with the same slide, fade-out, swap and fade-in sequence as ResetName.
	/// </summary>
	public virtual IEnumerator About()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		mainMenuEnabled = false;
		aboutSectionEnabled = true;
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
	}
	
	/// <summary>
	/// Shows the updating overlay before the panel appears, then starts GetScores after the
	/// fade-in. When connected, it waits a fixed second, copies hs_get.text into scoresTest and
	/// hides the overlay. Otherwise the overlay flag stays set and the panel shows its
	/// no-connection message.
	/// </summary>
	public virtual IEnumerator OnlineScores()
	{
		showUpdatingMessage = true;
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		mainMenuEnabled = false;
		onlineSectionEnabled = true;
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
		StartCoroutine(onlineScoreSc.GetScores());
		
		if(hasConnectivity)
		{
			yield return new WaitForSeconds(1.0f);
			scoresTest = onlineScoreSc.hs_get.text;
			showUpdatingMessage = false;
		}
	}
	
	/// <summary>
	/// Opens the score reset choice with the same sequence as ResetName.
	/// </summary>
	public virtual IEnumerator ResetScores()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		mainMenuEnabled = false;
		resetSectionEnabled = true;
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
	}
	
	/// <summary>
	/// Opens the settings section with the same sequence as ResetName. It shows whichever tab was
	/// last selected, because the tab flags keep their values between visits.
	/// </summary>
	public virtual IEnumerator SettingsMenu()
	{
		fadeInButtons = false;
		fadeOutButtons = true;
		
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);	
		
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		
		yield return new WaitForSeconds(0.3f);	
		
		mainMenuEnabled = false;
		settingsSectionEnabled = true;
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
	}
	
	/// <summary>
	/// Same download step as OnlineScores but without the transition. It zeroes updateTimer so the
	/// 20-second failure message starts over.
	/// </summary>
	public virtual IEnumerator UpdateLeaderBoard()
	{
		showUpdatingMessage = true;
		updateTimer = 0;
		StartCoroutine(onlineScoreSc.GetScores());
		
		if(hasConnectivity)
		{
			yield return new WaitForSeconds(1.0f);
			scoresTest = onlineScoreSc.hs_get.text;
			showUpdatingMessage = false;
		}
	}
	
	/// <summary>
	/// Fades straight to the mode picker. The PLAY click has already set fadeOutButtons, and this
	/// coroutine clears fadeInButtons without zeroing the slide timers.
	/// </summary>
	public virtual IEnumerator LevelSelection()
	{
		fadeInButtons = false;
		StartCoroutine(GUIFade(1.0f, 0.0f, 0.3f));
		yield return new WaitForSeconds(0.3f);
		mainMenuEnabled = false;
		levelSelectionEnabled = true;
		
		yield return StartCoroutine(GUIFade(0.0f, 1.0f, 0.3f));
	}
	
	/// <summary>
	/// Moves guiAlpha linearly from start to end over length seconds, one step per frame. With a
	/// length of 0.3 at 60 fps, each step adds about 0.056, so the loop runs about 18 frames. Fades
	/// running at the same time all write guiAlpha, and the last one to write in a frame wins.
	/// </summary>
	public virtual IEnumerator GUIFade(float start, float end, float length)
	{
		
		for (float i = 0.0f; i <= 1; i += Time.deltaTime * (1.0f / length))
		{
			guiAlpha = Mathf.Lerp(start, end, i);
			yield return null;
		}
		// The last value set inside the loop may fall short of end, so end is assigned exactly
		// once the loop finishes.
		guiAlpha = end;
	}
	
}
