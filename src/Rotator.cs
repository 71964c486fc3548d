/*
 * Rotates the object about its Z axis by speed degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float speed = 5f;

    void Update ()
    {
        transform.Rotate(Vector3.forward, Time.deltaTime * speed);
    }
}
