/*
 * Drifts a hazard at a fixed velocity while the game is unpaused; when the player touches it under
 * either tag, it spawns its effects where it stands and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class mineNpcMain : MonoBehaviour
{
	public Vector3 velocity;
	public Transform[] deathFX;
	
	public scoringVars scoreMain;
	
	public GameObject explosionSpriteFX;
	public GameObject explosionSFX;

	
	public virtual void  Start (){
		// Resolved by object name once; Update and the collision handler read its pause flag.
		scoreMain = (scoringVars)GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (!scoreMain.gamePaused){
			transform.position += velocity * Time.deltaTime;
		}
	}	
	
	public virtual void  OnCollisionEnter2D ( Collision2D  collision  ){
		if (!scoreMain.gamePaused){
			if (collision.gameObject.tag == "Player"){
				death();
			}
			if (collision.gameObject.tag == "Player_godMode"){
				death();
			}
		}
	}
	
	public virtual void  death (){

       // A particle quality of 0 skips only the deathFX particles; the sprite and sound effects
       // always spawn.
       if (PlayerPrefs.GetInt("gamePrefs_particleQuality") != 0){
           for (int i = 0; i < deathFX.Length; i++) {
               Instantiate(deathFX[i], transform.position, transform.rotation);
           }
       }
       
       Instantiate(explosionSpriteFX, transform.position, transform.rotation);
       Instantiate(explosionSFX, transform.position, transform.rotation);
       
       Destroy(gameObject);
	}
}
