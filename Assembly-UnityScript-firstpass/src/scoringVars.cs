/*
 * Keeps the score and the paused, over and started flags, and draws the pause toggle and pause
 * menu through a GUI matrix scaled from a 546x960 layout. A shared alpha, driven by the GUIFade
 * coroutine, fades the whole GUI in at Start and out when MAIN MENU is chosen, alongside a screen
 * fade and a scene load.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class scoringVars : MonoBehaviour
{
	public int score;
	public string playerName;
	public bool gamePaused;
	public bool gameOver;
	public bool gameStarted;
	public fadeInOut fadeObj;
	public GUISkin guiSkin;
	public float guiAlpha;
	public Transform clickSFX;
	public float originalWidth;
	public float originalHeight;
	private Vector3 scale;

	public scoringVars()
	{
		originalWidth = 546f;
		originalHeight = 960f;
	}

	public virtual IEnumerator Start()
	{
		fadeObj = (fadeInOut)GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut));
		// Alpha runs from -2 to 1 over 0.3 s and reaches 0 at two thirds of the way, so the GUI
		// stays invisible for about 0.2 s and then fades in.
		yield return StartCoroutine_Auto(GUIFade(-2, 1, 0.3f));
	}

	public virtual void Update()
	{
	}

	public virtual void addScore(int scoreToAdd)
	{
		score += scoreToAdd;
	}

	public virtual void OnGUI()
	{
		// For example, a 1092x1920 screen gives a scale of 2,2, so the 72-unit toggle is drawn 144
		// pixels wide.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		GUI.matrix =
			Matrix4x4.TRS(
				Vector3.zero,
				Quaternion.identity,
				scale);
		Color color = GUI.color;
		color.a = guiAlpha;
		GUI.color = color;
		GUI.skin = guiSkin;
		if (!gameOver)
		{
			// Hiding the toggle once gameOver is set stops paused from changing.
			gamePaused = GUI.Toggle(new Rect(30, 30, 72, 72), gamePaused, string.Empty);
		}
		if (gamePaused && !gameOver)
		{
			GUI.BeginGroup(new Rect(70, 320, 400, 300));
			GUI.Box(new Rect(0, 0, 400, 300), "GAME PAUSED");
			if (
				GUI.Button(new Rect(100, 100, 200, 50),
					"RESUME")
			)
			{
				gamePaused = false;
				Instantiate(
					clickSFX,
					transform.position,
					transform.rotation
				);
			}
			if (
				GUI.Button(new Rect(100, 170, 200, 50),
					"MAIN MENU")
			)
			{
				// The screen fade and the GUI fade run at the same time; MainMenu loads the scene
				// after 0.3 s.
				StartCoroutine_Auto(
					MainMenu());
				StartCoroutine_Auto(
					GUIFade(1, 0, 0.3f));
				Instantiate(
					clickSFX,
					transform.position,
					transform.rotation
				);
			}
			GUI.EndGroup();
		}
	}

	public virtual IEnumerator MainMenu()
	{
		StartCoroutine_Auto(fadeObj.Fade(0, 1f, 0.5f));
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("mainMneu");
	}

	public virtual IEnumerator GUIFade(float start, float end, float length)
	{
		float i = 0;
		// i grows by deltaTime/length after each frame, so the loop lasts about length seconds.
		// Because it exits once i passes 1, the line after it sets the exact end value.
		while (i <= 1f)
		{
			guiAlpha = Mathf.Lerp(start, end, i);
			yield return null;
			i += Time.deltaTime * (1 / length);
		}

		guiAlpha = end;
	}

	public virtual void Main()
	{
	}
}
