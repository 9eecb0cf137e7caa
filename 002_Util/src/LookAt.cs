using UnityEngine;

/// <summary>
/// Turns the object every frame so it faces its target the way the target looks at it: the
/// object's forward runs from the target to the object and its up follows the target's up. With
/// the camera as target, a UI label stays square to the screen (see Billboard).
/// </summary>
public class LookAt : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (!target)
        {
            return;
        }

        Vector3 forward = transform.position - target.position;
        if (forward.sqrMagnitude <= 0f)
        {
            return;
        }
        transform.rotation = Quaternion.LookRotation(forward, target.up);
    }
}
