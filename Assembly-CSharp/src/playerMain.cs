using UnityEngine;

/// <summary>
/// The bot, on the object "Flappy" tagged "Player". It hovers until the first flap, then falls and
/// flaps; falling off the bottom of the screen or hitting a mine ends the game.
/// </summary>
[System.Serializable]
public class playerMain : MonoBehaviour
{
	public Vector3 velocity;
	public float gravity;
	public float flapSpeed;
	
	public scoringVars scoreMain;
	
	public virtual void  Start (){
		scoreMain = (scoringVars)GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Once the game is over the bot is out of play: rings and mines only touch the "Player" tags,
		// and the timer stops, so YOUR TIME shows how long the game lasted. Classic has no timer.
		if (scoreMain.gameOver && tag != "Untagged"){
			tag = "Untagged";
			GameObject timer = GameObject.Find("GUI_TIMER");
			if (timer != null) ((guiScore)timer.GetComponent(typeof(guiScore))).countTime = false;
		}
		if (scoreMain.gamePaused || scoreMain.gameOver){
			return;
		}
		// A click, a touch or Space flaps, and the first flap starts the game.
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)){
			velocity.y = flapSpeed;
			scoreMain.gameStarted = true;
		}
		if (scoreMain.gameStarted){
			velocity.y -= gravity * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
			if (Camera.main.WorldToScreenPoint(transform.position).y < 0){
				scoreMain.gameOver = true;
			}
		}
	}
	
	/// <summary>
	/// A mine ends the game, unless a shield is on: then the shield is spent instead.
	/// </summary>
	public virtual void  OnCollisionEnter2D ( Collision2D  collision  ){
		if (collision.gameObject.tag == "Mine_npc"){
			if (tag == "Player_godMode"){
				tag = "Player";
			}
			else{
				scoreMain.gameOver = true;
			}
		}
	}
	
	public virtual void  OnShieldCollision (){
		tag = "Player_godMode";
	}
	
	// The bomb ring blows up the mines itself; the bot only receives its message.
	public virtual void  OnBombPowerUpCollision (){
	}
}
