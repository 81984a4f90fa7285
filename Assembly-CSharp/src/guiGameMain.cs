using UnityEngine;

// Attached to:
// Main GUI - GUI main
/*
 * This script is used to render the text for
 * 'Name', 'Score',
 * and the high score (local and online)
 * on top of the gui assets, on the HUD in-game
 * 
 * It also does the following:
 * 
 * Render the current score and the best scores in the game
 */

[System.Serializable]
public class guiGameMain : MonoBehaviour 
{
	//-------- PUBLIC VARIABLES
	// - GUI main
	// The styles for the text shown on the Game GUI - the GUI the HUD
	public GUIStyle textStyle01_b;
	/// <summary>
	/// Drawn on top of the black shadow copies of textStyle01_b; its colour is changed and reset
	/// around each label.
	/// </summary>
	public GUIStyle textStyle01_w;
	// Store the player name here - this is loaded from the player prefs
	// The text is then displayed on the HUD - this script
	public string playerName;
	// Set the GUI alpha for the background, depending on the character
	// played, to match the HUD GUI
	public float guiAlpha;
	// Background texture
	public Texture2D transpBgBlack01;
	
	// The iPad screen design was based on a screen 546 pixels in width
	public float originalWidth = 546.0f;
	// the iPad screen design was based on a screen 960 pixels in height
	public float originalHeight = 960.0f;
	
	// Reference to the online scores communicator
	public onlineScoresCommunicator onlineCommunicator;
	// Reference to the scoring script
	private scoringVars scoringScript = null;
	/// <summary>
	/// Copied from scoringScript every frame in Update; OnGUI only reads this copy.
	/// </summary>
	private int currentScore;
	
	//-------- PRIVATE VARIABLES
	// Must store the Vector3 scale change
	private Vector3 scale;
	
	
	//-------- METHODS
	public void Start () 
	{
		// Load the playerName from prefs
		playerName = PlayerPrefs.GetString("currentPlayerName", playerName);
		
		// Needs an object named "scoreMain" with a scoringVars component; otherwise this throws
		// and Update has no score source.
		scoringScript = (scoringVars)GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
	}
	
