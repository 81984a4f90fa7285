/*
 * Drives a portrait main menu drawn with Unity's immediate-mode GUI, switching among main, about,
 * online-scores and level-selection panels through bool flags that OnGUI checks each frame. Button
 * clicks start coroutines that set the slide flags, reset the stagger timers, cross-fade the
 * shared guiAlpha through GUIFade, and then flip the panel flags, load a scene or quit. Update
 * eases the four main buttons' x positions according to those flags and timers, refreshes
 * hasConnectivity, and keeps the music toggle in step with PlayerPrefs. Every Rect is in a 546x960
 * design space that OnGUI scales to the real screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class guiMainMenu : MonoBehaviour {
	
	public GUISkin guiSkin;
	public GUIStyle textStyle, textStyle02_w, textStyle02_b;
	public int playerScore, highScore;
	public fadeInOut fadeObj;
	/// <summary>
	/// Alpha for everything OnGUI draws after the music toggle. GUIFade is the only shown writer,
	/// so the inspector value shows until Start's first fade.
	/// </summary>
	public float guiAlpha;
	public bool mainMenuEnabled, aboutSectionEnabled, onlineSectionEnabled, levelSelectionEnabled, fadeOnce;
	public Transform clickSFX;
	public Texture2D bombingScreenShot, classicScreenShot;
	public bool toggleMusic;
	/// <summary>
	/// Chooses what START does: "level_Selection" opens the mode panel and "level_Bombing" loads
	/// that scene directly. Any other value only slides the buttons out and fades the GUI.
	/// </summary>
	public string loadCommand;
	private bool lastMusicOption;
	/// <summary>
	/// X offsets of the four main-menu buttons in design units. Update eases them toward 10 (on
	/// screen) or 900 (beyond the 546-unit width).
	/// </summary>
	public int buttonPos01, buttonPos02, buttonPos03, buttonPos04, textPos01;
	public bool fadeOutButtons, fadeInButtons;
	public Texture2D transpBgBlack01;
	// ONLINE SCORES STUFF
	public string playerName;
	public bool hasConnectivity;
	public onlineScoresPlayerData[] onlineScore_PlayerClass;
	public float originalWidth = 546.0f;  // define here the original resolution
	public float originalHeight = 960.0f; // you used to create the GUI contents 
	private Vector3 scale;
	private float fadeInTimer, fadeOutTimer;
	
	public IEnumerator Start () {
		fadeInButtons = true;
		// The scene must hold an object named BLACKFADE with a fadeInOut component, or this line
		// throws and the menu never fades in.
		fadeObj = (fadeInOut)GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut));
		// Waits one second before the first fade, so the GUI stays at its inspector alpha until
		// then.
		yield return new WaitForSeconds(1);
		yield return StartCoroutine(GUIFade (0,1,0.3f));
	}
	
	public void Update(){
		//CONNECTIVITY STUFF					
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			// In the editor, any address other than loopback counts as connected.
			if(Network.player.ipAddress.ToString() != "127.0.0.1"){
				hasConnectivity = true;
			}
			else{
				hasConnectivity = false;
			}
		}
		
		// On other platforms hasConnectivity keeps its last value, including the inspector
		// default. On Android only Wi-Fi counts as connected.
		if (Application.platform == RuntimePlatform.Android) {
			if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork){
				hasConnectivity = true;
			}
			else{
				hasConnectivity = false;
			}
		}
		
		fadeInTimer += Time.deltaTime;
		
		if(fadeInButtons){
		// Buttons start easing 0.05 s apart. The int cast truncates toward zero, so the downward
		// ease lands exactly on 10. For example, 11 at t≈0.042 gives 10.96, which truncates to 10.
		if(fadeInTimer > 0)buttonPos01 = (int)Mathf.Lerp(buttonPos01, 10, Time.deltaTime * 2.6f);
		if(fadeInTimer > 0.05f)buttonPos02 = (int)Mathf.Lerp(buttonPos02, 10, Time.deltaTime * 2.6f);
		if(fadeInTimer > 0.1f)buttonPos03 = (int)Mathf.Lerp(buttonPos03, 10, Time.deltaTime * 2.6f);
		if(fadeInTimer > 0.15f)buttonPos04 = (int)Mathf.Lerp(buttonPos04, 10, Time.deltaTime * 2.6f);
		}
		
		if(fadeOutButtons){
			// fadeOutTimer only advances while fading out. Callers reset both timers so the stagger
			// restarts from zero.
			fadeOutTimer += Time.deltaTime;
			// Slide-out runs in reverse order, with the bottom button first. Because of
			// truncation, the upward ease stalls once a step drops below one unit: near 876 at 60
			// fps, still off screen.
			if(fadeOutTimer > 0.15f)buttonPos01 = (int)Mathf.Lerp(buttonPos01, 900, Time.deltaTime * 2.6f);
			if(fadeOutTimer > 0.1f)buttonPos02 = (int)Mathf.Lerp(buttonPos02, 900, Time.deltaTime * 2.6f);
			if(fadeOutTimer > 0.05f)buttonPos03 = (int)Mathf.Lerp(buttonPos03, 900, Time.deltaTime * 2.6f);
			if(fadeOutTimer > 0){
			buttonPos04 = (int)Mathf.Lerp(buttonPos04, 900, Time.deltaTime * 2.6f);
			}
		}
		
		//MUSIC TOGGLE STUFF
		if(PlayerPrefs.HasKey("pref_Music")){
			// toggleMusic is written to the pref and read straight back, so the pref mirrors the
			// toggle clicked in OnGUI. On a frame where the key is missing, it is only created as
			// 1 and toggleMusic is left unchanged.
			if(toggleMusic) PlayerPrefs.SetInt("pref_Music", 1);
			if(toggleMusic == false) PlayerPrefs.SetInt("pref_Music", 0);
			if(PlayerPrefs.GetInt("pref_Music") == 1) lastMusicOption = true;
			if(PlayerPrefs.GetInt("pref_Music") == 0) lastMusicOption = false;
					toggleMusic = lastMusicOption;
		}else{
			PlayerPrefs.SetInt("pref_Music", 1);
		}
		//END MUSIC TOGGLE STUFF
	}

	public void OnGUI(){
			// Compute a scale  multiplier according to the x axis
            // and the current resolution   
			scale.x	=	Screen.width/originalWidth;
			scale.y	=	Screen.height/originalHeight;
			scale.z	=	1;
			
			// Compute a target matrix: only the scale, so the content fills the screen unshifted
			GUI.matrix		=	Matrix4x4.TRS( 
									    Vector3.zero, 
										Quaternion.identity, 
										scale );
			
		GUI.skin= guiSkin;
		
		guiSkin.label.normal.textColor = Color.white;
		// Four black copies offset by 2 units, with the plain label drawn last on top, give the
		// text an outline.
		GUI.Label(new Rect(40,37, 300,30), "<color=black>MUSIC ON/OFF</color>");
		GUI.Label(new Rect(40,33, 300,30), "<color=black>MUSIC ON/OFF</color>");
		GUI.Label(new Rect(40+2,35, 300,30), "<color=black>MUSIC ON/OFF</color>");
		GUI.Label(new Rect(40-2,35, 300,30), "<color=black>MUSIC ON/OFF</color>");
		GUI.Label(new Rect(40,35, 300,30), "MUSIC ON/OFF");
		
		
		GUI.Label (new Rect (130,870, 300,50), "<size=45>v4.0.2.alpha</size>");
		// The toggle is drawn before the alpha is applied, so it and its label never fade.
		toggleMusic = GUI.Toggle(new Rect(30, 30, 42,42), toggleMusic, string.Empty);
		
		//FADER:
		Color col = GUI.color;
		col.a = guiAlpha;			
		GUI.color = col;	
		
		// These skin colours persist into the next frame. The label is set back to white at the
		// top of OnGUI for the music caption.
		guiSkin.button.normal.textColor = Color.black;
		guiSkin.box.normal.textColor = Color.black;
		guiSkin.label.normal.textColor = Color.black;
		
		//MAIN MENU GUI
		if(mainMenuEnabled){
			// START sets fadeOutButtons but does not reset the timers. LevelSelection then stops
			// the slide-in.
			if (GUI.Button (new Rect (buttonPos01,400,200,50), "START")) {
				fadeOutButtons = true;
				if(loadCommand == "level_Selection")StartCoroutine(LevelSelection());
				if(loadCommand == "level_Bombing")StartCoroutine(StartGame_bombing());
				StartCoroutine(GUIFade (1,0,0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			if (GUI.Button (new Rect (buttonPos02,470,200,50), "ABOUT")) {
				StartCoroutine(About ());
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			// EXIT is drawn before ONLINE SCORES, but the y values order them on screen: 400, 470,
			// 540, 610.
			if (GUI.Button (new Rect (buttonPos04,610, 200,50), "EXIT")) {
				StartCoroutine(Exit ());
				StartCoroutine(GUIFade (1,0,0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			
			if (GUI.Button (new Rect (buttonPos03,540,200,50), "ONLINE SCORES")) {
				StartCoroutine(OnlineScores ());
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
			//END MAIN MENU GUI
			
			//SHOW ONLINE WELCOME LABEL
			if(hasConnectivity){
			GUI.Label(new Rect(152,361, 500,100), "<i><size=29>Welcome back:</size></i>");
			GUI.Label(new Rect(148,361, 500,100), "<i><size=29>Welcome back:</size></i>");
			GUI.Label(new Rect(150,359, 500,100), "<i><size=29>Welcome back:</size></i>");
			GUI.Label(new Rect(150,363, 500,100), "<i><size=29>Welcome back:</size></i>");
			GUI.Label(new Rect(150,355, 500,100), "<i><size=29>Welcome back:</size></i>", textStyle02_w);
			
			GUI.Label(new Rect(152,396, 500,100), "<i><size=29>"+playerName+"!</size></i>");
			GUI.Label(new Rect(148,396, 500,100), "<i><size=29>"+playerName+"!</size></i>");
			GUI.Label(new Rect(150,394, 500,100), "<i><size=29>"+playerName+"!</size></i>");
			GUI.Label(new Rect(150,398, 500,100), "<i><size=29>"+playerName+"!</size></i>");
			// textStyle02_w is shared, so its colour is switched for one label and restored to
			// white straight after.
			textStyle02_w.normal.textColor = Color.cyan;
			GUI.Label(new Rect(150,390, 500,100), "<i><size=29>"+playerName+"!</size></i>", textStyle02_w);
			textStyle02_w.normal.textColor = Color.white;		
				
			}else{
				GUI.Label(new Rect(252,420, 300,100), "<i><size=29>No connection available! Online scores disabled!</size></i>", textStyle02_b);
				GUI.Label(new Rect(248,420, 300,100), "<i><size=29>No connection available! Online scores disabled!</size></i>", textStyle02_b);
				GUI.Label(new Rect(250,422, 300,100), "<i><size=29>No connection available! Online scores disabled!</size></i>", textStyle02_b);
				GUI.Label(new Rect(250,417, 300,100), "<i><size=29>No connection available! Online scores disabled!</size></i>", textStyle02_b);
				// Yellow for the warning text, restored to white below.
				textStyle02_w.normal.textColor = new Color(1,1,0);
				GUI.Label(new Rect(250,420, 300,100), "<i><size=29>No connection available! Online scores disabled!</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
			}
			//END SHOW ONLINE WELCOME LABEL
		}
		//END MAIN MENU GUI
		
		//ABOUT SECTION
		if(aboutSectionEnabled){
			GUI.Box (new Rect (8,180,530,600), "ABOUT");
			GUI.Label(new Rect(25,230, 500,100), "<i><size=30>FLAPPY BOT - v4.0.2a</size></i>");
			GUI.Label(new Rect(25,260, 500,100), "<i><size=35>Inspired by Flappy Bird</size></i>", textStyle);
			GUI.Label(new Rect(25,300, 500,100), "Programming/Art/SFX by:", textStyle);
			GUI.Label(new Rect(25,330, 500,100), "Alex R. Sample", textStyle);
			GUI.Label(new Rect(25,370, 500,100), "Programming/Banners by:", textStyle);
			GUI.Label(new Rect(25,400, 500,100), "Sam K. Sample", textStyle);
			GUI.Label(new Rect(25,440, 500,100), "Made in Unity 4", textStyle);
			GUI.Label(new Rect(120,500, 300,100), "<i>DRALETIX INTERACTIVE</i>");
			if (GUI.Button (new Rect (170,630, 200,50), "BACK")) {
				StartCoroutine(MainMenu ());
				StartCoroutine(GUIFade (1,0,0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
		}
		//END ABOUT SECTION
		
		//ONLINE SCORES SECTION
		if(onlineSectionEnabled){
			// The box starts at x = -15 and is 576 wide, so it overhangs both sides of the
			// 546-unit design width.
			GUI.Box (new Rect (15-30, 70, 576, 760), "ONLINE SCORES");
			
			GUI.DrawTexture( new Rect(50, 155, 400+40, 60), transpBgBlack01);
			
			GUI.DrawTexture( new Rect(50, 230, 50, 300), transpBgBlack01);
			GUI.DrawTexture( new Rect(130, 230, 200, 300), transpBgBlack01);
			GUI.DrawTexture( new Rect(360, 230, 130, 300), transpBgBlack01);
			
			GUI.Label(new Rect(-66,130, 500,100), "<i><size=35>TOP 5 PLAYERS</size></i>");
			GUI.Label(new Rect(-70,130, 500,100), "<i><size=35>TOP 5 PLAYERS</size></i>");
			GUI.Label(new Rect(-68,133, 500,100), "<i><size=35>TOP 5 PLAYERS</size></i>");
			GUI.Label(new Rect(-68,128, 500,100), "<i><size=35>TOP 5 PLAYERS</size></i>");
			GUI.Label(new Rect(-68,121, 500,100), "<i><size=35>TOP 5 PLAYERS</size></i>", textStyle02_w);
			if (GUI.Button (new Rect (170,700, 200,50), "BACK")) {
				StartCoroutine(MainMenu ());
				StartCoroutine(GUIFade (1,0,0.3f));
				Instantiate(clickSFX, transform.position, transform.rotation);
			}
		}
		//END ONLINE SCORES SECTION
		
		//LEVEL SELECTION SECTION
		if(levelSelectionEnabled){
		// With the 546x960 design size, this box sits at (53, 300) and the BACK button below at
		// (173, 650).
		GUI.Box (new Rect (originalWidth / 2 - 220 , originalHeight / 2 - (20+160), 450, 500), "SELECT GAME MODE");
		// These Rects are in design units, like the rest of the menu.
		if (GUI.Button (new Rect (originalWidth / 2 - 100, originalHeight / 2 + (20+150),200,50), "BACK")) {
			StartCoroutine(MainMenu ());
			StartCoroutine(GUIFade (1,0,0.3f));
			Instantiate(clickSFX, transform.position, transform.rotation);
		}
		
		if (GUI.Button (new Rect (originalWidth / 2 - 180, originalHeight / 2 - 60, 150,50), "CLASSIC")) {
			StartCoroutine(StartGame_classic());
			StartCoroutine(GUIFade (1,0,0.3f));
			Instantiate(clickSFX, transform.position, transform.rotation);
		}
		// The screenshots are placed with GUI.Label, so they fade with guiAlpha like the buttons.
		GUI.Label(new Rect(originalWidth / 2 - 170, originalHeight / 2 -  0,128,128), classicScreenShot);
		
		if (GUI.Button (new Rect (originalWidth / 2 + 40, originalHeight / 2 - 60, 150,50), "BOMBING")) {
			StartCoroutine(StartGame_bombing());
			StartCoroutine(GUIFade (1,0,0.3f));
			Instantiate(clickSFX, transform.position, transform.rotation);
		}
		GUI.Label(new Rect(originalWidth / 2 + 50, originalHeight / 2 -  0,128,128), bombingScreenShot);
		}
		//END LEVEL SELECTION SECTION
	}
	
//.................	
	public IEnumerator StartGame_classic () {
		yield return new WaitForSeconds(0.3f);
		// Unlike the other exits, this leaves the button slide flags untouched. It only waits,
		// starts the screen fade and loads the scene 0.3 s later.
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainGame_classic");
	}
	
	public IEnumerator StartGame_bombing () {
		fadeInButtons = false;
		fadeOutButtons = true;
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainGame_bombing");
	}
	
	public IEnumerator Exit () {
		fadeInButtons = false;
		fadeOutButtons = true;
		fadeInTimer = 0;
		fadeOutTimer = 0;
		
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		yield return new WaitForSeconds(0.3f);
		// Application.Quit has no effect in the editor, so the menu there stays faded out.
		Application.Quit();
	}
	
	public IEnumerator MainMenu () {
		fadeInButtons = true;
		fadeOutButtons = false;
		fadeInTimer = 0;
		fadeOutTimer = 0;
		// The BACK handlers also start a fade-out, so two fades may drive guiAlpha together.
		// Panels swap only after 0.3 s, once the GUI is transparent.
		StartCoroutine(GUIFade (1,0,0.3f));
		yield return new WaitForSeconds(0.3f);
		aboutSectionEnabled = false;
		levelSelectionEnabled = false;
		onlineSectionEnabled = false;
		mainMenuEnabled = true;
		yield return StartCoroutine(GUIFade (0,1,0.3f));
	}
	
	public IEnumerator About () {
		fadeInButtons = false;
		fadeOutButtons = true;
		fadeInTimer = 0;
		fadeOutTimer = 0;
		// The first wait lets the buttons slide out before the GUI fades.
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(GUIFade (1,0,0.3f));
		yield return new WaitForSeconds(0.3f);
		// Panels swap only after the GUI has faded out, so the change is never visible at full
		// alpha.
		mainMenuEnabled = false;
		aboutSectionEnabled = true;
		yield return StartCoroutine(GUIFade (0,1,0.3f));
	}
	
	public IEnumerator OnlineScores () {
		fadeInButtons = false;
		fadeOutButtons = true;
		fadeInTimer = 0;
		fadeOutTimer = 0;
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(GUIFade (1,0,0.3f));
		yield return new WaitForSeconds(0.3f);
		mainMenuEnabled = false;
		onlineSectionEnabled = true;
		yield return StartCoroutine(GUIFade (0,1,0.3f));
	}
	
	public IEnumerator LevelSelection () {
		// The START handler already set fadeOutButtons; the slide-in stops here.
		fadeInButtons = false;
		StartCoroutine(GUIFade (1,0,0.3f));
		yield return new WaitForSeconds(0.3f);
		mainMenuEnabled = false;
		levelSelectionEnabled = true;
		yield return StartCoroutine(GUIFade (0,1,0.3f));
	}
	
	//FADER:
	public IEnumerator GUIFade(float start,float end, float length) {
		// i advances by deltaTime / length. A length of 0.3 at 60 fps reaches 1 in about 18
		// frames.
		for(float i = 0.0f;i<=1;i+=Time.deltaTime*(1/length)){
			guiAlpha = Mathf.Lerp(start,end,i);
			yield return null;
		}
		// Snaps to end, because the loop can exit with i just past 1 before the last lerp.
		guiAlpha = end;
	}
	//END FADER
}
