using UnityEngine;
[System.Serializable]
 public class destroyTime : MonoBehaviour {
    public float lifeTime;
    public float currentTime;
    public bool spawnObjectsOnStart;
    public Transform[] objectsToSpawn;
    public scoringVars scoringMain;
    
    public destroyTime () 
    {
    }
    
    public virtual void Start ()
    {
        GameObject scoreMainObject = GameObject.Find("scoreMain");
        if (scoreMainObject != null)
            scoringMain = (scoringVars) scoreMainObject.GetComponent(typeof(scoringVars));
        if (spawnObjectsOnStart)
        {
            for (var i = 0; i < objectsToSpawn.Length; i++) 
	        {
	           Instantiate(objectsToSpawn[i], transform.position, transform.rotation);
	        }
        }
    }
    
    public virtual void Update ()
    {
        // With no "scoreMain" in the scene, time runs always; with it, pause halts the countdown.
        if(scoringMain == null) //if the object doesn't exist, keep counting time
            currentTime = currentTime + Time.deltaTime;
        else { //the object exists
            if (!scoringMain.gamePaused) //Game is not paused
                currentTime = currentTime + Time.deltaTime;
        }

        // A lifeTime of zero or less removes the object on its first frame.
        if (currentTime >= lifeTime)
        {
            Destroy(gameObject);
        }
    }
}