	/// <summary>
	/// The score is cached once per frame so the many labels in OnGUI all show the same value.
	/// </summary>
	public void Update ()
	{
		// Update the score variable
		currentScore = scoringScript.score;
	}
	
	
	// 'OnGUI' - When GUI is rendered to screen, render the background texture
	// and the texts for name of player, current score and high scores
	public void OnGUI ()
	{
		// Set the render depth (z-depth)
		GUI.depth = 1;
		
		// Scale the GUI by the current resolution with EVERY GUI OnGUI call
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		// Substitute matrix - only the scale is altered, so the GUI fills the screen in both axes
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		
		// Set the alpha of the background texture
		Color curColor = GUI.color;
		// guiAlpha stays in GUI.color for the rest of this call, so every label drawn below is
		// also faded by it.
		curColor.a = guiAlpha;
		GUI.color = curColor;
		
		// Draw the background texture, for text
		GUI.DrawTexture(new Rect(-300, 0, 1500, 180), transpBgBlack01); // a texture which is black, but with an alpha - will be displayed below the text, to save viewing the text on automatically white variables
		
		
		// Show the text on screen, using the newly scaled GUI, and a shadowed effect
		// Black shadow for text first ---------------
		if (PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1) // medium or lower = shadow
		{
			// Four copies offset by two pixels left, right, up and down form the shadow; they must
			// be drawn before the cyan label so it lands on top.
			GUI.Label(new Rect(42, 90, 500, 100), "<i><size=29>"+playerName+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(38, 90, 500, 100), "<i><size=29>"+playerName+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(40, 88, 500, 100), "<i><size=29>"+playerName+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(40, 92, 500, 100), "<i><size=29>"+playerName+"</size></i>", textStyle01_b); 
		}
		// White or colored name text in center ---------------
		// Name text for player is cyan
		textStyle01_w.normal.textColor = Color.cyan;
		// The colour is set on the shared style just for this call and reset afterwards, since
		// every later white label reuses textStyle01_w.
		GUI.Label(new Rect(40, 90, 500, 100), "<i><size=29>"+playerName+"</size></i>", textStyle01_w); 
		// reset text color to default (white)
		textStyle01_w.normal.textColor = Color.white;
		
		
		
		// Same for the 'Score', respectively
		// Black shadow for text first ---------------
		textStyle01_b.alignment = TextAnchor.MiddleCenter;
		// Both styles switch to centred here for the score and high scores and are switched back
		// to MiddleLeft at the end of OnGUI, which the name labels on the next frame rely on.
		textStyle01_w.alignment = TextAnchor.MiddleCenter;
		if (PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 1) // medium or lower = shadow
		{
			// "{0:00}" pads to at least two digits, so a score of 7 shows as 07 and 123 stays 123.
			GUI.Label(new Rect(232, 0, 100, 100), "<i><size=65>"+string.Format("{0:00}", currentScore)+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(228, 0, 100, 100), "<i><size=65>"+string.Format("{0:00}", currentScore)+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(230, -2, 100, 100), "<i><size=65>"+string.Format("{0:00}", currentScore)+"</size></i>", textStyle01_b); 
			GUI.Label(new Rect(230, 2, 100, 100), "<i><size=65>"+string.Format("{0:00}", currentScore)+"</size></i>", textStyle01_b); 
		}
		// White or colored score text in center ---------------
		// Yellow value for the current score
		textStyle01_w.normal.textColor = new Color(1, 1, 0); // yellow: 1, 1, 0
		GUI.Label(new Rect(230, 0, 100, 100), "<i><size=65>"+string.Format("{0:00}", currentScore)+"</size></i>", textStyle01_w); 
		// reset score text color to default (white)
		textStyle01_w.normal.textColor = Color.white;
		
		
		
		
		// Same for the high scores, respectively
		// get local and online high score values
		int scoreTemp = PlayerPrefs.GetInt("0HScore_bombing");
		// A missing key reads as 0, so without any stored online score the HUD shows 00.
		int onlineScore = PlayerPrefs.GetInt("0HScore_bombing_online");
		
		// If there's no online connectivity, just show local pref and don't allow for online (no online text)
		if (onlineCommunicator.hasConnectivity == false)
		{
			// Black shadow for text first ---------------
			if (PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 0) // low = shadow, same layers
			{
				// The high score shadow appears only at quality 0, stricter than the name and
				// score shadows, which appear at 1 or lower.
				GUI.Label(new Rect(227, 50, 100, 100), "<i><size=45>"+string.Format("{0:00}", scoreTemp)+"</size></i>", textStyle01_b); 
				GUI.Label(new Rect(223, 50, 100, 100), "<i><size=45>"+string.Format("{0:00}", scoreTemp)+"</size></i>", textStyle01_b); 
				GUI.Label(new Rect(225, 48, 100, 100), "<i><size=45>"+string.Format("{0:00}", scoreTemp)+"</size></i>", textStyle01_b); 
				GUI.Label(new Rect(225, 52, 100, 100), "<i><size=45>"+string.Format("{0:00}", scoreTemp)+"</size></i>", textStyle01_b); 
			}
			// White or colored high score text in center ---------------
			// Cyan high score value (similar as best score text on game end)
			textStyle01_w.normal.textColor = new Color(0, 1, 1);
			GUI.Label(new Rect(225, 50, 100, 100), "<i><size=45>"+string.Format("{0:00}", scoreTemp)+"</size></i>", textStyle01_w); 
			textStyle01_w.normal.textColor = Color.white;
		}
		else // we have an online connection, so use verbose text for online highscore, too
		{
			// Black shadow for text first ---------------
			if (PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 0) // low = shadow, same layers
			{
				// The shadow string has no colour tag, so the black style colours both parts; only
				// the top label tints the online value lime.
				GUI.Label(new Rect(227, 50, 100, 100), "<i><size=40>"+string.Format("{0:00}", scoreTemp)+"</size><size=30> / "+string.Format("{0:00}", onlineScore) + "</size></i>", textStyle01_b); 
				GUI.Label(new Rect(223, 50, 100, 100), "<i><size=40>"+string.Format("{0:00}", scoreTemp)+"</size><size=30> / "+string.Format("{0:00}", onlineScore) + "</size></i>", textStyle01_b); 
				GUI.Label(new Rect(225, 48, 100, 100), "<i><size=40>"+string.Format("{0:00}", scoreTemp)+"</size><size=30> / "+string.Format("{0:00}", onlineScore) + "</size></i>", textStyle01_b); 
				GUI.Label(new Rect(225, 52, 100, 100), "<i><size=40>"+string.Format("{0:00}", scoreTemp)+"</size><size=30> / "+string.Format("{0:00}", onlineScore) + "</size></i>", textStyle01_b); 
			}
			// White or colored high score text in center ---------------
			// Cyan high score value (similar as best score text on game end)
			textStyle01_w.normal.textColor = new Color(0, 1, 1);
			GUI.Label(new Rect(225, 50, 100, 100), "<i><size=40>"+string.Format("{0:00}", scoreTemp)+"</size><size=30><color=lime> / "+string.Format("{0:00}", onlineScore)+"</color></size></i>", textStyle01_w); 
			textStyle01_w.normal.textColor = Color.white;
		}
		
		
		
	
		// revert back to middleLeft positioning for the text
		textStyle01_b.alignment = TextAnchor.MiddleLeft;
		// Restores the left alignment expected by the name labels drawn at the start of OnGUI.
		textStyle01_w.alignment = TextAnchor.MiddleLeft;
	}
}
