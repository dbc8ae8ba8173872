/*
 * Spins the object about its local Y axis at degreesPerSecond, independent of frame rate.
 */
using UnityEngine;

public class Orbit : MonoBehaviour
{
    public float degreesPerSecond = 10.0f;

    void Update()
    {
        transform.Rotate(0, degreesPerSecond * Time.deltaTime, 0);
    }
}
