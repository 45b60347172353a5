/*
 * Steers the rider sideways from device tilt and picks the bike's lean animation, but only while
 * the static flag is true, which other scripts set and clear on start, crash, pause and game over.
 * Update freezes the whole game by forcing the time scale to zero every frame until the static
 * flaging is set, so a scene using this component must set flaging true, as Player1endlesshit does
 * in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccelerometerInput : MonoBehaviour {

	// Declarations
	Vector3 dir   = Vector3.zero;
    public static bool flag = false;
    /// <summary>
    /// While false, Update keeps Time.timeScale at 0 on every frame, overriding any other script
    /// that tries to unfreeze time.
    /// </summary>
    public static bool flaging;
    public GameObject DashboardCamera;
    /// <summary>
    /// //added ref for bike//
    /// </summary>
    public static bool flag_bike;
    public GameObject Bike;

    public float speed = 1000f;
	
	// Use this for initialization
	void Start () {
        Bike.GetComponent<Animation>().Play("race");
    }
	
	// Update is called once per frame
	void Update () {
        if (!flaging)
        {
            Time.timeScale = 0;
        }
    }
    void FixedUpdate()
    {
        // ACCELEROMETER //
      

        if (flag == true)
        {

            {

                Quaternion t = transform.rotation;
                t.z = 0;
                t.y = 0;
                transform.rotation = t;
              

                // Tilt within plus or minus 0.01 is a dead zone: neither branch runs, so the bike
                // neither moves nor changes animation.
                if (Input.acceleration.x > 0.01f)
                {
                    dir.x = Input.acceleration.x;
                    // A strong tilt over 0.08 plays the lean animation, while a gentle tilt queues
                    // "race" so the current clip finishes before the straight pose returns.
                    if (Input.acceleration.x > 0.08f)
                    {
                        Bike.GetComponent<Animation>().Play("turn right");
                    }
                    else
                    {
                        Bike.GetComponent<Animation>().PlayQueued("race");
                    }

                    // Sideways speed is tilt times 20 units per second; for example a tilt of 0.5
                    // with a 0.02 s step moves 0.2 units right, and negative tilt in the next
                    // block moves left the same way.
                    transform.Translate(Input.acceleration.x * 20 * Time.deltaTime, 0, 0);
                }

                if (Input.acceleration.x < -0.01f)
                {
                    dir.x = Input.acceleration.x;
                    if (Input.acceleration.x < -0.08f)
                    {
                        Bike.GetComponent<Animation>().Play("turn left");
                    }
                    else
                    {
                        Bike.GetComponent<Animation>().PlayQueued("race");
                    }

                    transform.Translate(Input.acceleration.x * 20 * Time.deltaTime, 0, 0);
                }
                else
                {
                }
            }
        }
    }

    void camera_center()
    {
        DashboardCamera.transform.Rotate(0f, 0f, 0f);
    }

}
