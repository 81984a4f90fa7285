/*
 * Fades the alpha of either a GUIText or a GUITexture between two levels over a duration, chosen
 * by the type string "text" or "texture". When fadeOnStart is set, Start waits delay seconds and
 * then runs Fade to completion. Only alpha is changed, and the colour's other channels are kept.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fadeInOut : MonoBehaviour
{
    public GUITexture myGUItexture;
    public GUIText GUItext;
    public float duration;
    public float delay;
    public string type;
    public float startLevel;
    public float endLevel;
    public GUITexture blackFade;
    public GUITexture greenFade;
    public GUITexture orangeFade;
    public bool fadeOnStart;

    public fadeInOut()
    {
        // endLevel defaults to 0, so with the defaults a fade on start goes from opaque to
        // transparent.
        startLevel = 1f;
    }

    public virtual IEnumerator Start()
    {
        if (fadeOnStart) {
            yield return new WaitForSeconds(delay);
            yield return StartCoroutine_Auto(Fade(startLevel, endLevel, duration));
        }
    }

    /// <summary>
    /// The parameters shadow the fields of the same names, so Fade uses the values passed in, not
    /// the inspector values.
    /// </summary>
    public virtual IEnumerator Fade(float startLevel, float endLevel, float duration)
    {
        // Duration 0.5 at 60 fps fades over about 30 frames, then endLevel is set; duration 0
        // shows startLevel for one frame, then endLevel.
        float speed = 1f / duration;
        // Any other type value skips both branches, so the coroutine ends at once.
        if (type == "text") {
            for (float i = 0; i < 1f; i += Time.deltaTime * speed) {
                float alpha = Mathf.Lerp(startLevel, endLevel, i);
                Color textColor = GUItext.color;
                textColor.a = alpha;
                GUItext.color = textColor;
                yield return null;
            }
            Color textEndColor = GUItext.color;
            textEndColor.a = endLevel;
            GUItext.color = textEndColor;
        }
        if (type == "texture") {
            for (float t = 0; t < 1f; t += Time.deltaTime * speed) {
                float alpha = Mathf.Lerp(startLevel, endLevel, t);
                Color textureColor = myGUItexture.color;
                textureColor.a = alpha;
                myGUItexture.color = textureColor;
                yield return null;
            }
            Color textureEndColor = myGUItexture.color;
            textureEndColor.a = endLevel;
            myGUItexture.color = textureEndColor;
        }
    }

    public virtual void Main()
    {
    }
}
