using UnityEngine;
[System.Serializable]
 public class FPS : MonoBehaviour {
	public float updateInterval = 0.5F;
	private float accum;
	private int frames;
	private float timeleft; 
	// Use this for initialization
	public virtual void Start () {
	    // A GUIText is required because the readout is written to it; without one the script turns
	    // itself off.
	    if(!GetComponent(typeof(GUIText))) {
            print ("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	public virtual void Update () {
        timeleft -= Time.deltaTime;
	    // Adding timeScale/deltaTime per frame and later dividing by the frame count gives the
	    // mean rate, e.g. 30 frames at 0.02 s average 50.00.
	    accum += Time.timeScale/Time.deltaTime;
	    ++frames;
	    
	    // Interval ended - update GUI text and start new interval
	    if( timeleft <= 0.0 )
	    {
            // display two fractional digits (f2 format)
	        GetComponent<GUIText>().text= string.Empty+(accum/frames).ToString("f2");
	        timeleft = updateInterval;
	        accum = 0.0F;
	        frames = 0;
	    }
	}
}
