/*
 * On start, plays one clip chosen at random from the list, unless the audio source is already
 * playing.
 */
using UnityEngine;

[System.Serializable]
public class playRandomSound : MonoBehaviour
{
    public AudioClip[] sounds;
	
	public virtual void  Start (){
		PlayRandom();
	}
	
	public virtual void  PlayRandom (){
		if (audio.isPlaying){
			return;
		}
		else
		{
			audio.clip = sounds[UnityEngine.Random.Range(0, sounds.Length)];
			audio.Play();
		}
	}
}
