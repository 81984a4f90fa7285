/*
 * Shows a texture for five seconds, then fades it out and hides it. Start sets the colour to
 * opaque white and waits on FadeOutAfterTime, which calls Fade after the delay. OnGUI draws the
 * texture tinted by that colour only while showGUI is set.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
 public class GUITextureD : MonoBehaviour {
    	// Use this for initialization
     public bool showGUI;
     public Texture2D first;
     public Color color = new Color();
     
	 public virtual IEnumerator Start () {
        color = Color.white;
        yield return  StartCoroutine(FadeOutAfterTime(5));
	}

    public virtual void OnGUI()
    {
        if (showGUI)
         {  
            GUI.color = color;
            GUI.DrawTexture(new Rect(450, 175, 375, 250), first, ScaleMode.ScaleToFit, true);    
         }
    }
    
    
    
    public virtual IEnumerator FadeOutAfterTime(float time)
    {
        yield return  new WaitForSeconds(time);
        yield return  StartCoroutine(Fade());
    }
    
    public virtual IEnumerator Fade()
    {
        while (color.a > 0)
        {
            // Alpha drops by the frame time, so going from 1 to 0 takes about one second. Alpha is
            // then reset to 1 so a later showing starts opaque.
            color.a -= Time.deltaTime;
            yield return null;
        }
        showGUI = false;
        color.a = 1;
        
    }
}
