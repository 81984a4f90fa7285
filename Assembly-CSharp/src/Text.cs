using UnityEngine;
[System.Serializable]
 public class Text : MonoBehaviour {


     // Calculate a font size from the screen size.
     
     public virtual void Start () {
         GUIText guiText = (GUIText) GetComponent(typeof(GUIText));
         guiText.fontSize = Mathf.Min(Screen.height, Screen.width) / 20;
     }
}
