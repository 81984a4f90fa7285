/*
 * Connects the game to an online score controller. Each frame it pushes the game time down to the
 * controller and, while connected, copies the controller's flat string array into the leaderboard
 * rows and the player's own rank and total. Fetching and posting run as coroutines on the
 * controller.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class leaderboardScoresPlayerData
{
    public string playerName;
    public int playerPos;
    public string playerScore;
}

[System.Serializable]
public class onlineScoresCommunicator : MonoBehaviour
{
    public onlineScoreController onlineScoreSc;
    public bool hasConnectivity;
    public string scoresTest;
    public float gameTime;
    public string playerGlobalPos;
    public string playerGlobalAmount;
    public leaderboardScoresPlayerData[] onlineScore_PlayerClass;

	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    onlineScoreSc.gameTime = gameTime;
	    hasConnectivity = onlineScoreSc.hasConnectivity;
		
		if (hasConnectivity)
		{
		    // The final two array entries feed the player's own position and total.
		    playerGlobalPos = onlineScoreSc.testArray[onlineScoreSc.testArray.Length-2];
		    playerGlobalAmount = onlineScoreSc.testArray[onlineScoreSc.testArray.Length-1];
			
			for (int i = 0; i < onlineScore_PlayerClass.Length; i++) 
			{
				// Row i takes its score from index i and its name from index i+10.
				onlineScore_PlayerClass[i].playerScore = onlineScoreSc.testArray[i];
				onlineScore_PlayerClass[i].playerName = onlineScoreSc.testArray[(i+10)];
			}
		}
	}
	
	public virtual IEnumerator GetOnlineScores (){
		if (hasConnectivity)
		{
		    yield return StartCoroutine(onlineScoreSc.GetScores());
			
			scoresTest = onlineScoreSc.hs_get.text;
		}
	}
	
	public virtual void  UploadScore ( int  score  ){
		onlineScoreSc.score = score;
		StartCoroutine(onlineScoreSc.PostScores());
	}
}
