/*
 * Holds one player's name, position and score as a plain serializable record.
 */
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class onlineScoresPlayerData
{
	
	public string playerName;
	
	public int playerPos;
	
	public int playerScore;
}
