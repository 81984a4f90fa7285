using UnityEngine;
[System.Serializable]
 public class Text : MonoBehaviour {


     // Calculate a font size from the screen size.
     
     public virtual void Start () {
         GUIText guiText = (GUIText) GetComponent(typeof(GUIText));
         // Any screen under 2000 pixels on its shorter side gives 0 from this integer division.
         guiText.fontSize = Mathf.Min(Screen.height, Screen.width) / 2000;
     }
}
