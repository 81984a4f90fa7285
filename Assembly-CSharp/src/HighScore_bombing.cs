/*
 * Keeps one best bombing score and its player name in PlayerPrefs, with separate keys for local
 * and online results. Update copies the live score and name from the scoringVars on the same
 * object and clears the stored local record while restartScore is set. AddScore and AddOnlineScore
 * replace the stored entry when the new score is higher. The displaced entry is carried in
 * newScore and newName, and the loops run only for index 0.
 */
using UnityEngine;
[System.Serializable]
 public class HighScore_bombing : MonoBehaviour {
    public scoringVars scoringScript;
    public int currentScore;
    public string currentPlayerName;
    public int newScore;
    public string newName;
    public int oldScore;
    public string oldName;
    public bool restartScore;
    public bool restartOnlineScore;
    
	// Use this for initialization
	public virtual void Start () {
	   // Start must run before Update, which reads this component every frame.
	   scoringScript = (scoringVars) gameObject.GetComponent(typeof(scoringVars));
	}
	
	// Update is called once per frame
	public virtual void Update () {
        // The key prefix comes from i and is always 0, so the keys are "0HScore_bombing" and
        // "0HScoreName_bombing".
        for(var i = 0; i < 1; i++)
        {
            // The record is reset on every frame that restartScore stays true, but only once a
            // score key exists.
            if (restartScore)
            {
                if(PlayerPrefs.HasKey(i+"HScore_bombing"))
                {
                    PlayerPrefs.SetInt( i+"HScore_bombing", 0);
                    PlayerPrefs.SetString(i+"HScoreName_bombing", "HIGHSCORE");
                }
            }
        }
        
        currentScore = scoringScript.score;
        currentPlayerName =  scoringScript.playerName;
	}
    
    public virtual void AddScore(string name, int score)
    {
        newScore = score;
        newName = name;
        
        for(var i = 0; i < 1; i++)
        {
            // Only a strictly higher score replaces the stored one. For example, with 50 stored
            // and 80 given, 80 is saved and newScore becomes 50. An equal score leaves the record
            // as it is.
            if (PlayerPrefs.HasKey(i+"HScore_bombing"))
            {
                if (PlayerPrefs.GetInt(i+"HScore_bombing") < newScore)
                {
                    oldScore = PlayerPrefs.GetInt(i+"HScore_bombing");
                    oldName = PlayerPrefs.GetString(i+"HScoreName_bombing");
                    PlayerPrefs.SetInt(i+"HScore_bombing", newScore);
                    PlayerPrefs.SetString(i+"HScoreName_bombing", newName);
                    newScore = oldScore;
                    newName = oldName;
                }
            }
            else
            {
                // With no stored key yet, any score becomes the record, even 0, and the carried
                // values are cleared.
                PlayerPrefs.SetInt(i+"HScore_bombing", newScore);
                PlayerPrefs.SetString(i+"HScoreName_bombing", newName);
                newScore = 0;
                newName = string.Empty;
            }
            
            // This runs after the write above, so when restartScore is set the score just saved is
            // reset straight away to 0 and "HIGHSCORE".
            if (restartScore)
            {
                if(PlayerPrefs.HasKey(i+"HScore_bombing"))
                {
                    PlayerPrefs.SetInt( i+"HScore_bombing", 0);
                    PlayerPrefs.SetString(i+"HScoreName_bombing", "HIGHSCORE");
                }
                else
                {
                    break;
                }
            }
        }
    }
    
    // ONLINE
    
    public virtual void AddOnlineScore(string name, int score)
    {
        newScore = score;
        newName = name;
        
        // This uses the same swap as AddScore but separate keys: "0HScore_bombing_online" for the
        // score and "0HScoreName_online" for the name.
        for(var i = 0; i < 1; i++)
        {
            if (PlayerPrefs.HasKey(i+"HScore_bombing_online"))
            {
                if (PlayerPrefs.GetInt(i+"HScore_bombing_online") < newScore)
                {
                    oldScore = PlayerPrefs.GetInt(i+"HScore_bombing_online");
                    oldName = PlayerPrefs.GetString(i+"HScoreName_online");
                    PlayerPrefs.SetInt(i+"HScore_bombing_online", newScore);
                    PlayerPrefs.SetString(i+"HScoreName_online", newName);
                    newScore = oldScore;
                    newName = oldName;
                }
            }
            else
            {
                PlayerPrefs.SetInt(i+"HScore_bombing_online", newScore);
                PlayerPrefs.SetString(i+"HScoreName_online", newName);
                newScore = 0;
                newName = string.Empty;
            }
            
            if (restartOnlineScore)
            {
                if(PlayerPrefs.HasKey(i+"HScore_bombing_online"))
                {
                    PlayerPrefs.SetInt( i+"HScore_bombing_online", 0);
                    PlayerPrefs.SetString(i+"HScoreName_online", "HIGHSCORE_ONLINE");
                }
                else
                {
                    break;
                }
            }
        }
    }
    
}
