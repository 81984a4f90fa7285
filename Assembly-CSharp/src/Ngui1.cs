/*
 * Draws two 200-by-50 textured buttons centred horizontally with the given skin. Their tops are
 * 100 and 25 pixels above screen centre, leaving a 25-pixel gap, and each click only writes a log
 * line.
 */
using UnityEngine;
[System.Serializable]
 public class Ngui1 : MonoBehaviour {
    public GUISkin MiSkin;
    public Texture MiTextura;
    public Texture ButtonTexture;
    public int numPresiones;
    
    public virtual void OnGUI(){
        
       GUI.skin = MiSkin;
       
       if(GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) - 100, 200, 50),MiTextura))
       {
       
           Debug.Log("Clikeado");
       
       }
       
       if(GUI.Button(new Rect((Screen.width/2)-100, (Screen.height/2)-25, 200, 50),ButtonTexture))
       {
       
           Debug.Log("Clikeado 2");
       
       }
    }
}
