/*
 * Controls a pickup ring that drifts at a constant velocity and, when a player touches it, grants
 * its effect and score, spawns feedback effects and removes itself. Start finds the shared score
 * object, and its gamePaused flag freezes both movement and pickup. The ringType string picks the
 * effect: "bombExp" keeps a list of mines that is refreshed every frame and kills them all on
 * pickup, while "tank" grants a shield.
 */
using UnityEngine;
[System.Serializable]
 public class bombingModeRing : MonoBehaviour {
    public Vector3 velocity;
    public Transform[] deathFX;

    public Transform[] powerUpKillFX;
    public scoringVars scoreMain;
    public string ringType;
    public GameObject[] bombsInScreen;
    public GameObject grabSfx;
    public fadeInOut fadeObj;

    // score
    public int scoreValue;
    public scoreTextFX scoreText;

    public shockWave_scale grabFX01;
    public shockWave_scale grabFX02;
    public Color color;
    
    public bombingModeRing () 
    {
    }
    
    public virtual void Start ()
    {
        // Both objects are found by name, so scenes must contain "scoreMain" and "BLACKFADE".
        scoreMain = (scoringVars) GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
        fadeObj = (fadeInOut) GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut));
    }

    public virtual void Update ()
    {
        if (!scoreMain.gamePaused)
        {
        transform.position = transform.position + velocity * Time.deltaTime;
        if (ringType == "bombExp")
            {
            // The mine list is refreshed every frame so the pickup acts on the mines present when
            // it is touched.
            bombsInScreen = GameObject.FindGameObjectsWithTag("Mine_npc");
            }
        }

    }

    public virtual void OnCollisionEnter2D (Collision2D collision)
    {
        if (!scoreMain.gamePaused)
        {
        if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "Player_godMode")
        {
            if (ringType == "bombExp")
            {
                collision.gameObject.SendMessage("OnBombPowerUpCollision");
                foreach (GameObject bombObj in bombsInScreen)
                {
                    if (bombsInScreen.Length != 0) //if there is at least 1 obj
                    	bombObj.SendMessage("death");
                }
            }

            if (ringType == "tank")
            	collision.gameObject.SendMessage("OnShieldCollision");
            
            // Particle effects are skipped only at the lowest quality setting of 0. The sound,
            // score and text still happen.
            if (PlayerPrefs.GetInt("gamePrefs_particleQuality") != 0) //if not low particle quality
	            for (var i = 0; i < deathFX.Length; i++) {
	               Instantiate(deathFX[i], transform.position, transform.rotation);
	            }
            
            Instantiate(grabSfx, transform.position, transform.rotation);
            scoreMain.addScore(scoreValue);

	        scoreTextFX scoreText2 = Instantiate(scoreText,transform.position,transform.rotation) as scoreTextFX;
	        shockWave_scale grabFX = Instantiate(grabFX01,transform.position,transform.rotation) as shockWave_scale;
            // Only the RGB channels are copied, so each spawned effect keeps its own alpha.
            grabFX.color.r = color.r;
            grabFX.color.g = color.g;
            grabFX.color.b = color.b;
            if(grabFX02 != null){
                shockWave_scale grabFX2 = Instantiate(grabFX02,transform.position,transform.rotation) as shockWave_scale;
                grabFX2.color.r = color.r;
                grabFX2.color.g = color.g;
                grabFX2.color.b = color.b;
                }
            
	        scoreText2.scoreAmount = scoreValue;
	        scoreText2.color.r = color.r;
	        scoreText2.color.g = color.g;
	        scoreText2.color.b = color.b;
	        // The ring is destroyed after its effects are spawned, so it can be picked up only
	        // once.
	        Destroy(gameObject);              
         }
       }
    }
}
