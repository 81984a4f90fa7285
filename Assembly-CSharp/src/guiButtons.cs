/*
 * Turns a GUITexture into a touch button. Update checks only the first touch, and on a new touch
 * inside the texture it acts on buttonType, plays a click sound and briefly swaps in the pressed
 * image. "Restart" fades to black and reloads mainGame, "LoadLevel" starts that fade but loads at
 * once, and "Exit" quits.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
 public class guiButtons : MonoBehaviour {
    public string buttonType;
    public Texture clickedButton;
    public Texture idleButton;
    public GUITexture GUItexture;
    public fadeInOut fadeObj;
    public Transform clickSFX;
    
    public guiButtons () 
    {
    }
    
    public virtual void Start ()
    {
        fadeObj = (fadeInOut) GameObject.Find("BLACKFADE").GetComponent(typeof(fadeInOut));
        GUItexture = (GUITexture) gameObject.GetComponent(typeof(GUITexture));
    }

    public virtual void Update ()
    {
        if (Input.touchCount > 0)
        {
        Touch touch = Input.touches[0];
            // Only the Began phase counts, so holding a finger triggers the button once.
            if (touch.phase == TouchPhase.Began && GUItexture.HitTest(touch.position))
            {
                if(buttonType == "Restart" || buttonType == "LoadLevel")
                    StartCoroutine(Restart());
                    
                if(buttonType == "LoadLevel")
                    Application.LoadLevel("mainGame");
                    
                if(buttonType == "Exit")
                	Application.Quit();
                    
                Instantiate(clickSFX, transform.position, transform.rotation);
                StartCoroutine(changeTexture());
            }
        }
    }
    
    public virtual IEnumerator  Restart(){
        // The fade runs for 0.5 seconds, but the scene loads after 0.3, before the fade ends.
        StartCoroutine(fadeObj.Fade(0.0f, 1f, 0.5f));
        yield return new WaitForSeconds(.3f);
        Application.LoadLevel("mainGame");
    }
    
     public virtual IEnumerator  changeTexture(){
        GUItexture.texture = clickedButton;
        // The pressed texture shows for 0.05 seconds before the idle one returns.
        yield return new WaitForSeconds(.05f);
        GUItexture.texture = idleButton;
    }
}
