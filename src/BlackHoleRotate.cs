/*
 * Spins its object around Z by a fixed angle every frame.
 */
using UnityEngine;

public class BlackHoleRotate : MonoBehaviour
{
    public float rotationSpeed = 0.25f;

    void Update ()
    {
        this.transform.Rotate(0, 0, rotationSpeed);
    }
}
