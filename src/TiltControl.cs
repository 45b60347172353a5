/*
 * Runs the tilt step of the driving tutorial once the static flag is raised. Each physics step
 * flattens the rotation, slides the object sideways by the device's x acceleration and latches
 * firm tilts right and left. Once both are latched, it disables the car controller, reports the
 * step done to TutorialTraffic and carForwardTut, and clears flag a second later.
 */
using UnityEngine;

public class TiltControl : MonoBehaviour
{
    private Vector3 dir = Vector3.zero;
    public float speed = 1000;
    public bool rights = false;
    public bool leftss = false;
    public GameObject DashboardCamera;
    public static bool flag = false;
    public static bool flaging = false;
    public static bool flag_bike=false;
    public GameObject Bike;
 
    void Start()
    {

    }
 
    void Update()
    {

    }
 
    void FixedUpdate()
    {
        if (flag == true)
        {
            Quaternion temp = transform.rotation;
            temp.z = 0;
            temp.y = 0;
            transform.rotation = temp;

            GetComponent<RCCCarControllerV2>().enabled = true;

            if (Input.acceleration.x > 0.01f)
            {
                dir.x = Input.acceleration.x;
                if (Input.acceleration.x > 0.08f)
                    rights = true;
                // Sideways speed is acceleration times 20 per second, so at x = 0.1 and a 0.02 s
                // step it moves 0.04 units.
                transform.Translate(Input.acceleration.x * 20 * Time.deltaTime, 0, 0);

            }
            if (Input.acceleration.x < -0.01f)
            {
                dir.x = Input.acceleration.x;
                if (Input.acceleration.x < -0.08f)
                    leftss = true;
                transform.Translate((Input.acceleration.x * 20) * Time.deltaTime, 0, 0);

            }

            // rights and leftss are never reset here, so this block repeats each step until Off123
            // clears flag.
            if (rights == true && leftss == true)
            {
                GetComponent<RCCCarControllerV2>().enabled = false;
                transform.Translate(0*Time.deltaTime, 0, 0);
                TutorialTraffic.tiltPressflag = 2;
                Invoke("Off123", 1f);
                carForwardTut.carmoveflag = 3;
            }
        }
     
   }
    public void Off123()
    {
        flag = false;

    }
 
    void camera_center()
    {
        DashboardCamera.transform.Rotate(0  ,0  ,0);
    }
}
