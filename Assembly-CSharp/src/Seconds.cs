/*
 * Counts whole minutes of play by adding one each time 60 seconds pass since newTime, and draws a
 * fixed labelled box.
 */
using UnityEngine;


[System.Serializable]
 public class Seconds : MonoBehaviour {

   public int newTime;

   public int timeInMinutes;

   

   public virtual void Update () {
       
       if ((Time.time - newTime)>=60)
       
       {
       timeInMinutes = timeInMinutes+1;
       
       newTime = (int)Time.time;
       
       }
       }
       
       
   public virtual void OnGUI () {

       GUI.Box(new Rect(10,10,100,90), "Loader Menu");

       }

       }
