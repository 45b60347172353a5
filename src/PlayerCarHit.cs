/*
 * Handles the player hitting traffic above speed 100. In one-way endless mode it ends the run by
 * zeroing Timeee_1way's timer; otherwise it plays a three second crash scene and then hands
 * control back with the brakes applied.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerCarHit : MonoBehaviour {

    public GameObject Bike;
    public GameObject bikeinside;
    public GameObject DashboardCamera;
    public GameObject Topcamera;
    public GameObject AccidentCamera;
    public GameObject Game;
    public Button gas_btn;

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {



    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Traffic" && RCCUIDashboardDisplay.speed_bike > 100f)
        {
            if (Player1endlesshit.flag_1endless)
            {
                Timeee_1way.flag = true;
                Timeee_1way.timeLeft = 0;
            }
            else
            {

                Topcamera.gameObject.SetActive(false);
                bikeinside.gameObject.SetActive(false);
                DashboardCamera.gameObject.SetActive(false);
                AccidentCamera.gameObject.SetActive(true);
                Bike.gameObject.SetActive(true);
                Game.gameObject.SetActive(false);
                AccelerometerInput.flag = false;
                // Score mode 10 makes Timee stop adding cash and distance while still showing the
                // current totals; gamePanel sets the mode back to 0.
                Timee.score_flag = 10;
                StopCar.stopcarfalg = 1;
                GetComponent<RCCCarControllerV2>().enabled = false;

                Bike.GetComponent<Animation>().Play("survive");
            
                // Invoke runs on scaled time, so gamePanel fires only if time is not frozen during
                // these 3 seconds.
                Invoke("gamePanel", 3f);
            }


        }


    }
    public void gamePanel()
        
    {
        

     
            Game.gameObject.SetActive(true);
            AccelerometerInput.flag = true;
        Timee.score_flag = 0;
        GetComponent<RCCCarControllerV2>().enabled = true;
            StopCar.stopcarfalg = 2;
        // Full brake and handbrake inputs are set as the controller is re-enabled, so both brakes
        // hold the car when control returns.
        GetComponent<RCCCarControllerV2>().brakeInput =1;
        GetComponent<RCCCarControllerV2>().handbrakeInput = 1;


    }
}
