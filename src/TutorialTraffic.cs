/*
 * Runs a timed tutorial as a chain of highlight panels driven by public static step flags.
 * carForwardTut raises RacePressflag and BrakeeePressflag, TiltControl raises tiltPressflag, and
 * Update turns each value into a delayed Invoke of the next panel method. From the distance step
 * on, each method hides the previous panel, shows its own and schedules the next: time, score,
 * speed and the end panel. Update keeps invoking for as long as a flag holds its value, so each
 * panel method is guarded by a private play-once bool.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialTraffic : MonoBehaviour
{

	public Button pause;

	public GameObject bikeRide;
	public GameObject RaceRide;

	public GameObject starting;

	//RaceFlag
	public GameObject race_backgroundBlur1;
	public GameObject race_backgroundBlur2;
	public GameObject race_backgroundBlur3;
	/// <summary>
	/// carForwardTut sets this to 1 every frame while the car drives forward, and several methods
	/// here set it back to 0.
	/// </summary>
	public static int RacePressflag;
	public GameObject race_Title;
	public GameObject race_Arrow;
	private bool playonce = true;

	//BrakeFlag
	public GameObject brake_backgroundBlur1;
	public GameObject brake_backgroundBlur2;
	/// <summary>
	/// carForwardTut sets this to 1 on braking, and TiltControlss clears it.
	/// </summary>
	public static int BrakeeePressflag;

	public GameObject brake_Title;
	public GameObject brake_arrow;

	//TiltControls
	public GameObject tilt_backgroundBlur1;
	/// <summary>
	/// Becomes 2 when TiltControl has seen tilts both ways, and nothing here resets it.
	/// </summary>
	public static int tiltPressflag;
	public GameObject tilt_Title;
	private bool playonce2 = true;

	//Camera controls
	public GameObject camera_backgroundBlur1;
	public GameObject camera_backgroundBlur2;
	public GameObject camera_backgroundBlur3;
	/// <summary>
	/// cameracontrol sets 2. Update reacts only to 1, which starts the distance panels, and to 3,
	/// which hides the camera panel.
	/// </summary>
	public static int cameraPressflag;
	public GameObject camera_Title;
	public GameObject camera_arrow;

	//Distance
	public GameObject distance_backgroundBlur1;
	public GameObject distance_backgroundBlur2;
	public GameObject distance_backgroundBlur3;
	public static int distancePressflag;
	public GameObject distance_Title;
	public GameObject distance_arrow;
	private bool playonce_distance=true;

	//Time
	public GameObject time_backgroundBlur1;
	public GameObject time_backgroundBlur2;
	public GameObject time_backgroundBlur3;
	public static int timePressflag;
	public GameObject time_Title;
	public GameObject time_arrow;
	private bool playonce_time = true;

	//Score
	public GameObject score_backgroundBlur1;
	public GameObject score_backgroundBlur2;
	public GameObject score_backgroundBlur3;
	public static int scorePressflag;
	public GameObject score_Title;
	public GameObject score_arrow;
	private bool playonce_score = true;

	//Speed
	public GameObject speed_backgroundBlur1;
	public GameObject speed_backgroundBlur2;
	public GameObject speed_backgroundBlur3;
	public GameObject speed_backgroundBlur4;
	public static int speedPressflag;
	public GameObject speed_Title;
	public GameObject speed_arrow;
	private bool playonce_speed = true;

	//lastpanel
	public GameObject last_backgroundBlur1;
	public GameObject last_Title;
	private bool playOncelastPanel=true;

	//text

	public Text distances;
	public Text speeds;
	public Text scores;
	public Text times;

	private bool playonce_camera = true;



	/// <summary>
	/// Pause.Update sets Time.timeScale to 0 while it is active, so the scale is restored here.
	/// Invoke delays run on scaled time and would never fire at 0.
	/// </summary>
	void Start () {

		pause.interactable = false;
		Time.timeScale = 1f;
		//StartRace panel ON

		race_backgroundBlur1.gameObject.SetActive (true);
		race_backgroundBlur2.gameObject.SetActive (true);
		race_backgroundBlur3.gameObject.SetActive (true);
		starting.gameObject.SetActive (true);
		RacePressflag = 0;
		race_Title.gameObject.SetActive (true);
		race_Arrow.gameObject.SetActive (true);
		brake_backgroundBlur1.gameObject.SetActive (false);
		brake_backgroundBlur2.gameObject.SetActive (false);
		brake_Title.gameObject.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		// RacePressflag stays 1 for every frame the car moves, so BrakeButton is queued many
		// times, and its playonce guard shows the brake panel only once.
		if (RacePressflag == 1) {
			race_backgroundBlur1.gameObject.SetActive (false);
			race_backgroundBlur2.gameObject.SetActive (false);
			race_backgroundBlur3.gameObject.SetActive (false);
			race_Title.gameObject.SetActive (false);
			race_Arrow.gameObject.SetActive (false);
			starting.gameObject.SetActive (false);
		
			Invoke ("BrakeButton", 1f);
		}
		if (BrakeeePressflag == 1) {
			brake_backgroundBlur1.gameObject.SetActive (false);
			brake_backgroundBlur2.gameObject.SetActive (false);
			brake_Title.gameObject.SetActive (false);
			brake_arrow.gameObject.SetActive (false);
			// TiltControlss keeps being queued until it clears BrakeeePressflag itself.
			Invoke ("TiltControlss", 0.11f);
		
		}
		if (tiltPressflag == 2) {

			// While tiltPressflag stays 2, a new cameracontrol call is queued every frame, and
			// playonce_camera lets only the first one act.
			Invoke ("cameracontrol", 2f);

		}
		if (cameraPressflag == 1) {
			// DistanceFlag is queued every frame while cameraPressflag is 1, and playonce_distance
			// lets only the first call through.
			Invoke ("DistanceFlag", 2f);

		}
		// Hides the camera panel and parks the flag at 2, so this branch runs once each time the
		// flag is set to 3.
		if (cameraPressflag == 3) {

			camera_backgroundBlur1.gameObject.SetActive (false);
			camera_backgroundBlur2.gameObject.SetActive (false);
			camera_backgroundBlur3.gameObject.SetActive (false);
			RacePressflag = 0;
			camera_Title.gameObject.SetActive (false);
			camera_arrow.gameObject.SetActive (false);
			cameraPressflag = 2;

		}

	}
	/// <summary>
	/// Shows the camera panel and sets cameraPressflag to 2, a value Update ignores, so the chain
	/// waits here until the flag becomes 1.
	/// </summary>
	public void cameracontrol(){
		if (playonce_camera == true) {
			cameraPressflag = 2;
			camera_backgroundBlur1.gameObject.SetActive (true);
			camera_backgroundBlur2.gameObject.SetActive (true);
			camera_backgroundBlur3.gameObject.SetActive (true);
			RacePressflag = 0;
			camera_Title.gameObject.SetActive (true);
			camera_arrow.gameObject.SetActive (true);
			playonce_camera = false;
		}
	}
	public void BrakeButton()
	{
		if (playonce == true) {
			brake_backgroundBlur1.gameObject.SetActive (true);
			brake_backgroundBlur2.gameObject.SetActive (true);
			brake_Title.gameObject.SetActive (true);
			brake_arrow.gameObject.SetActive (true);
			playonce = false;
		}
	}

	/// <summary>
	/// Hides both ride objects and clears the race and brake flags so Update stops queueing this
	/// method, then shows the tilt hint for one second.
	/// </summary>
	public void TiltControlss()
	{
		bikeRide.gameObject.SetActive (false);
		RaceRide.gameObject.SetActive (false);
		BrakeeePressflag = 0;
		RacePressflag = 0;
		tilt_backgroundBlur1.gameObject.SetActive (true);
		tilt_Title.gameObject.SetActive (true);
		Invoke ("RotationofDevice", 1f);


	}

	/// <summary>
	/// Hides the tilt hint and, on the first call only, raises TiltControl.flag so that tilting
	/// starts to move the car.
	/// </summary>
	public void RotationofDevice(){
		tilt_backgroundBlur1.gameObject.SetActive (false);
		tilt_Title.gameObject.SetActive (false);
		if (playonce2 == true) {
			TiltControl.flag = true;
			playonce2 = false;
		}

	}

	/// <summary>
	/// Fills the HUD texts with sample values for the panels to point at. It then starts the fixed
	/// sequence: time after 2.5 s, score 2.5 s later, speed 2.5 s after that and the end panel 3 s
	/// on, 10.5 s after this call in all.
	/// </summary>
	public void DistanceFlag()
	{
		if (playonce_distance == true) 
		{
			distances.text = "5 km";
			speeds.text = "70";
			scores.text = "100";
			times.text = "15";
			distance_backgroundBlur1.gameObject.SetActive (true);
			distance_backgroundBlur2.gameObject.SetActive (true);
			distance_backgroundBlur3.gameObject.SetActive (true);
			RacePressflag = 0;
			distance_Title.gameObject.SetActive (true);
			distance_arrow.gameObject.SetActive (true);
			playonce_distance = false;
			Invoke ("Timeflag", 2.5f);
		}

	}
	public void Timeflag(){
		if (playonce_time == true) 
		{
			distance_backgroundBlur1.gameObject.SetActive (false);
			distance_backgroundBlur2.gameObject.SetActive (false);
			distance_backgroundBlur3.gameObject.SetActive (false);
			RacePressflag = 0;
			distance_Title.gameObject.SetActive (false);
			distance_arrow.gameObject.SetActive (false);
			time_backgroundBlur1.gameObject.SetActive (true);
			time_backgroundBlur2.gameObject.SetActive (true);
			time_backgroundBlur3.gameObject.SetActive (true);
			RacePressflag = 0;
			time_Title.gameObject.SetActive (true);
			time_arrow.gameObject.SetActive (true);
			playonce_time = false;
			Invoke ("scoreflag", 2.5f);
		}

	}
	public void scoreflag(){
		if (playonce_score == true) 
		{
			time_backgroundBlur1.gameObject.SetActive (false);
			time_backgroundBlur2.gameObject.SetActive (false);
			time_backgroundBlur3.gameObject.SetActive (false);
			RacePressflag = 0;
			time_Title.gameObject.SetActive (false);
			time_arrow.gameObject.SetActive (false);
			score_backgroundBlur1.gameObject.SetActive (true);
			score_backgroundBlur2.gameObject.SetActive (true);
			score_backgroundBlur3.gameObject.SetActive (true);
			RacePressflag = 0;
			score_Title.gameObject.SetActive (true);
			score_arrow.gameObject.SetActive (true);
			playonce_score = false;
			Invoke ("speedflag", 2.5f);
		}

	}
	public void speedflag(){
		if (playonce_speed == true) 
		{
			score_backgroundBlur1.gameObject.SetActive (false);
			score_backgroundBlur2.gameObject.SetActive (false);
			score_backgroundBlur3.gameObject.SetActive (false);
			RacePressflag = 0;
			score_Title.gameObject.SetActive (false);
			score_arrow.gameObject.SetActive (false);
			speed_backgroundBlur1.gameObject.SetActive (true);
			speed_backgroundBlur2.gameObject.SetActive (true);
			speed_backgroundBlur3.gameObject.SetActive (true);
			RacePressflag = 0;
			speed_Title.gameObject.SetActive (true);
			speed_arrow.gameObject.SetActive (true);
			playonce_speed = false;
			Invoke ("EndPanel", 3f);
		}

	}
	/// <summary>
	/// Saves the PlayerPrefs key Tutorial as 1, then swaps the speed panel for the last panel.
	/// </summary>
	public void EndPanel(){
		if (playOncelastPanel == true) 
		{
			PlayerPrefs.SetInt ("Tutorial", 1);
			speed_backgroundBlur1.gameObject.SetActive (false);
			speed_backgroundBlur2.gameObject.SetActive (false);
			speed_backgroundBlur3.gameObject.SetActive (false);
			RacePressflag = 0;
			speed_Title.gameObject.SetActive (false);
			speed_arrow.gameObject.SetActive (false);
			last_backgroundBlur1.gameObject.SetActive (true);
			last_Title.gameObject.SetActive (true);
			playOncelastPanel = false;
		}

	}

	/// <summary>
	/// plays and menus are public handlers that leave the tutorial by loading a scene.
	/// </summary>
	public void plays(){
		int sceneCheck = PlayerPrefs.GetInt ("Sc");
		// "Sc" is the mode saved by the menus: 1 (time trial) goes on to city_day, others to endless1.
		if (sceneCheck == 1) {
			SceneManager.LoadScene ("city_day");
		} else {
			SceneManager.LoadScene ("endless1");
		}
	}
	public void menus(){
		SceneManager.LoadScene ("Loading");
	}
}
