/*
 * Turns this object toward a target after each frame's updates, either easing the rotation with a
 * damped slerp or snapping at once with LookAt. Start freezes the rotation of any attached
 * rigidbody so physics does not fight the turning.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping;
    public bool smooth;

    public SmoothLookAt()
    {
        damping = 6f;
        smooth = true;
    }

    public virtual void LateUpdate()
    {
        if (target) {
            if (smooth) {
                // Look at and dampen the rotation
                var rotation = Quaternion.LookRotation(target.position - transform.position);
                // The fraction is deltaTime times damping, for example 0.016 times 6, about 0.1.
                // Each frame covers about a tenth of the remaining angle, so the turn slows as it
                // closes in.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            } else {
                // Just lookat
                transform.LookAt(target);
            }
        }
    }

    public virtual void Start()
    {
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>()) {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    public virtual void Main()
    {
    }
}
