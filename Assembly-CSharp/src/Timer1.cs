using UnityEngine;
[System.Serializable]
 public class Timer1 : MonoBehaviour {
    public float timer;
    public int numPresiones;
    public bool cf;
    public bool juegoIniciado1;
    private bool juegoTerminado1;
    
    public Timer1() {
     // Counts down from 300; at zero or less the text stays as it was.
     timer = 300;
    }
	
	// Update is called once per frame
	public virtual void Update () {
        
        if (juegoIniciado1)
        {
        timer = timer - Time.deltaTime; 
         if (timer <= 0)
        
         {
            
            //Que no hace nada
            
         }
         else
         {
		// Shown with no decimals, e.g. 287.6 appears as "288".
		guiText.text = timer.ToString ("F0");
		}
		}
		}
		
    public virtual void Main() {
        // A tap, click, Space, or a positive numPresiones starts the timer; later calls only set
        // cf again.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0) || numPresiones > 0){
        if (!juegoIniciado1 )
        {
        juegoIniciado1 = true;
		}
        cf = true; 
    }}
}
