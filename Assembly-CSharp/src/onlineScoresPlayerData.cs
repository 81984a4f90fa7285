using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these fields in the Inspector and scene data.
/// </summary>
[System.Serializable]
public class onlineScoresPlayerData {

	// Public class which stores the variables for one entry on the scoreboard.

	public string playerName;	// Name of the player.
	/// <summary>
	/// Kept as text, so scores compare and sort as strings, not numbers.
	/// </summary>
	public string playerScore;	// The players score.
	public int playerPos;		// The number, which indicates which place the player is at on the scoreboard.

}
