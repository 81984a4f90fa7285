/*
 * Starts time at 1 and adds one every second while it is nonzero, showing the survived time in a
 * box.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
 public class Timer : MonoBehaviour {
    public int time;
	// Use this for initialization
	public Timer () {
	time = 1;
	}
	public virtual IEnumerator Start () {
	while (time !=0){
	yield return new  WaitForSeconds(1);
	time++;
	}
	}
	
	public virtual void OnGUI () {
	GUI.Box(new Rect(0,0,150,30), "Tiempo Sobrevivido: " + time);
	}
}
