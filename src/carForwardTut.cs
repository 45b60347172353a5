/*
 * Moves the tutorial car according to the static carmoveflag. Value 1 drives forward at 10 units
 * per second and reports the race step, 2 reports braking and stops the car after 0.1 s, and 3,
 * set by TiltControl, holds the car still.
 */
using UnityEngine;

public class carForwardTut : MonoBehaviour {
	private bool playOnce = true;
	public static int carmoveflag=0;

	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so the step is reset on start.
		carmoveflag = 0;
		playOnce = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (carmoveflag == 1) {
			TutorialTraffic.RacePressflag = 1;
			Time.timeScale = 1.0f;
			transform.Translate (0 * Time.deltaTime, 0, 1 * Time.deltaTime * 10);
		}
		else if (carmoveflag == 2) {
			TutorialTraffic.BrakeeePressflag = 1;
			TutorialTraffic.RacePressflag = 0;
			transform.Translate (0 * Time.deltaTime, 0, 1 * Time.deltaTime * 10);
			// The IsInvoking check stops a new brakeapply from being queued on every frame.
			if (!IsInvoking ("brakeapply"))
				Invoke ("brakeapply", 0.1f);
		} 
		else if (carmoveflag == 3) {
			transform.Translate (0 * Time.deltaTime, 0, 0);
		}
	}
	public void carrace(){
		carmoveflag = 1;
	}
	public void brakecar(){
		if (playOnce == true) {
			carmoveflag = 2;
			playOnce = false;
		}

	}
	public void brakeapply(){
		transform.Translate (0 * Time.deltaTime, 0, 0);
		carmoveflag = 0;
	}
}
