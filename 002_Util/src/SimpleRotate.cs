/*
 * Spins its object about axis in local space by speed degrees per second.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    public Vector3 axis = Vector3.forward;

    public float speed = -90f;

    private void Update()
    {
        transform.Rotate(axis, Time.deltaTime * speed, Space.Self);
    }
}
