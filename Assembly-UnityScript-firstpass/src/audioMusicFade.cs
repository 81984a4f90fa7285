/*
 * Drives the volume of an attached AudioSource. Start loads the saved music volume, and Update
 * writes the current fade level every frame and enables or disables the source from the pref_Music
 * setting. The Fade coroutine moves that level between two values over time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class audioMusicFade : MonoBehaviour
{
    public AudioSource audioSource;
    public float audioMaxVolume;
    public float audioLerpVolume;

    public virtual void Start()
    {
        // This needs an AudioSource on the same object, because later calls use it directly.
        audioSource = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
        audioSource.volume = PlayerPrefs.GetFloat("gamePrefs_musicVolume");
        audioMaxVolume = audioSource.volume;
        audioLerpVolume = audioMaxVolume;
    }

    public virtual void Update()
    {
        // Fade changes only audioLerpVolume, so its effect reaches the source through this write
        // on every frame.
        audioSource.volume = audioLerpVolume;
        if (PlayerPrefs.HasKey("pref_Music")) {
            // A stored value other than 0 or 1 leaves the enabled state unchanged.
            if (PlayerPrefs.GetInt("pref_Music") == 1) {
                audioSource.enabled = true;
            }
            if (PlayerPrefs.GetInt("pref_Music") == 0) {
                audioSource.enabled = false;
            }
        }
    }

    public virtual IEnumerator Fade(float start, float end, float length)
    {
        // The step is deltaTime divided by length, so a length of 2 at 60 fps takes about 120
        // frames; the final assignment lands exactly on end.
        for (float i = 0; i <= 1f; i += Time.deltaTime * (1 / length)) {
            audioLerpVolume = Mathf.Lerp(start, end, i);
            yield return null;
        }
        audioLerpVolume = end;
    }

    public virtual void Main()
    {
    }
}
