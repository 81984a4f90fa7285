/*
 * Keeps one best score and name in PlayerPrefs for the scoringVars component on the same object.
 * Start caches that component, and each Update copies its live score and name and hands them to
 * AddScore, which writes them only when the stored score is lower or missing.
 */
using UnityEngine;
[System.Serializable]
 public class HighScore_classic : MonoBehaviour {
    public scoringVars scoringScript;
    public int currentScore;
    public string currentPlayerName;
    public int newScore;
    public string newName;
    public int oldScore;
    public string oldName;
    public bool restartScore;
    
	// Use this for initialization
	public virtual void Start () {
	   // Update reads this every frame, so a scoringVars component must be on this GameObject.
	   scoringScript = (scoringVars) gameObject.GetComponent(typeof(scoringVars));
	}
	
	// Update is called once per frame
	public virtual void Update () {
        
        
        currentScore = scoringScript.score;
        currentPlayerName =  scoringScript.playerName;
        // Called every frame, so the best score follows the running score whenever it is higher.
        AddScore(currentPlayerName, currentScore);
	}
    
    public virtual void AddScore(string name, int score)
    {
        newScore = score;
        newName = name;
        
        // The loop runs once with i = 0, so the keys are "0HScore" and "0HScoreName".
        for(var i = 0; i < 1; i++)
        {
            if (PlayerPrefs.HasKey(i+"HScore"))
            {
                // The comparison is strict, so a tie keeps the old name; for example, stored 50
                // and score 50 means nothing is written.
                if (PlayerPrefs.GetInt(i+"HScore") < newScore)
                {
                    oldScore = PlayerPrefs.GetInt(i+"HScore");
                    oldName = PlayerPrefs.GetString(i+"HScoreName");
                    PlayerPrefs.SetInt(i+"HScore", newScore);
                    PlayerPrefs.SetString(i+"HScoreName", newName);
                    newScore = oldScore;
                    newName = oldName;
                }
            }
            else
            {
                // The first call saves whatever score arrives, even 0.
                PlayerPrefs.SetInt(i+"HScore", newScore);
                PlayerPrefs.SetString(i+"HScoreName", newName);
                newScore = 0;
                newName = string.Empty;
            }
            
            // With restartScore set, each frame's save is reset at once to 0 and "HIGHSCORE".
            if (restartScore)
            {
                if(PlayerPrefs.HasKey(i+"HScore"))
                {
                    PlayerPrefs.SetInt( i+"HScore", 0);
                    PlayerPrefs.SetString(i+"HScoreName", "HIGHSCORE");
                }
                else
                {
                    break;
                }
            }
        }
    }
    
}
