/*
 * Draws the game-over panel for the classic or bombing mode. It shows the live score, the saved
 * high score for that mode and, in bombing mode, the timer text. Start finds the screen-fade
 * object, the score holder and the optional timer by scene object name. Update copies the score
 * and high score into fields each frame, and OnGUI reads those fields while gameOver is true.
 * Every button starts a scene-change coroutine together with a GUIFade that drives guiAlpha, which
 * OnGUI applies to all drawn controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class guiGameOver : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin guiSkin;
	
	public UnityEngine.Texture btnTexture;
	
	public scoringVars scoringScript;
	
	public int playerScore;
	
	public int highScore;
	
	public fadeInOut fadeObj;
	
	/// <summary>
	/// Alpha applied to every control in OnGUI; GUIFade animates it between 0 and 1.
	/// </summary>
	public float guiAlpha;
	
	public bool gameOver;
	
	public bool fadeOnce;
	
	public UnityEngine.Transform clickSFX;
	
	/// <summary>
	/// Only "classic" and "bombing" get a layout, a high-score key and a scene to restart; any
	/// other value draws nothing in the panel.
	/// </summary>
	public string gameMode;
	
	public UnityEngine.GUIText guiTimer;
	
	/// <summary>
	/// Design resolution the whole layout is written in; OnGUI scales it to the real screen size.
	/// </summary>
	public float originalWidth = 546f;
	
	public float originalHeight = 960f;
	
	private UnityEngine.Vector3 scale;
	
	public virtual void Start()
	{
		// Needs objects named BLACKFADE and scoreMain in the scene; the timer is only looked up in
		// bombing mode, the only mode whose layout reads it.
		fadeObj = ((fadeInOut)UnityEngine.GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut)));
		scoringScript = ((scoringVars)UnityEngine.GameObject.Find("scoreMain").GetComponent(typeof(scoringVars)));
		if (this.gameMode == "bombing")
		{
			guiTimer = ((UnityEngine.GUIText)UnityEngine.GameObject.Find("GUI_TIMER").GetComponent(typeof(UnityEngine.GUIText)));
		}
	}
	
	public virtual void Update()
	{
		// Copied every frame so the panel shows the current score whenever gameOver becomes true.
		playerScore = scoringScript.score;
		if (this.gameMode == "classic")
		{
			// PlayerPrefs.GetInt gives 0 when the key is unset; each mode keeps its own high-score
			// key, and other modes leave highScore as it was.
			highScore = UnityEngine.PlayerPrefs.GetInt("0HScore");
		}
		else
		{
			if (this.gameMode == "bombing")
			{
				highScore = UnityEngine.PlayerPrefs.GetInt("0HScore_bombing");
			}
		}
	}
	
	public virtual void OnGUI()
	{
		// Width and height scale separately, so the layout can stretch: on a 1080x1920 screen x is
		// about 1.98 and y is exactly 2.
		this.scale.x = UnityEngine.Screen.width / originalWidth;
		this.scale.y = UnityEngine.Screen.height / originalHeight;
		this.scale.z = 1;
		UnityEngine.Matrix4x4 oldMatrix = UnityEngine.GUI.matrix;
		// Only the scale is set, so the layout fills the screen with no shift.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, scale);
		UnityEngine.Color tempColor = UnityEngine.GUI.color;
		tempColor.a = guiAlpha;
		UnityEngine.GUI.color = tempColor;
		UnityEngine.GUI.skin = guiSkin;
		// Black text here also colours the four offset copies of each bombing-mode label, which
		// form their outline.
		this.guiSkin.button.normal.textColor = UnityEngine.Color.black;
		this.guiSkin.box.normal.textColor = UnityEngine.Color.black;
		this.guiSkin.label.normal.textColor = UnityEngine.Color.black;
		if (gameOver)
		{
			if (this.gameMode == "classic")
			{
				// Classic layout is centred on the design screen, placed by the scaling matrix.
				UnityEngine.GUI.Box(new UnityEngine.Rect(originalWidth / 2 - 180, originalHeight / 2 - 150, 350, 500), "GAME OVER");
				UnityEngine.GUI.Label(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 - 75, 200, 50), "YOUR SCORE:");
				UnityEngine.GUI.Label(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 - 45, 200, 50), playerScore.ToString());
				UnityEngine.GUI.Label(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 - 15, 200, 50), "HIGH SCORE:");
				UnityEngine.GUI.Label(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 + 15, 200, 50), highScore.ToString());
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 + 100, 200, 50), "RETRY"))
				{
					// The click starts the scene change and fades this panel out from 1 to 0 over
					// 0.3 s at the same time, then spawns the click sound at this object.
					StartCoroutine_Auto(Restart());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 + 160, 200, 50), "EXIT"))
				{
					StartCoroutine_Auto(Exit());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(originalWidth / 2 - 100, originalHeight / 2 + 220, 200, 50), "MAIN MENU"))
				{
					StartCoroutine_Auto(MainMenu());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
			}
			if (this.gameMode == "bombing")
			{
				UnityEngine.GUI.Box(new UnityEngine.Rect(40, 190, 450, 600), "GAME OVER");
				// Four copies offset by 2 units left, right, down and up are drawn first in the
				// skin's black, then the tinted copy on top, giving outlined text; every bombing
				// label repeats this pattern.
				UnityEngine.GUI.Label(new UnityEngine.Rect(127, 270, 300, 50), "<size=35>YOUR SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(123, 270, 300, 50), "<size=35>YOUR SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 272, 300, 50), "<size=35>YOUR SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 268, 300, 50), "<size=35>YOUR SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 270, 300, 50), "<color=white><size=35>YOUR SCORE:</size></color>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(167, 300, 200, 50), ("<i><size=35>" + playerScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(163, 300, 200, 50), ("<i><size=35>" + playerScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 302, 200, 50), ("<i><size=35>" + playerScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 298, 200, 50), ("<i><size=35>" + playerScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 300, 200, 50), ("<i><color=yellow><size=35>" + playerScore.ToString()) + "</size></color></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(127, 340, 300, 50), "<size=35>HIGH SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(123, 340, 300, 50), "<size=35>HIGH SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 342, 300, 50), "<size=35>HIGH SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 338, 300, 50), "<size=35>HIGH SCORE:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 340, 300, 50), "<color=white><size=35>HIGH SCORE:</size></color>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(167, 370, 200, 50), ("<i><size=35>" + highScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(163, 370, 200, 50), ("<i><size=35>" + highScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 372, 200, 50), ("<i><size=35>" + highScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 368, 200, 50), ("<i><size=35>" + highScore.ToString()) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 370, 200, 50), ("<i><color=lime><size=35>" + highScore.ToString()) + "</size></color></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(127, 410, 300, 50), "<size=35>YOUR TIME:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(123, 410, 300, 50), "<size=35>YOUR TIME:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 412, 300, 50), "<size=35>YOUR TIME:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 408, 300, 50), "<size=35>YOUR TIME:</size>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(125, 410, 300, 50), "<color=white><size=35>YOUR TIME:</size></color>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(167, 440, 200, 50), ("<i><size=35>" + guiTimer.text) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(163, 440, 200, 50), ("<i><size=35>" + guiTimer.text) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 442, 200, 50), ("<i><size=35>" + guiTimer.text) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 438, 200, 50), ("<i><size=35>" + guiTimer.text) + "</size></i>");
				UnityEngine.GUI.Label(new UnityEngine.Rect(165, 440, 200, 50), ("<i><color=cyan><size=35>" + guiTimer.text) + "</size></color></i>");
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(165, 510, 200, 50), "RETRY"))
				{
					StartCoroutine_Auto(Restart());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(165, 570, 200, 50), "EXIT"))
				{
					StartCoroutine_Auto(Exit());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(165, 630, 200, 50), "MAIN MENU"))
				{
					StartCoroutine_Auto(MainMenu());
					StartCoroutine_Auto(GUIFade(1, 0, 0.3f));
					UnityEngine.Object.Instantiate(clickSFX, transform.position, transform.rotation);
				}
			}
		}
		// Restoring the matrix keeps this scaling from affecting GUI drawn after this call.
		UnityEngine.GUI.matrix = oldMatrix;
	}
	
	public virtual IEnumerator Restart()
	{
		// The screen fade is started but not awaited; the scene loads after 0.3 s, while the 0.5 s
		// fade is still running.
		StartCoroutine_Auto(fadeObj.Fade(0, 1, 0.5f));
		yield return new UnityEngine.WaitForSeconds(0.3f);
		if (this.gameMode == "classic")
		{
			UnityEngine.Application.LoadLevel("mainGame_classic");
		}
		if (this.gameMode == "bombing")
		{
			UnityEngine.Application.LoadLevel("mainGame_bombing");
		}
	}
	
	public virtual IEnumerator Exit()
	{
		StartCoroutine_Auto(fadeObj.Fade(0, 1, 0.5f));
		yield return new UnityEngine.WaitForSeconds(0.3f);
		UnityEngine.Application.Quit();
	}
	
	public virtual IEnumerator MainMenu()
	{
		StartCoroutine_Auto(fadeObj.Fade(0, 1, 0.5f));
		yield return new UnityEngine.WaitForSeconds(0.3f);
		UnityEngine.Application.LoadLevel("mainMneu");
	}
	
	public virtual IEnumerator fadeGUI()
	{
		// Yielding on the nested coroutine makes a caller of fadeGUI wait until the fade-in ends.
		yield return StartCoroutine_Auto(GUIFade(0, 1, 0.3f));
	}
	
	/// <summary>
	/// Moves guiAlpha linearly from start to end over about length seconds, one step per frame.
	/// </summary>
	public virtual IEnumerator GUIFade(float start, float end, float length)
	{
		float i = 0;
		while (i <= 1)
		{
			guiAlpha = UnityEngine.Mathf.Lerp(start, end, i);
			yield return null;
			// i advances by the fraction of length this frame took: with length 0.3 and a 60 fps
			// frame of 0.0167 s it grows by about 0.056, so the loop runs about 18 frames.
			i += UnityEngine.Time.deltaTime * (1 / length);
		}
		// i usually jumps past 1 between samples, so the last lerp stops short of end; this sets
		// the exact final value.
		guiAlpha = end;
	}
	
	public virtual void Main()
	{
	}
}
