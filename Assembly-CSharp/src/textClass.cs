using UnityEngine;

/*
 * This is a class, which will be accessed by other scripts
 * 
 * It's used to stored arrays, ie: alpha, position, etc., but for text
 * 
 * It is NOT an instance on its own
 */

[System.Serializable]
public class textClass 
{
	/// <summary>
	/// Serialized by Unity, so arrays of it can be edited in the Inspector of other scripts.
	/// </summary>
	public float textAlpha;
	public float textPos;
}
