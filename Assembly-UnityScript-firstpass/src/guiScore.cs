/*
 * Each frame, unless the scoring component reports the game paused, writes one value into the
 * attached GUIText, chosen by counterType: the live score, a high score or name read from
 * PlayerPrefs, or a running minutes:seconds timer. Start must run first, since Update relies on
 * the scoringVars found on the "scoreMain" object and on the GUIText.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class guiScore : MonoBehaviour
{
	public GUIText counterText;
	public int score;
	public int currentScore;
	public scoringVars scoringScript;
	public float scoreLerpSpeed;
	public string counterType;
	public string playerName;
	public bool countTime;
	public float timerSeconds;
	public float timerMinutes;
	private int expMultiplier;
	private int currentExpMultiplier;

	public guiScore()
	{
		// With "none", no branch in Update matches, so the text is never written.
		counterType = "none";
		countTime = true;
	}

	public virtual void Start()
	{
		scoringScript = (scoringVars)GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
		counterText = (GUIText)gameObject.GetComponent(typeof(GUIText));
	}

	public virtual void Update()
	{
		if (!scoringScript.gamePaused)
		{
			if (counterType == "score")
			{
				currentScore = scoringScript.score;
				counterText.text = $"{currentScore:00}";
			}
			if (counterType == "highScore_score_classic")
			{
				score = PlayerPrefs.GetInt("0HScore");
				counterText.text = $"{score:00}";
			}
			if (counterType == "highScore_score_bombing")
			{
				score = PlayerPrefs.GetInt("0HScore_bombing");
				counterText.text = $"{score:00}";
			}
			if (counterType == "highScore_name")
			{
				playerName = PlayerPrefs.GetString("0HScoreName");
				counterText.text = playerName;
			}
			if (counterType == "timer")
			{
				if (countTime)
				{
					timerSeconds += Time.deltaTime;
				}
				// Seconds wrap at 59.5 rather than 60: with the rounding "00" format, 59.4 still
				// shows 59, and the next frame past 59.5 shows the new minute with 00. Only one
				// minute is added per frame, and any seconds over the limit are dropped.
				if (timerSeconds >= 59.5f)
				{
					timerSeconds = 0;
					timerMinutes += 1;
				}
				counterText.text = $"{timerMinutes:0}:{timerSeconds:00}";
			}
		}
	}

	public virtual void Main()
	{
	}
}
