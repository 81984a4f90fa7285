using UnityEngine;

[System.Serializable]
public class musicSetVolume : MonoBehaviour
{
    public AudioSource audioSource;
    public bool setOnUpdate= false;

	// Use this for initialization
	public virtual void  Start (){
        audioSource = (AudioSource)GetComponent(typeof(AudioSource));		
		// Reads the stored music volume once; keys never saved return 0, so the music starts
		// silent.
		audioSource.volume = PlayerPrefs.GetFloat("gamePrefs_musicVolume");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Enable to follow live volume changes, such as from a settings slider.
		if (setOnUpdate){
			audioSource.volume = PlayerPrefs.GetFloat("gamePrefs_musicVolume");
		}
	}
}
