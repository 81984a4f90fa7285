/*
 * Shows a floating "+score" popup that grows toward size 55. After 1.5 s it drifts upward and
 * fades, and it is destroyed after 2.3 s or once it has faded. Update converts the world position
 * into screen coordinates, and OnGUI draws the label there, with an outline in color02 drawn
 * before the main text.
 */
using UnityEngine;

[System.Serializable]
public class scoreTextFX : MonoBehaviour
{
    public GUIStyle textStyle;
    public int scoreAmount;
    public Color color;
    public Color color02;
    
    public Vector2 screenPos;
    public float timer;
    public float textSize;

	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Scaling the lerp by frame time eases the size toward 55 quickly; at 60 fps each frame
		// closes a quarter of the remaining gap.
		textSize = Mathf.Lerp(textSize, 55, Time.deltaTime * 15);
		timer += Time.deltaTime;
		
		if (timer > 1.5F)
		{
			color.a = Mathf.Lerp(color.a, 0, Time.deltaTime * 15);
			color02.a = Mathf.Lerp(color02.a, 0, Time.deltaTime * 15);
			
			transform.position = new Vector3(transform.position.x, transform.position.y+0.05F, transform.position.z);
		}		
		
		// Destruction comes at 2.3 s or as soon as fading has pushed alpha below 0.2, whichever
		// happens first.
		if (timer > 2.3F || color.a < 0.2F)
		{
			Destroy(gameObject);
		}
		
		screenPos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z - transform.position.z));
	}
	
	public virtual void  OnGUI (){
		// mobile rescaling
		float iphoneScreenX = 546.0F;
		float iphoneScreenY = 960.0F;
		
     	Vector3 MobileRescalingTransform = new Vector3();
     	// Scales the GUI against a 546x960 reference layout; on a 1092x1920 screen both factors
     	// are 2.
     	MobileRescalingTransform.x = Screen.width / iphoneScreenX;
     	MobileRescalingTransform.y = Screen.height / iphoneScreenY;
     	MobileRescalingTransform.z = 1;
		
     	//Compute the transformation
     	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, MobileRescalingTransform);
	     	
	        GUI.Label(new Rect(screenPos.x - textSize/2, Screen.height - screenPos.y - textSize/2, 100, 50), "+" + scoreAmount, textStyle);
	        textStyle.normal.textColor = color02;
	        textStyle.fontSize=(int)textSize;
	        // At interface quality 0 or below, four copies in color02, offset two pixels left,
	        // right, up and down, form an outline beneath the main label.
	        if (PlayerPrefs.GetInt("gamePrefs_interfaceQuality") <= 0){
		        GUI.Label(new Rect(screenPos.x - textSize/2+2, Screen.height - screenPos.y - textSize/2, 100, 50), "+" + scoreAmount, textStyle);
		        GUI.Label(new Rect(screenPos.x - textSize/2-2, Screen.height - screenPos.y - textSize/2, 100, 50), "+" + scoreAmount, textStyle);
		        GUI.Label(new Rect(screenPos.x - textSize/2, Screen.height - screenPos.y - textSize/2+2, 100, 50), "+" + scoreAmount, textStyle);
		        GUI.Label(new Rect(screenPos.x - textSize/2, Screen.height - screenPos.y - textSize/2-2, 100, 50), "+" + scoreAmount, textStyle);
	        }
	        textStyle.normal.textColor = color;
	        textStyle.fontSize=(int)textSize;
	        GUI.Label(new Rect(screenPos.x - textSize/2, Screen.height - screenPos.y - textSize/2, 100, 50), "+" + scoreAmount, textStyle);
	}
}
