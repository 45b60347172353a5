/*
 * Moves the object along its local forward axis at two units per second.
 */
using UnityEngine;

public class Trafficcarforward : MonoBehaviour {

    void Update ()
    {
        transform.Translate(0, 0, Time.deltaTime * 2f);
    }
}
