/*
 * Grows a ring from zero to maxRadius over duration seconds while its tint fades from color to
 * black. It can follow the object named Flappy, and it destroys itself once it reaches full size.
 */
using UnityEngine;
using System;

[System.Serializable]
public class shockWave_scale : MonoBehaviour
{
    public float maxRadius= 20;
    public float duration= 2;
    public Color color ;
    public Color currentColor ;

    public float currentScale;
    public bool followPlayer;
    float time;
    GameObject player;

	// Use this for initialization
	public virtual void Start ()
	{
	
	}

	// Update is called once per frame
	public virtual void Update ()
	{
	    if (followPlayer == true)
        {
            player = GameObject.Find("Flappy");
            transform.position = player.transform.position;
        }
        currentScale = transform.localScale.x;

        if (time > duration)
        time = 0;

        time += Time.deltaTime;

        transform.localScale = Vector3.one * (time / duration) * maxRadius;
        currentColor = Color.Lerp(Color.black, color, 1- Mathf.Clamp01(time / duration));

        renderer.material.SetColor("_TintColor", currentColor);

        // currentScale holds the previous frame's scale, so removal happens one frame after the
        // scale passes maxRadius.
        if (currentScale >= this.maxRadius)
            Destroy(this.gameObject);
	}
}
