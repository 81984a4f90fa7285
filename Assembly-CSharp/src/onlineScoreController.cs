using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Talks to the online score server. testArray holds its answer: entries 0-9 the top ten scores,
/// 10-19 their names, then the player's position and the number of players.
/// </summary>
[System.Serializable]
public class onlineScoreController : MonoBehaviour
{
    public string serverUrl;
    public int score;
    public float gameTime;
    public bool hasConnectivity;
    public string[] testArray = new string[22];
    public WWW hs_get;

	// Use this for initialization
	public virtual IEnumerator Start (){
		for (int i = 0; i < testArray.Length; i++)
			testArray[i] = string.Empty;
		yield return StartCoroutine(GetScores());
	}
	
	/// <summary>
	/// Asks for the top ten and the position of the player stored under currentPlayerName.
	/// </summary>
	public virtual IEnumerator GetScores (){
		hs_get = new WWW(serverUrl + "?name=" + Uri.EscapeDataString(PlayerPrefs.GetString("currentPlayerName")));
		yield return hs_get;
		
		hasConnectivity = hs_get.error == null;
		if (hasConnectivity)
			testArray = hs_get.text.Split('\n');
	}
	
	public virtual IEnumerator PostScores (){
		WWWForm form = new WWWForm();
		form.AddField("name", PlayerPrefs.GetString("currentPlayerName"));
		form.AddField("score", score);
		form.AddField("time", gameTime.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
		WWW hs_post = new WWW(serverUrl, form);
		yield return hs_post;
		
		hasConnectivity = hs_post.error == null;
	}
}
