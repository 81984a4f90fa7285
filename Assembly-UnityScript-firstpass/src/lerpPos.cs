/*
 * While lerpPosBool is set, places the object at a fixed x, with z 0, and a y blended between two
 * values.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class lerpPos : MonoBehaviour
{
	public float posY01;
	public float posY02;
	public float posY03;
	public bool lerpPosBool;
	public Vector3 position;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		position = transform.position;
		if (lerpPosBool)
		{
			// Mathf.Lerp clamps Time.time to 0..1, so y reaches posY02 one second after startup
			// and stays there.
			transform.position = new Vector3(-0.5388714f, Mathf.Lerp(posY01, posY02, Time.time), 0);
		}
	}

	public virtual void Main()
	{
	}
}
