using UnityEngine;

/*
 * This is a class, which will be accessed by other scripts
 * 
 * It's used to stored arrays, ie: alpha, position, etc., but for text
 * 
 * It is NOT an instance on its own
 */

[System.Serializable]
public class textClass02 
{
	/// <summary>
	/// Plain data with no behaviour; other scripts decide how these fields are used.
	/// </summary>
	public bool negativeEnd;
	public float textAlpha;
	public float textPos;
	public float textPos01;
	public float textPos02;
	public float textPos03;
	public float textPos04;
}
