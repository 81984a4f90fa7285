/*
 * Shows the mesh only while the saved gamePrefs_bgQuality is 1. A missing key reads as 0, which
 * hides the mesh.
 */
using UnityEngine;
[System.Serializable]
 public class bgController : MonoBehaviour {
 
 private MeshRenderer meshRend;
     public virtual void Start ()
     {   
         meshRend = (MeshRenderer)GetComponent(typeof(MeshRenderer));
     }

     public virtual void Update ()
     {
        if (PlayerPrefs.GetInt("gamePrefs_bgQuality") == 1)
        { meshRend.enabled = true; } else { meshRend.enabled = false;}
    }
    }
