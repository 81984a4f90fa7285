/*
 * Keeps this object trailing a target each frame, after other scripts have moved it in LateUpdate.
 * It eases its own yaw toward the target's yaw and its height toward the target's height plus an
 * offset. It then places itself a set distance behind the target along that eased yaw and turns to
 * face the target.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;

    public SmoothFollow()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
    }

    public virtual void LateUpdate()
    {
        // A missing or destroyed target makes the frame a no-op.
        if (!target) {
            return;
        }
        // Only the y angle is followed, so the target's pitch and roll never tilt the orbit.
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle,0);
        transform.position = target.position;
        // This steps back from the target along the eased forward axis; for example, yaw 0 and
        // distance 10 gives target minus (0,0,10).
        transform.position = transform.position - currentRotation * Vector3.forward * distance;
        Vector3 position = transform.position;
        // The damped height then replaces y, so the horizontal offset and the vertical offset are
        // set independently.
        position.y = currentHeight;
        transform.position = position;

        // Always look at the target
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
