/*
 * Runs the end-of-round screen. Each frame, Update copies the score and game-over state from
 * scoringVars, counts play time, and advances timers that stage the sequence: after 1.5 s the text
 * rows slide in, after 3 s the score counts up with beeps, and 1 s after the count finishes the
 * new-score banner and the buttons unlock. OnGUI reads those shared fields and draws one of two
 * layouts under a matrix scaled from the reference layout: a plain box for classic mode, or the
 * bombing screen with outlined labels and upload and leaderboard panels fed by
 * onlineScoresCommunicator. Coroutines carry the transitions: they ramp separate alpha fields,
 * flip panel flags, and fade out through fadeInOut before a scene load or quit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] 
public class guiGameOver : MonoBehaviour {
	
	//GUI vars
	public GUISkin guiSkin;
	public Texture btnTexture;
	/// <summary>
	/// Draws the six bombing score rows; OnGUI rewrites its normal.textColor for each pass, so its
	/// inspector colour only matters for the first black outline pass.
	/// </summary>
	public GUIStyle textStyle;
	/// <summary>
	/// White fill style used over textStyle02_b outlines; OnGUI changes its colour, alignment and
	/// wordWrap in place, and those changes persist on the shared style between frames.
	/// </summary>
	public GUIStyle textStyle02_w;
	public GUIStyle textStyle02_w02;
	/// <summary>
	/// Black outline style drawn four times at ±2 offsets beneath each textStyle02_w label.
	/// </summary>
	public GUIStyle textStyle02_b;

	public GUIStyle textStyle03_b;
	/// <summary>
	/// Leaderboard row style; it turns cyan for the row whose name matches playerName and is set
	/// back to white after each row.
	/// </summary>
	public GUIStyle textStyle03_w;
	
	/// <summary>
	/// Assigned in Start by looking up the object named "scoreMain"; it supplies score, gameOver
	/// and gameStarted every frame.
	/// </summary>
	public scoringVars scoringScript;
	public AudioClip beepSfx;
	
	//scoring vars
	public int playerScore;
	/// <summary>
	/// Re-read from PlayerPrefs every frame under a key chosen by gameMode; it is compared with
	/// playerScore to decide whether to show the new-highscore banner.
	/// </summary>
	public int highScore;
	/// <summary>
	/// Only refreshed from PlayerPrefs in bombing mode; in classic mode it keeps its serialized
	/// value.
	/// </summary>
	public int onlineHighScore;
	/// <summary>
	/// Displayed score that counts up by 6 per frame toward playerScore and is then clamped, e.g.
	/// playerScore 100 gives 0, 6, …, 96, then 102 clamped to 100 on the 17th frame.
	/// </summary>
	public int playerScoreLerp;

	/// <summary>
	/// Stagger clock for the text rows: each time it passes 0.1 s it resets and currentTextIndex
	/// advances by one.
	/// </summary>
	private float timer;
	/// <summary>
	/// Seconds since game over. It gates the GUI at 1.5 s and the score count-up at 3 s, and
	/// nothing in this class resets it.
	/// </summary>
	private float gameOverTimer;

	/// <summary>
	/// Play time; it accumulates only after the game has started and before it ends, and is pushed
	/// to onlineCommunicator every frame.
	/// </summary>
	private float gameTime;
	
	//ref to the fade out script so that when the game is exited, restarted or whatnot, it fades out music and whatnot	
	public fadeInOut fadeObj;
		
	/// <summary>
	/// Main GUI alpha, ramped by GUIFade and reapplied to GUI.color before most bombing elements
	/// and the buttons.
	/// </summary>
	public float guiAlpha;
	/// <summary>
	/// Alpha for the leaderboard panel and new-score banner, ramped by GUIFade02.
	/// </summary>
	public float guiAlpha02;
	/// <summary>
	/// Ramped only by GUIFade03.
	/// </summary>
	public float guiAlpha03;
	/// <summary>
	/// Alpha for the upload prompt, ramped by GUIFade04.
	/// </summary>
	public float guiAlpha04;
	
	/// <summary>
	/// Alpha of the full-screen flashTexture drawn last in every OnGUI; Start ramps it from 1 to 0
	/// over 1 s.
	/// </summary>
	public float guiFlashAlpha;
	
	/// <summary>
	/// Mirrors scoringScript.gameOver, refreshed at the top of each Update.
	/// </summary>
	public bool gameOver;
	public bool fadeOnce;
	
	private float lerpScoreTimer;
	/// <summary>
	/// Throttles the count-up beep to at most one per 0.06 s.
	/// </summary>
	private float lerpScoreTimer02;
	/// <summary>
	/// Seconds since the count-up reached playerScore during game over. Above 1, it starts the
	/// flash, the highscore decisions and the score submission, and it unlocks the bombing buttons.
	/// </summary>
	private float finishedLerpTimer;
	
	/// <summary>
	/// Instantiated at this object's transform on each button press to play the click.
	/// </summary>
	public Transform clickSFX;
	
	/// <summary>
	/// Chooses PlayerPrefs keys, the scene to reload and the layout; it is compared only with
	/// "classic" and "bombing", so any other value draws neither layout.
	/// </summary>
	public string gameMode;
	
	/// <summary>
	/// Only looked up in bombing mode, whose OnGUI shows its text as the time value.
	/// </summary>
	public GUIText guiTimer;
	
	/// <summary>
	/// Translucent texture that is drawn several times over the same area to darken it further.
	/// </summary>
	public Texture2D transpBgBlack01;
	
	private float animMessageTimer;
	
	public Texture2D flashTexture;
	
	/// <summary>
	/// Reference layout size. OnGUI divides the screen size by these values, so every Rect below is
	/// in these units rather than pixels.
	/// </summary>
	public float originalWidth = 546;
	public float originalHeight = 960;
	/// <summary>
	/// Per-axis GUI scale recomputed each OnGUI; z stays 1.
	/// </summary>
	private Vector3 scale;
		
	//leaderboards
	public textClass[] textProps;
	/// <summary>
	/// Banner rows for the new-score animation. Each has a current textPos, three waypoints
	/// textPos02 to textPos04, and negativeEnd, which selects the direction of travel.
	/// </summary>
	public textClass02[] textProps02;
	
	/// <summary>
	/// Rank string copied from onlineCommunicator every frame and shown after "#".
	/// </summary>
	private string playerGlobalPos;
	
	/// <summary>
	/// Read every frame from PlayerPrefs "currentPlayerName", using the current value as the
	/// default, so a missing key leaves the previous name in place (null at first).
	/// </summary>
	private string playerName;
	private string playerGlobalAmount;
	
	/// <summary>
	/// Not looked up in Start, so it must be assigned in the inspector; Update writes to it and
	/// reads from it every frame.
	/// </summary>
	public onlineScoresCommunicator onlineCommunicator;
	
	/// <summary>
	/// Receives AddScore calls once the post-count hold has passed.
	/// </summary>
	public HighScore_bombing highScoreScript;
	
	/// <summary>
	/// Set after the banner has run for 3 s when an upload is possible; it shows the YES/NO upload
	/// prompt inside the banner.
	/// </summary>
	private bool showUploadScoreMessage;
	
	/// <summary>
	/// OnGUI compares this text exactly to choose the second banner line, so both places must use
	/// the same strings.
	/// </summary>
	private string newScoreMessage;
	
	/// <summary>
	/// Size of the Rect that steps the leaderboard rows; only its y component is advanced.
	/// </summary>
	public float labelX;
	public float labelY;

	/// <summary>
	/// Restarted at 0 whenever the updating overlay is opened; after 20 s of overlay it switches to
	/// the failure message.
	/// </summary>
	private float updateTimer;
	
	/// <summary>
	/// True while the leaderboard panel is open; Leaderboard sets it and GameOverGUI clears it
	/// after its fade.
	/// </summary>
	private bool leaderBoardEnabled;
	
	/// <summary>
	/// While true, OnGUI draws the banner, Update animates textProps02, and after 3 s Update picks
	/// between the upload prompt and closing.
	/// </summary>
	private bool showNewScoreAnim;
	
	/// <summary>
	/// Set by any bombing button so the text rows fade to alpha 0 at rate 7 instead of easing up to
	/// 1.
	/// </summary>
	private bool restarting;
	
	/// <summary>
	/// Starts below zero so no row appears until the first 0.1 s step makes the index 0.
	/// </summary>
	private int currentTextIndex = -1;
	
	/// <summary>
	/// Latch so the GUI fade-in runs only once per scene.
	/// </summary>
	private bool fadeInOnce;
	
	/// <summary>
	/// Latch so the end-of-count flash and game-time log run once.
	/// </summary>
	private bool flashOnce;
	
	private bool enableButtons;
	
	/// <summary>
	/// True while the "Updating leaderboard" overlay covers the rows.
	/// </summary>
	private bool showUpdatingMessage;
	
	/// <summary>
	/// Ensures the 3 s banner decision runs only once; it is never reset.
	/// </summary>
	private bool doOnce;
	
	/// <summary>
	/// Latches so that each banner case starts the banner only once, even though its check repeats
	/// every frame after the hold.
	/// </summary>
	private bool showedOnce01;
	private bool showedOnce02;
	private bool showedOnce03;
	private bool showedOnce04;
	private bool showedOnce05;
	private bool showedOnce06;
	
	/// <summary>
	/// Once true, the UPLOAD SCORE button disappears and LEADERBOARDS moves into its slot.
	/// </summary>
	private bool scoreAlreadyUploaded;
	
	/// <summary>
	/// Starts a 1 s fade of the flash overlay from opaque and finds the scene objects by name. If
	/// any named object is missing, the GetComponent call throws.
	/// </summary>
	void Start() {
		StartCoroutine(Flash(1,0,1));
		
		//fade object and ref
		fadeObj = GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut)) as fadeInOut;
		
		//scorescipt
		scoringScript = GameObject.Find("scoreMain").GetComponent(typeof(scoringVars)) as scoringVars;
		
		// Only bombing mode reads guiTimer, so classic scenes do not need a GUI_TIMER object.
		if(gameMode == "bombing")
			guiTimer = GameObject.Find("GUI_TIMER").GetComponent(typeof(GUIText)) as GUIText;
	}
	
	/// <summary>
	/// Order matters here: the threshold and count-up steps near the top compare against
	/// playerScore, which is only refreshed further down, so they use the previous frame's score.
	/// </summary>
	void Update() {
		
		// Play time counts only between the game starting and ending.
		if(!gameOver && scoringScript.gameStarted)
			gameTime += Time.deltaTime;
		
			
		//online scores
		onlineCommunicator.gameTime = gameTime;
		
		//scoring/gameOver vars
		playerGlobalPos = onlineCommunicator.playerGlobalPos;
		playerGlobalAmount = onlineCommunicator.playerGlobalAmount;
		
		//get current player name
		playerName = PlayerPrefs.GetString("currentPlayerName", playerName);
		
		//check whether it's game over or not
		gameOver = scoringScript.gameOver;
		
		//if the game is over, let the timer stick around for a while before you can restart
		if(gameOver) {
			// This timer stays at 0 until game over, so the 1.5 s text gate below cannot open
			// during play.
			gameOverTimer += Time.deltaTime;
			// Holds for the first 3 s of game over before the score begins counting up.
			if(gameOverTimer <= 3) {
				
			} else {
				
				//lerp the score to make it more dramatic
				lerpScoreTimer += Time.deltaTime;
				lerpScoreTimer02 += Time.deltaTime;
				
				
				
				//make a beep sound
				if(lerpScoreTimer02 > 0.06f) {
					lerpScoreTimer02 = 0;
					if(playerScoreLerp != playerScore)
						audio.PlayOneShot(beepSfx, 0.4f);
				}
				// The step is 6 per frame, not per second, so the count-up speed depends on frame
				// rate.
				if(playerScoreLerp != playerScore)
					playerScoreLerp += 6;
				// Clamps the overshoot from the fixed step so the displayed value lands exactly on
				// playerScore.
				if(playerScoreLerp > playerScore)
					playerScoreLerp = playerScore;
				
			}
				
			
			
		}
		
		// The text rows start sliding in 1.5 s after game over, before the count-up begins at 3 s.
		if(gameOverTimer <= 1.5f) {
			//then don't do anything, let the timer stay up while the game is 'game overing'
		} else {
		//else, show the textprops
			
			
		
			//fade in the text
			timer += Time.deltaTime;
			
			// Each time more than 0.1 s has built up, one more row is released; at 60 fps that is
			// about every seventh frame.
			if(timer <= 0.1f) {
				
			} else {
				// The index keeps growing past the array length; the loop only tests
				// currentTextIndex >= i, so the overflow has no effect.
				currentTextIndex += 1;
				timer = 0;
			}
			
			for(int i = 0; i < textProps.Length; i++) {
				if(currentTextIndex >= i) {
					// Eases toward x = 20 by deltaTime×3 of the remaining gap, e.g. at 60 fps a
					// row at 300 moves 5% of the 280 gap to 286. It approaches 20 without ever
					// landing on it exactly.
					textProps[i].textPos = Mathf.Lerp(textProps[i].textPos, 20, Time.deltaTime * 3);
					// A restart or exit click reverses the fade at a faster rate of 7.
					if(restarting == false) 
						textProps[i].textAlpha = Mathf.Lerp(textProps[i].textAlpha, 1f, Time.deltaTime * 2);
					else
						textProps[i].textAlpha = Mathf.Lerp(textProps[i].textAlpha, 0f, Time.deltaTime * 7);
				}
			}
		}
		
		// The banner movement runs every frame while showNewScoreAnim is set, including while the
		// upload prompt is shown.
		if(showNewScoreAnim) {
			
			animMessageTimer += Time.deltaTime;
		
			for(int i = 0; i < textProps02.Length; i++) {
				// Always eases toward the first waypoint; the stage checks below add further lerps
				// in the same frame.
				textProps02[i].textPos = Mathf.Lerp( textProps02[i].textPos,textProps02[i].textPos02, Time.deltaTime * 2);
				
				// For rising paths, each later stage lerps toward the next waypoint only while
				// textPos is within 1 unit of the previous waypoint and still short of the next
				// one.
				if(textProps02[i].negativeEnd == false) {
					
					if(textProps02[i].textPos >= textProps02[i].textPos02-1 && textProps02[i].textPos < textProps02[i].textPos03)
						textProps02[i].textPos = Mathf.Lerp( textProps02[i].textPos,textProps02[i].textPos03, Time.deltaTime);	
								
					if(textProps02[i].textPos >= textProps02[i].textPos03-1 && textProps02[i].textPos < textProps02[i].textPos04)
						textProps02[i].textPos = Mathf.Lerp( textProps02[i].textPos,textProps02[i].textPos04, Time.deltaTime * 2);	
						
				} else {
					// The same staging for falling paths, with the tolerance and comparisons
					// mirrored.
					if(textProps02[i].textPos <= textProps02[i].textPos02+1 && textProps02[i].textPos > textProps02[i].textPos03)
						textProps02[i].textPos = Mathf.Lerp( textProps02[i].textPos,textProps02[i].textPos03, Time.deltaTime);	
								
					if(textProps02[i].textPos <= textProps02[i].textPos03+1 && textProps02[i].textPos > textProps02[i].textPos04)
						textProps02[i].textPos = Mathf.Lerp( textProps02[i].textPos,textProps02[i].textPos04, Time.deltaTime * 2);	
				}
			}
			// Three seconds into the banner, this decides once whether to offer an upload or close
			// the banner.
			if(animMessageTimer >= 3 && doOnce == false) {
				doOnce = true;
				
				// Equal scores count here, so matching the stored online best still offers the
				// upload.
				if(onlineCommunicator.hasConnectivity == true && playerScore >= onlineHighScore) {
					showUploadScoreMessage = true;
					StartCoroutine(GUIFade04(0, 1, 0.3f));
				}
				// This condition is the exact complement of the one above, so exactly one branch
				// runs.
				if(onlineCommunicator.hasConnectivity == false || playerScore < onlineHighScore)
					StartCoroutine(GameOverGUI());
			}
		}

		// The score is refreshed here, after the count-up and row logic above have already used
		// the previous value.
		playerScore = scoringScript.score;
		
		// Local best keys differ by mode, so the classic and bombing highscores are kept apart.
		if(gameMode == "classic") {
			//highscore
			highScore = PlayerPrefs.GetInt ("0HScore");
		}
		if(gameMode == "bombing") {
			highScore = PlayerPrefs.GetInt ("0HScore_bombing");
		}
		
		// The stored online best is only read in bombing mode.
		if(gameMode == "bombing")
			onlineHighScore = PlayerPrefs.GetInt("0HScore_bombing_online");
		
		// The hold timer only runs once the displayed count has caught up with the real score
		// after game over.
		if(playerScoreLerp == playerScore && gameOver == true) {  
			finishedLerpTimer += Time.deltaTime;
			if(finishedLerpTimer > 1) {
				
				// The first frame past the hold logs the game time and flashes the overlay from 1
				// to 0 over 0.5 s.
				if(flashOnce == false) {
					
					Debug.Log("Game Time: " + gameTime);
					
					flashOnce = true;
					StartCoroutine(Flash(1,0f,0.5f));
				}
				
				//if it's a highScore, show that
				if(playerScore > highScore) {
					// A strictly greater score than the stored local best starts the banner once
					// and keeps the message at "NEW HIGHSCORE!".
					if(showedOnce01 == false) {
						showNewScoreAnim = true;
						showedOnce01 = true;
					}
					newScoreMessage = "NEW HIGHSCORE!";
				} else {
					// With no connection and no new local best, there is nothing to show, so the
					// buttons are simply unlocked.
					if(onlineCommunicator.hasConnectivity == false)
						enableButtons = true;
					
					if(onlineCommunicator.hasConnectivity == true) {
						//if it's lower than the online score, disable animation
						

						if(playerScore <= onlineHighScore) {
							// Tying the online best does not count as new, so the banner is forced
							// off.
							showNewScoreAnim = false;
							enableButtons = true;
						}
						// A score above the online best switches the message and starts the banner
						// once.
						if(playerScore > onlineHighScore) {
							newScoreMessage = "NEW ONLINE SCORE!";
							if(showedOnce02 == false) {
								showNewScoreAnim = true;
								showedOnce02 = true;
							}
						}
						if(playerScore > highScore && playerScore < onlineHighScore) {
							if(showedOnce03 == false) {
								showNewScoreAnim = true;
								enableButtons = false;
								showedOnce03 = true;
							}
							newScoreMessage = "NEW HIGHSCORE!";
						}
					}
				}
				// This runs on every frame once the hold has passed, not only once, passing the
				// current name and score.
				highScoreScript.AddScore(playerName, playerScore);	
			}
		}
	}
	
	/// <summary>
	/// All drawing happens inside a scaled matrix that is restored at the end, so every Rect here
	/// is in reference-layout units.
	/// </summary>
	void OnGUI() {
		
				
		//Make it so that GUI looks pretty across all resolutions
		GUI.depth = 0;
	
		// For example, a 1092×1920 screen with the default 546×960 layout gives a scale of (2, 2).
		scale.x = Screen.width / originalWidth; //calculate hor scale
		scale.y = Screen.height / originalHeight; //calculate vert scale
	    scale.z = 1;
	
	    var svMat = GUI.matrix; //save current matrix
	
	    // substitute matrix - only scale is altered from standard
	    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			
		//GUI
		Color colour = GUI.color;
		
		//set alpha
		colour.a = guiAlpha;
		
		// The alpha in GUI.color multiplies every later draw until it is reassigned.
		GUI.color = colour;
		GUI.skin = guiSkin;
		
		//set colours to black
		guiSkin.button.normal.textColor = Color.black;
		// These write into the shared GUISkin asset, so the black text colours persist on the skin
		// itself.
		guiSkin.box.normal.textColor = Color.black;
		guiSkin.label.normal.textColor = Color.black;
		
		
		// Nothing but the flash overlay is drawn until 1.5 s after game over.
		if(gameOver && gameOverTimer > 1.5f) {
			// Starts the main 0→1 GUI fade on the first frame this branch runs.
			FadeInOnce();
			
			//disable all buttons when the leaderboards are showing up
			if(leaderBoardEnabled == false)
				GUI.enabled = true;
			else
				GUI.enabled = false;
			// This assignment replaces the leaderboard-based choice just above, so only
			// showNewScoreAnim decides GUI.enabled from here.
			if(showNewScoreAnim == true)
				GUI.enabled = false;
			else
				GUI.enabled = true;
			
			//classic
			if(gameMode == "classic") {
				
				// Centred on the reference width: with the defaults the box starts at x = 273 −
				// 180 = 93.
				GUI.Box(new Rect(originalWidth/2 - 180, originalHeight/2 - 150, 350, 500), "GAME OVER");
				
				//show scores
				GUI.Label(new Rect(originalWidth/2 - 100, originalHeight/2 - 75, 200, 50), "YOUR SCORE:");
				GUI.Label(new Rect(originalWidth/2 - 100, originalHeight/2 - 45, 200, 50), playerScore.ToString());
				
				GUI.Label(new Rect(originalWidth/2 - 100, originalHeight/2 - 15, 200, 50), "HIGH SCORE:");
				GUI.Label(new Rect(originalWidth/2 - 100, originalHeight/2 + 15, 200, 50), highScore.ToString());
					
					
				//retry button
				if(GUI.Button(new Rect(originalWidth/2 - 100, originalHeight/2 + 100 ,200,50), "RETRY")) {
					// The GUI fade and the scene fade start together; the scene itself loads 0.3 s
					// later inside Restart.
					StartCoroutine(Restart());
					StartCoroutine(GUIFade(1, 0, 0.3f));
				
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
					//exit button
				if(GUI.Button(new Rect(originalWidth/2 - 100, originalHeight/2 + 160 ,200,50), "EXIT")) {
					StartCoroutine(Exit());
					StartCoroutine(GUIFade(1, 0, 0.3f));
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
					//Main menu
				if(GUI.Button(new Rect(originalWidth/2 - 100, originalHeight/2 + 220 ,200,50), "MAIN MENU")) {
					StartCoroutine(MainMenu());
					StartCoroutine(GUIFade(1, 0, 0.3f));
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
				
				
			}
			
			//bombing
			if(gameMode == "bombing") {
				
				//disable all buttons when the leaderboards are showing up
				if(leaderBoardEnabled == true)
					GUI.enabled = false;
				else
					GUI.enabled = true;
				// Again overrides the preceding choice: buttons are disabled only while the banner
				// shows and the leaderboard is closed.
				if(showNewScoreAnim == true && leaderBoardEnabled == false)
					GUI.enabled = false;
				else
					GUI.enabled = true;
				
				//shade for the closer> newscore boxes
				GUI.DrawTexture(new Rect(0,0,1500,1500), transpBgBlack01);
				
				// A second pass of the same translucent texture deepens the shade.
				GUI.DrawTexture(new Rect(0,0,1500,1500), transpBgBlack01);
				
				//general extborder
				GUI.Box(new Rect(-2, 190, 550, 600), "GAME OVER");
				
				//show scores
				Color someNewAlpha = GUI.color;
				// textProps entries 0 to 5 drive the six rows, so bombing mode needs at least six.
				// Each row sets GUI.color and the style alpha to its own fade, draws four black
				// copies offset by 2 for an outline, then the coloured fill on top.
				someNewAlpha.a = textProps[0].textAlpha;
				GUI.color = someNewAlpha;
				Color styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[0].textAlpha;
				textStyle.normal.textColor = styleColour;
				GUI.Label(new Rect(textProps[0].textPos - 2, 290, 300, 50), "<size=35>YOUR SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[0].textPos + 2, 290, 300, 50), "<size=35>YOUR SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[0].textPos, 292, 300, 50), "<size=35>YOUR SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[0].textPos, 288, 300, 50), "<size=35>YOUR SCORE:</size>", textStyle);
				// The fill colour is assigned without a row alpha, so only GUI.color's alpha fades
				// the fill.
				textStyle.normal.textColor = Color.white;
				GUI.Label(new Rect(textProps[0].textPos, 290, 300, 50), "<size=35>YOUR SCORE:</size>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				//score
				someNewAlpha = GUI.color;
				// Overwritten at once by the row alpha below; the main guiAlpha is only reapplied
				// later for the buttons.
				someNewAlpha.a = guiAlpha;
				GUI.color = someNewAlpha;
					
				someNewAlpha = GUI.color;
				someNewAlpha.a = textProps[1].textAlpha;
				GUI.color = someNewAlpha;
				styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[1].textAlpha;
				textStyle.normal.textColor = styleColour;
				// Shows the counting value, not the final score, so the row ticks up with the
				// beeps.
				GUI.Label(new Rect(textProps[1].textPos - 2, 320, 200, 50), "<i><size=35>" + playerScoreLerp.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[1].textPos + 2, 320, 200, 50), "<i><size=35>" + playerScoreLerp.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[1].textPos, 322, 200, 50), "<i><size=35>" + playerScoreLerp.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[1].textPos, 318, 200, 50), "<i><size=35>" + playerScoreLerp.ToString() + "</size></i>", textStyle);
				textStyle.normal.textColor = new Color(1,1,0);
				GUI.Label(new Rect(textProps[1].textPos, 320, 200, 50), "<i><size=35>" + playerScoreLerp.ToString() + "</size></i>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				//highscore
				someNewAlpha = GUI.color;
				someNewAlpha.a = guiAlpha;
				GUI.color = someNewAlpha;
					
				someNewAlpha = GUI.color;
				someNewAlpha.a = textProps[2].textAlpha;
				GUI.color = someNewAlpha;
				styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[2].textAlpha;
				textStyle.normal.textColor = styleColour;
				GUI.Label(new Rect(textProps[2].textPos - 2, 360, 300, 50), "<size=35>HIGH SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[2].textPos + 2, 360, 300, 50), "<size=35>HIGH SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[2].textPos, 362, 300, 50), "<size=35>HIGH SCORE:</size>", textStyle);
				GUI.Label(new Rect(textProps[2].textPos, 358, 300, 50), "<size=35>HIGH SCORE:</size>", textStyle);
				textStyle.normal.textColor = Color.white;
				GUI.Label(new Rect(textProps[2].textPos, 360, 300, 50), "<size=35>HIGH SCORE:</size>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				//highscore value
				someNewAlpha = GUI.color;
				someNewAlpha.a = guiAlpha;
				GUI.color = someNewAlpha;
					
				someNewAlpha = GUI.color;
				someNewAlpha.a = textProps[3].textAlpha;
				GUI.color = someNewAlpha;
				styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[3].textAlpha;
				textStyle.normal.textColor = styleColour;
				GUI.Label(new Rect(textProps[3].textPos - 2, 390, 200, 50), "<i><size=35>" + highScore.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[3].textPos + 2, 390, 200, 50), "<i><size=35>" + highScore.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[3].textPos, 392, 200, 50), "<i><size=35>" + highScore.ToString() + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[3].textPos, 388, 200, 50), "<i><size=35>" + highScore.ToString() + "</size></i>", textStyle);
				textStyle.normal.textColor = Color.cyan;
				GUI.Label(new Rect(textProps[3].textPos, 390, 200, 50), "<i><size=35>" + highScore.ToString() + "</size></i>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				// Game time
				someNewAlpha = GUI.color;
				someNewAlpha.a = guiAlpha;
				GUI.color = someNewAlpha;
					
				someNewAlpha = GUI.color;
				someNewAlpha.a = textProps[4].textAlpha;
				GUI.color = someNewAlpha;
				styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[4].textAlpha;
				textStyle.normal.textColor = styleColour;
				GUI.Label(new Rect(textProps[4].textPos - 2, 430, 300, 50), "<size=35>YOUR TIME:</size>", textStyle);
				GUI.Label(new Rect(textProps[4].textPos + 2, 430, 300, 50), "<size=35>YOUR TIME:</size>", textStyle);
				GUI.Label(new Rect(textProps[4].textPos, 432, 300, 50), "<size=35>YOUR TIME:</size>", textStyle);
				GUI.Label(new Rect(textProps[4].textPos, 428, 300, 50), "<size=35>YOUR TIME:</size>", textStyle);
				textStyle.normal.textColor = Color.white;
				GUI.Label(new Rect(textProps[4].textPos, 430, 300, 50), "<size=35>YOUR TIME:</size>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				//game time value
				someNewAlpha = GUI.color;
				someNewAlpha.a = guiAlpha;
				GUI.color = someNewAlpha;
					
				someNewAlpha = GUI.color;
				someNewAlpha.a = textProps[5].textAlpha;
				GUI.color = someNewAlpha;
				styleColour = textStyle.normal.textColor;
				styleColour.a = textProps[5].textAlpha;
				textStyle.normal.textColor = styleColour;
				// Copies whatever the bombing timer text reads at this frame.
				GUI.Label(new Rect(textProps[5].textPos - 2, 460, 200, 50), "<i><size=35>" + guiTimer.text + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[5].textPos + 2, 460, 200, 50), "<i><size=35>" + guiTimer.text + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[5].textPos, 462, 200, 50), "<i><size=35>" + guiTimer.text + "</size></i>", textStyle);
				GUI.Label(new Rect(textProps[5].textPos, 458, 200, 50), "<i><size=35>" + guiTimer.text + "</size></i>", textStyle);
				textStyle.normal.textColor = Color.green;
				GUI.Label(new Rect(textProps[5].textPos, 460, 200, 50), "<i><size=35>" + guiTimer.text + "</size></i>", textStyle);
				textStyle.normal.textColor = Color.black;
				
				
				//retry button
				Color newColour = textStyle.normal.textColor;
				// Restores full style alpha, because the last row left the style at that row's
				// fade value.
				newColour.a = 1;
				textStyle.normal.textColor = newColour;
				
				
				Color guiColor = GUI.color;
				guiColor.a = guiAlpha;
				GUI.color = guiColor;
				
				//off until we reached a certain point
				if(finishedLerpTimer > 1 && showNewScoreAnim == false)
					GUI.enabled = true;
				else
					GUI.enabled = false;
				
				if(GUI.Button(new Rect(300, 310 ,200,50), "RETRY")) {
					restarting = true;
					StartCoroutine(Restart());
					StartCoroutine(GUIFade(1, 0, 0.3f));
					// Ramps the flash overlay up to full over 0.3 s to cover the screen before the
					// scene changes.
					StartCoroutine(Flash(0, 1, 0.3f));
				
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
				
					//exit button
				if(GUI.Button(new Rect(300, 400 ,200,50), "EXIT")) {
					restarting = true;
					StartCoroutine(Exit());
					StartCoroutine(GUIFade(1, 0, 0.3f));
					StartCoroutine(Flash(0, 1, 0.3f));
					
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
					//Main menu
				if(GUI.Button(new Rect(300, 480 ,200,50), "MAIN MENU")) {
					restarting = true;
					StartCoroutine(MainMenu());
					StartCoroutine(GUIFade(1, 0, 0.3f));
					StartCoroutine(Flash(0, 1, 0.3f));
					Instantiate(clickSFX, transform.position, transform.rotation);
				}
				
				// Until an upload succeeds, both buttons are drawn; afterwards only LEADERBOARDS
				// is drawn, in the upper slot.
				if(scoreAlreadyUploaded == false) {
				
					// Uploading is only possible when this round at least ties the stored online
					// best.
					if(playerScore >= onlineHighScore)
						GUI.enabled = true;
					else
						GUI.enabled = false;
						
					//leaderboards
					if(GUI.Button(new Rect(165, 620 ,200,50), "UPLOAD SCORE")) {
						// The same score check is repeated inside the click handler before
						// uploading.
						if(playerScore >= onlineHighScore) {
							onlineCommunicator.UploadScore(playerScore);
							scoreAlreadyUploaded = true;
							Instantiate(clickSFX, transform.position, transform.rotation);
						}
					}
					
					// Restores the normal button gating for LEADERBOARDS after the upload-specific
					// state above.
					if(finishedLerpTimer > 1 && showNewScoreAnim == false)
						GUI.enabled = true;
					else
						GUI.enabled = false;
					
					
					if(GUI.Button(new Rect(165, 680 ,200,50), "LEADERBOARDS")) {
						// Opens the panel and starts a fetch in parallel; the panel's 1 s updating
						// overlay does not wait for the fetch.
						StartCoroutine(Leaderboard());
						StartCoroutine(onlineCommunicator.GetOnlineScores());
						Instantiate(clickSFX, transform.position, transform.rotation);
					}
				} else {
					// GUI.enabled still carries the gating set before the RETRY button, so this
					// button unlocks at the same time.
					if(GUI.Button(new Rect(165, 620 ,200,50), "LEADERBOARDS")) {
						StartCoroutine(Leaderboard());
						StartCoroutine(onlineCommunicator.GetOnlineScores());
						Instantiate(clickSFX, transform.position, transform.rotation);
					}
				}
				
				// Re-enabled so the leaderboard panel's own buttons are clickable.
				GUI.enabled = true;
				
				if(leaderBoardEnabled) {
					
					//show transparent background
					guiColor = GUI.color;
					guiColor.a = guiAlpha02;
					GUI.color = guiColor;
					
					//show fancy leaderboards
					
					GUI.Box(new Rect(-15,70,576,860), "LEADERBOARDS");
					
					if(onlineCommunicator.hasConnectivity) {
						
						//transpbg
						GUI.DrawTexture(new Rect(50, 155, 440, 60), transpBgBlack01); //title
						
						// Three columns darken the rank, name and score areas behind the rows.
						GUI.DrawTexture(new Rect(50, 230, 50, 310), transpBgBlack01); //rank box
						GUI.DrawTexture(new Rect(130, 230, 200, 310), transpBgBlack01); //name box
						GUI.DrawTexture(new Rect(360, 230, 130, 310), transpBgBlack01); //score box
						
						// The same backgrounds are drawn a second time for extra darkness.
						GUI.DrawTexture(new Rect(50, 155, 440, 60), transpBgBlack01); //title
						
						GUI.DrawTexture(new Rect(50, 230, 50, 310), transpBgBlack01); //rank box
						GUI.DrawTexture(new Rect(130, 230, 200, 310), transpBgBlack01); //name box
						GUI.DrawTexture(new Rect(360, 230, 130, 310), transpBgBlack01); //score box
						
						//title
						GUI.Label(new Rect(-66,130,500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						// The title uses the same four-offset outline then fill pattern as the
						// score rows.
						GUI.Label(new Rect(-70,130,500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-68,133,500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-68,128,500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_b);
						GUI.Label(new Rect(-68,130,500, 100), "<i><size=35>TOP 10 PLAYERS</size></i>", textStyle02_w);
						
						//transpbg
						GUI.DrawTexture(new Rect(50, 550, 440, 200), transpBgBlack01);
						GUI.DrawTexture(new Rect(50, 550, 440, 200), transpBgBlack01);
						
						// Centre alignment is written into the shared styles and stays in place
						// for later labels and frames.
						textStyle02_w.alignment = TextAnchor.MiddleCenter;
						textStyle02_b.alignment = TextAnchor.MiddleCenter;
						
						//Current player name
						GUI.Label(new Rect(112,510,300, 100), "<i><size=29>" + playerName + "</size></i>", textStyle02_b);
						GUI.Label(new Rect(108,510,300, 100), "<i><size=29>" + playerName + "</size></i>", textStyle02_b);
						GUI.Label(new Rect(110,508,300, 100), "<i><size=29>" + playerName + "</size></i>", textStyle02_b);
						GUI.Label(new Rect(110,512,300, 100), "<i><size=29>" + playerName + "</size></i>", textStyle02_b);
						textStyle02_w.normal.textColor = Color.cyan;
						GUI.Label(new Rect(110,510,300, 100), "<i><size=29>" + playerName + "</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						//Position between clients
						GUI.Label(new Rect(15,560,500, 100), "<size=30>YOUR POSITION IS: #" + playerGlobalPos + "</size>", textStyle02_b);
						GUI.Label(new Rect(11,560,500, 100), "<size=30>YOUR POSITION IS: #" + playerGlobalPos + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,562,500, 100), "<size=30>YOUR POSITION IS: #" + playerGlobalPos + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,558,500, 100), "<size=30>YOUR POSITION IS: #" + playerGlobalPos + "</size>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(1,1,0);
						GUI.Label(new Rect(13,560,500, 100), "<size=30>YOUR POSITION IS: #" + playerGlobalPos + "</size>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						//Amount of clients
						GUI.Label(new Rect(15,590,500, 100), "<size=30>OUT OF: " + playerGlobalAmount  + "</size>", textStyle02_b);
						GUI.Label(new Rect(11,590,500, 100), "<size=30>OUT OF: " + playerGlobalAmount  + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,592,500, 100), "<size=30>OUT OF: "+ playerGlobalAmount + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,588,500, 100), "<size=30>OUT OF: "+ playerGlobalAmount + "</size>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(1,1,0);
						GUI.Label(new Rect(13,590,500, 100), "<size=30>OUT OF: "+ playerGlobalAmount + "</size>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						//Your high score
						int playerScoreHere = PlayerPrefs.GetInt("0HScore_bombing_online");
						
						// This shows the stored online best from PlayerPrefs, not this round's
						// score.
						GUI.Label(new Rect(15,620,500, 100), "<size=30>YOUR SCORE IS: " + playerScoreHere + "</size>", textStyle02_b);
						GUI.Label(new Rect(11,620,500, 100), "<size=30>YOUR SCORE IS: " + playerScoreHere + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,622,500, 100), "<size=30>YOUR SCORE IS: "+ playerScoreHere + "</size>", textStyle02_b);
						GUI.Label(new Rect(13,618,500, 100), "<size=30>YOUR SCORE IS: "+ playerScoreHere + "</size>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(0,1,1);
						GUI.Label(new Rect(13,620,500, 100), "<size=30>YOUR SCORE IS: "+ playerScoreHere + "</size>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						textStyle02_w.alignment = TextAnchor.MiddleCenter;
						textStyle02_b.alignment = TextAnchor.MiddleCenter;
					} else {
						
						//transpbg
						GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
						GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
						// Without a connection, the panel only shows this message with BACK and
						// REFRESH.
						GUI.Label(new Rect(128, 310,300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(132, 310,300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(130, 312,300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						GUI.Label(new Rect(130, 308,300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(1,1,0);
						GUI.Label(new Rect(130, 310,300, 100), "<i><size=29>Cannot connect to server! Online scores disabled!</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
					}
					
					// GameOverGUI fades the panel and clears the panel flags after 0.3 s.
					if(GUI.Button(new Rect(50,800,200,50), "BACK"))  {
						StartCoroutine(GameOverGUI());
						Instantiate(clickSFX, transform.position, transform.rotation);
					}
					
					if(GUI.Button(new Rect(300,800,200,50), "REFRESH"))  {
						// Refresh shows the updating overlay, waits 1 s, then waits for the fetch
						// before hiding the overlay.
						StartCoroutine(UpdateLeaderBoard());
						Instantiate(clickSFX, transform.position, transform.rotation);
					}
				
				
					if(onlineCommunicator.hasConnectivity) {
						// Rows start at y 200 and step 30, so row i sits at 200 + 30·i, e.g. the
						// tenth row at 470.
						Rect rect = new Rect(10+50, 200, labelX, labelY);
						
						//rank
						for (int i = 0; i < onlineCommunicator.onlineScore_PlayerClass.Length; i++) {
							// Every row whose name equals playerName is highlighted, duplicates
							// included.
							if(onlineCommunicator.onlineScore_PlayerClass[i].playerName == playerName)
								textStyle03_w.normal.textColor = Color.cyan;
							GUI.Label(new Rect(15+50,rect.y,500, 100), "" + (i+1), textStyle03_w);
							GUI.Label(new Rect(90+50,rect.y,500, 100), onlineCommunicator.onlineScore_PlayerClass[i].playerName, textStyle03_w);
							GUI.Label(new Rect(400,rect.y,500, 100), onlineCommunicator.onlineScore_PlayerClass[i].playerScore, textStyle03_w);
							textStyle03_w.normal.textColor = Color.white;
							rect.y = rect.y + 30;
						}
						
						//updating message
						if(showUpdatingMessage == true) {
							// Three layers of the translucent texture make the overlay nearly
							// opaque over the rows.
							GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
							GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
							GUI.DrawTexture(new Rect(-100, 0, 1500, 1500), transpBgBlack01);
							
							// updateTimer accumulates only while this overlay is drawn, once a frame
							// (at the repaint), from 0 at each leaderboard opening or refresh.
							if(Event.current.type == EventType.Repaint)
								updateTimer += Time.deltaTime;
							// After 20 s of overlay, the wait message switches to a failure
							// message.
							if(updateTimer >= 20) {
								GUI.Label(new Rect(72, 310,400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(68, 310,400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 312,400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 308,400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_b);
								textStyle02_w.normal.textColor = new Color(1,0.3f,0.3f);
								GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Could not update leaderboard, please check your connection.</size></i>", textStyle02_w);
								textStyle02_w.normal.textColor = Color.white;
								
								
								// This BACK button also fades the main GUI alpha out.
								if(GUI.Button(new Rect(170,500,200,50), "BACK"))  {
									StartCoroutine(GameOverGUI());
									StartCoroutine(GUIFade(1, 0, 0.3f));
									Instantiate(clickSFX, transform.position, transform.rotation);
								}
							} else {
								//transpbg
								textStyle02_b.wordWrap = true;
								// Word wrap is switched on here because these messages are wider
								// than their 400-unit box.
								textStyle02_w.wordWrap = true;
								GUI.Label(new Rect(72, 310,400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(68, 310,400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 312,400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								GUI.Label(new Rect(70, 308,400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_b);
								textStyle02_w.normal.textColor = new Color(0,1,1);
								GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Updating leaderboard - Please wait...</size></i>", textStyle02_w);
								textStyle02_w.normal.textColor = Color.white;
								
								
								// Cancel closes the panel but does not stop a fetch that is
								// already running.
								if(GUI.Button(new Rect(170,500,200,50), "CANCEL"))  {
									StartCoroutine(GameOverGUI());
									Instantiate(clickSFX, transform.position, transform.rotation);
								}
							}
						}
					}
				}
			}
			
			//NEW SCORE!
			if(showNewScoreAnim == true) {
				
				//transpBg
				Color guiColor = GUI.color;
				// The banner uses the same alpha as the leaderboard panel.
				guiColor.a = guiAlpha02;
				GUI.color = guiColor;
				
				// The whole screen is darkened, and a strip from y 300 to 600 is darkened three
				// more times behind the banner text.
				GUI.DrawTexture(new Rect(0,0,1500,1500), transpBgBlack01);
				GUI.DrawTexture(new Rect(0,300,1500,300), transpBgBlack01);
				GUI.DrawTexture(new Rect(0,300,1500,300), transpBgBlack01);
				GUI.DrawTexture(new Rect(0,300,1500,300), transpBgBlack01);
				
				//New score
				textStyle02_b.alignment = TextAnchor.MiddleLeft;
				// Left alignment without wrap lets the sliding textPos positions control where the
				// message appears.
				textStyle02_w.alignment = TextAnchor.MiddleLeft;
				
				textStyle02_b.wordWrap = false;
				textStyle02_w.wordWrap = false;
				
				GUI.Label(new Rect(textProps02[0].textPos - 2, 310,300, 100), "<i><size=45>" + newScoreMessage + "</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[0].textPos + 2, 310,300, 100), "<i><size=45>" + newScoreMessage + "</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[0].textPos, 312,300, 100), "<i><size=45>" + newScoreMessage + "</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[0].textPos , 308,300, 100), "<i><size=45>" + newScoreMessage + "</size></i>", textStyle02_b);
				textStyle02_w.normal.textColor = new Color(1,1,0);
				GUI.Label(new Rect(textProps02[0].textPos, 310,300, 100), "<i><size=45>" + newScoreMessage + "</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				
				// The second line depends on the message: a local record shows the stored
				// highScore, while an online record shows this round's score.
				if(newScoreMessage == "NEW HIGHSCORE!") {
						//Highscore
				GUI.Label(new Rect(textProps02[1].textPos - 2, 350, 300, 100), "<i><size=75>" + highScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos + 2, 350,300, 100), "<i><size=75>" + highScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos, 352,300, 100), "<i><size=75>" + highScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos , 348,300, 100), "<i><size=75>" + highScore + "!</size></i>", textStyle02_b);
				textStyle02_w.normal.textColor = new Color(0,1,1);
				GUI.Label(new Rect(textProps02[1].textPos, 350,300, 100), "<i><size=75>" + highScore + "!</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				}
				
				if(newScoreMessage == "NEW ONLINE SCORE!") {
						//online score
				GUI.Label(new Rect(textProps02[1].textPos - 2, 350, 300, 100), "<i><size=75>" + playerScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos + 2, 350,300, 100), "<i><size=75>" + playerScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos, 352,300, 100), "<i><size=75>" + playerScore + "!</size></i>", textStyle02_b);
				GUI.Label(new Rect(textProps02[1].textPos , 348,300, 100), "<i><size=75>" + playerScore + "!</size></i>", textStyle02_b);
				textStyle02_w.normal.textColor = new Color(0,1,1);
				GUI.Label(new Rect(textProps02[1].textPos, 350,300, 100), "<i><size=75>" + playerScore + "!</size></i>", textStyle02_w);
				textStyle02_w.normal.textColor = Color.white;
				}
				
				
				//reset
				textStyle02_b.alignment = TextAnchor.MiddleLeft;
				textStyle02_w.alignment = TextAnchor.MiddleLeft;
				
				//ask if the player would like to upload the score
				if(showUploadScoreMessage == true) {
					//transpbg
					guiColor = GUI.color;
					// The prompt fades in with guiAlpha04, which Update raised when it opened the
					// prompt.
					guiColor.a = guiAlpha04;
					GUI.color = guiColor;
						
					textStyle02_b.wordWrap = true;
					textStyle02_w.wordWrap = true;
					textStyle02_w.alignment = TextAnchor.MiddleCenter;
					textStyle02_b.alignment = TextAnchor.MiddleCenter;
					
					if(onlineCommunicator.hasConnectivity) {
				
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Do you want to upload your new score?</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Do you want to upload your new score?</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 312,400, 100), "<i><size=29>Do you want to upload your new score?</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 308,400, 100), "<i><size=29>Do you want to upload your new score?</size></i>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(1,1,0);
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Do you want to upload your new score?</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						GUI.Label(new Rect(70, 360,400, 100), "<i><size=32>[New score:" + playerScore + "]</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 360,400, 100), "<i><size=32>[New score:" + playerScore + "]</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 362,400, 100), "<i><size=32>[New score:" + playerScore + "]</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 358,400, 100), "<i><size=32>[New score:" + playerScore + "]</size></i>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(0,1,1);
						GUI.Label(new Rect(70, 360,400, 100), "<i><size=32>[New score:" + playerScore + "]</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						textStyle02_b.wordWrap = false;
						textStyle02_w.wordWrap = false;
						
						textStyle02_b.alignment = TextAnchor.MiddleLeft;
						textStyle02_w.alignment = TextAnchor.MiddleLeft;
						
						// Uploads the score, records it as the stored online best, starts a fetch
						// and opens the leaderboard.
						if(GUI.Button(new Rect(300,500,200,50), "YES!"))  {
							scoreAlreadyUploaded = true;
							onlineCommunicator.UploadScore(playerScore);
							PlayerPrefs.SetInt ("0HScore_bombing_online", playerScore);
							
							StartCoroutine(onlineCommunicator.GetOnlineScores());
							
							Instantiate(clickSFX, transform.position, transform.rotation);
							StartCoroutine(Leaderboard());
						}
						
						// Declining closes the banner through GameOverGUI, which unlocks the
						// buttons once showNewScoreAnim clears.
						if(GUI.Button(new Rect(50,500,200,50), "NO"))  {
							enableButtons = true;
							StartCoroutine(GameOverGUI());
							Instantiate(clickSFX, transform.position, transform.rotation);
						}
				
					} else {
						//if there's no connectivity
						
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Cannot connect to master server! Can't upload new score!</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Cannot connect to master server! Can't upload new score!</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 312,400, 100), "<i><size=29>Cannot connect to master server! Can't upload new score!</size></i>", textStyle02_b);
						GUI.Label(new Rect(70, 308,400, 100), "<i><size=29>Cannot connect to master server! Can't upload new score!</size></i>", textStyle02_b);
						textStyle02_w.normal.textColor = new Color(1,1,0);
						GUI.Label(new Rect(70, 310,400, 100), "<i><size=29>Cannot connect to master server! Can't upload new score!</size></i>", textStyle02_w);
						textStyle02_w.normal.textColor = Color.white;
						
						// Without a connection, OK just closes the banner.
						if(GUI.Button(new Rect(170,500,200,50), "OK"))  {
							StartCoroutine(GameOverGUI());
							Instantiate(clickSFX, transform.position, transform.rotation);
						}
					}
				}
				
			}
		}
		// The flash overlay is drawn outside the game-over gate, so the fade from Start is visible
		// during play too.
		colour = GUI.color;
		colour.a = guiFlashAlpha;
		GUI.color = colour;
		GUI.DrawTexture(new Rect(0,0,1500,1500), flashTexture);
		
		colour = GUI.color;
		colour.a = guiAlpha;
		GUI.color = colour;
		
		
		// Restores the saved matrix so other OnGUI code draws unscaled.
		GUI.matrix = svMat; //restore matrix before returning
	}
	
	/// <summary>
	/// The scene fade runs for 0.5 s, but the level loads after 0.3 s.
	/// </summary>
	IEnumerator Restart() {
		
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		
		yield return new WaitForSeconds(0.3f);
		
			
		// Reloads the current mode's scene; any other gameMode value loads nothing.
		if(gameMode == "classic")
			Application.LoadLevel("mainGame_classic");
		if(gameMode == "bombing")
			Application.LoadLevel("mainGame_bombing");
	}
	
	/// <summary>
	/// Resets the "currentSessionLostTimes" counter before quitting.
	/// </summary>
	IEnumerator Exit() {
		
		PlayerPrefs.SetInt("currentSessionLostTimes",0);
		
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		
		yield return new WaitForSeconds(0.3f);
		
		Application.Quit();
	}
	
	/// <summary>
	/// Also resets "currentSessionLostTimes", then loads the menu scene after 0.3 s.
	/// </summary>
	IEnumerator MainMenu() {
		
		PlayerPrefs.SetInt("currentSessionLostTimes",0);
		
		StartCoroutine(fadeObj.Fade(0, 1, 0.5f));
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainMneu");
	}
	
	/// <summary>
	/// The panel flags are cleared only after the 0.3 s fades, so the panels fade out while still
	/// drawn.
	/// </summary>
	IEnumerator GameOverGUI() {

		StartCoroutine(GUIFade02(1, 0, 0.3f));
		StartCoroutine(GUIFade04(1, 0, 0.3f));
		yield return new WaitForSeconds(0.3f);
		
		leaderBoardEnabled = false;
		showNewScoreAnim = false;
		showUploadScoreMessage = false;
	}
	
	/// <summary>
	/// The flags switch at once, and the updating overlay stays for a fixed 1 s whether or not the
	/// fetch has finished.
	/// </summary>
	IEnumerator Leaderboard() {
	
		StartCoroutine(GUIFade02(0, 1, 0.3f));
		StartCoroutine(GUIFade04(0, 1, 0.3f));
		
		leaderBoardEnabled = true;
		showNewScoreAnim = false;
		showUploadScoreMessage = false;
		showUpdatingMessage = true;
		updateTimer = 0;
		
		yield return new WaitForSeconds(1);
		
		showUpdatingMessage = false;
	}
	
	/// <summary>
	/// Unlike Leaderboard, this waits for the fetch coroutine to complete before hiding the
	/// overlay.
	/// </summary>
	IEnumerator UpdateLeaderBoard() {

		showUpdatingMessage = true;
		updateTimer = 0;

		yield return new WaitForSeconds(1);
		
		yield return StartCoroutine(onlineCommunicator.GetOnlineScores());
	
		showUpdatingMessage = false;
	}
	
	
	
	/// <summary>
	/// Runs a 0.3 s main fade-in and finishes when that fade finishes.
	/// </summary>
	IEnumerator fadeGUI() {
		yield return StartCoroutine(GUIFade(0, 1, 0.3f));
	}
	
	/// <summary>
	/// The parameter i goes from 0 toward 1 in steps of deltaTime/length, and end is set exactly
	/// after the loop; e.g. length 0.3 at 60 fps steps about 0.056 per frame, about 18 frames.
	/// </summary>
	IEnumerator GUIFade(float start, float end, float length) {

		for(float i= 0; i <=1; i += Time.deltaTime * (1/length)) {
			guiAlpha = Mathf.Lerp(start, end, i);
			
			yield return null;
		}
		guiAlpha = end;
		
	}
	
	/// <summary>
	/// Same ramp as GUIFade, applied to guiAlpha02.
	/// </summary>
	IEnumerator GUIFade02(float start, float end, float length) {
		for(float i= 0; i <=1; i += Time.deltaTime * (1/length)) {
			guiAlpha02 = Mathf.Lerp(start, end, i);
			
			yield return null;
		}
		guiAlpha02 = end;
		
	}
	
	/// <summary>
	/// Same ramp, applied to guiAlpha03.
	/// </summary>
	IEnumerator GUIFade03(float start, float end, float length) {
		for(float i= 0; i <=1; i += Time.deltaTime * (1/length)) {
			guiAlpha03 = Mathf.Lerp(start, end, i);
			
			yield return null;
		}
		guiAlpha03 = end;
		
	}
	
	/// <summary>
	/// Same ramp, applied to guiAlpha04.
	/// </summary>
	IEnumerator GUIFade04(float start, float end, float length) {
		for(float i= 0; i <=1; i += Time.deltaTime * (1/length)) {
			guiAlpha04 = Mathf.Lerp(start, end, i);
			
			yield return null;
		}
		guiAlpha04 = end;
		
	}
	
	/// <summary>
	/// Called from OnGUI every frame of the game-over screen; the latch keeps it to a single fade.
	/// </summary>
	public void FadeInOnce() {
		if(fadeInOnce == false) {
			fadeInOnce = true;
			StartCoroutine(GUIFade(0, 1, 0.3f));
		}
	}
	
	/// <summary>
	/// Same ramp as GUIFade, applied to guiFlashAlpha. Overlapping calls each write the field every
	/// frame, so the most recent writer wins.
	/// </summary>
	public IEnumerator Flash(float start, float end, float length) {
		for(float i= 0; i <=1; i += Time.deltaTime * (1/length)) {
			guiFlashAlpha = Mathf.Lerp(start, end, i);
			
			yield return null;
		}
		guiFlashAlpha = end;
	}
}
