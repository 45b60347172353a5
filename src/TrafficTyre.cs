using UnityEngine;

public class TrafficTyre : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Spins the tyre about its local X axis by deltaTime degrees per frame, about one degree
        // per second.
        transform.Rotate(Time.deltaTime, 0, 0);
        transform.Rotate(0, Time.deltaTime, 0, Space.World);
    }
}
