/*
 * Sets up the one-way endless mode at scene start: unfreezes time, switches the car to tilt
 * steering, enables AccelerometerInput (flaging stops it from refreezing time), hides the RCC
 * object and the stunts button, and sets flag_1endless, which NearRightMiss and PlayerCarHit check
 * to route points and crashes to Timeee_1way.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player1endlesshit : MonoBehaviour {
    public GameObject car;
    public GameObject RCC;
    public GameObject Bike;
    public GameObject stuntsBtn;
    public static bool flag_1endless = false;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        AccelerometerInput.flag = true;
        AccelerometerInput.flaging = true;
        RCC.gameObject.SetActive(false);
        Bike.GetComponent<Animation>().Play("race");
        flag_1endless = true;
        //disable stunts for 1 WAY ENDLESS
        stuntsBtn.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
