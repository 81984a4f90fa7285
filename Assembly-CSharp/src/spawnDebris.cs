/*
 * On start, spawns one copy of each debris prefab here, flings it with random spin and a mostly
 * upward push, and records it in currentDebris. It also turns off collisions between layers 8 and
 * 9.
 */
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
public class spawnDebris : MonoBehaviour
{
	public GameObject[] debris;
	public GameObject[] currentDebris;
	
	// Use this for initialization
	public virtual void  Start (){
        addDebris();
        Physics2D.IgnoreLayerCollision(8, 9, true);
	}
	
	public virtual void Update ()
	{
	    
	}
	
	public virtual void  addDebris (){
	    for (int i = 0; i < debris.Length; i++ ) {
	        GameObject go = (GameObject)Instantiate(debris[i], transform.position, transform.rotation);
	        currentDebris = currentDebris.Concat(new GameObject[] { go }).ToArray();
	        go.rigidbody2D.AddTorque(UnityEngine.Random.Range(-300f, 300f));
	        // Int arguments select the int Range overload, so the upward push is a whole number
	        // from 200 to 599.
	        go.rigidbody2D.AddForce(new Vector2(UnityEngine.Random.Range(-100f, 100f), UnityEngine.Random.Range(200, 600)));
	    }
	}
}
