/*
 * Spins the object every frame at a per-axis rate in degrees per second, with all three axes
 * reversed for a random half of instances.
 */
using UnityEngine;

[System.Serializable]
public class rotateObj : MonoBehaviour
{
    public Vector3 rotationVector;
    public bool pickPositiveOrNegative;
    public int pick;

    // Use this for initialization
    public virtual void Start ()
    {
        // The int overload of Range excludes its max, so pick is 0 or 1.
        pick = Random.Range(0, 2);
        if (pick == 1){
            rotationVector= new Vector3(
                -rotationVector.x,
                -rotationVector.y,
                -rotationVector.z
                );
        }
    }
	
    // Update is called once per frame
    public virtual void Update ()
    {
        transform.Rotate(
            rotationVector.x * Time.deltaTime,
            rotationVector.y * Time.deltaTime,
            rotationVector.z * Time.deltaTime
            );
    }
}
