/*
 * Switches between two views on each camera_change call: the steering rig with its camera, or the
 * character with the back camera. The flag field tracks which view is showing, starting on the
 * steering view. The method also steps the static TutorialTraffic.cameraPressflag: when it is 2,
 * switching to the character plays the race animation and sets it to 3, while switching back sets
 * it to 1.
 */
using UnityEngine;

public class change : MonoBehaviour {

    public GameObject bike_steering;
    public GameObject bike_steering_Camera;
    public GameObject bike_Character;
    public GameObject bike_backcamera;
    private bool flag = true;
    /// <summary>
    /// Start resets both views, so each load begins on the steering view with flag true.
    /// </summary>
    void Start()
    {
        flag = true;
        bike_steering.gameObject.SetActive(true);
        bike_steering_Camera.gameObject.SetActive(true);
        bike_Character.gameObject.SetActive(false);
        bike_backcamera.gameObject.SetActive(false);
    }
    // Update is called once per frame

    void Update()
    {

    }

    public void camera_change()
    {
        if (flag)
        {
            if(TutorialTraffic.cameraPressflag==2)
            {
                bike_Character.GetComponent<Animation>().Play("race");
                TutorialTraffic.cameraPressflag = 3;
            }
            bike_steering.gameObject.SetActive(false);
            bike_steering_Camera.gameObject.SetActive(false);
            bike_Character.gameObject.SetActive(true);
            bike_backcamera.gameObject.SetActive(true);
            flag = false;
        }
        else
        {
            bike_steering.gameObject.SetActive(true);
            bike_steering_Camera.gameObject.SetActive(true);
            bike_Character.gameObject.SetActive(false);
            bike_backcamera.gameObject.SetActive(false);
            flag = true;
            if(TutorialTraffic.cameraPressflag==2)
            {
                TutorialTraffic.cameraPressflag = 1;
            }
        }

    }
}
