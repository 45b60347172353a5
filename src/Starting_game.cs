/*
 * Sets up a race when the scene starts. It resumes game time, switches the car to accelerometer
 * steering, hides the RCC object, plays the bike's "race" animation and resets several shared
 * static flags.
 */
using UnityEngine;

public class Starting_game : MonoBehaviour
{
    public GameObject car;
    public GameObject RCC;
    public GameObject Bike;
    public static bool nitro_flag = false;
    // Start is called before the first frame update
    void Start()
    {
        nitro_flag = true;

        // Forces normal game speed even if time was left paused at 0.
        Time.timeScale = 1;
        car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        AccelerometerInput.flag = true;
        AccelerometerInput.flaging = true;
        RCC.gameObject.SetActive(false);
        Bike.GetComponent<Animation>().Play("race");

        Player1endlesshit.flag_1endless = false;
    }

    // Update is called once per frame
    void Update()
    {



    }
}
