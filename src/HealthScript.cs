/*
 * Drives a health bar through this object's UI Image fill, which starts at 0.2. Other code raises
 * the static flags as one-shot requests, and Update consumes them each frame, adding 0.3 while
 * fill is below 1 or removing 0.001, and keeps health_status true only while fill is above zero.
 */
using admob;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DarkArtsStudios.ScreenshotCreator;

public class HealthScript : MonoBehaviour {

	public static bool health_status=true;
	public static bool health_flag_increase = false;
	public static bool health_flag_decrease = false;
	private float checkhealth;

	void Start () 
	{
		gameObject.GetComponent<Image> ().fillAmount = 0.2f;
		health_status = true;
	}
	void Update () {
		checkhealth = gameObject.GetComponent<Image> ().fillAmount;
		if (checkhealth == 0) {
			health_status = false;
		}

		if (checkhealth > 0f) 
		{
			health_status = true;
		}
		if (health_flag_increase == true) {
			health_flag_increase = false;
			if (gameObject.GetComponent<Image> ().fillAmount < 1) {
				// For example, a fill of 0.2 becomes 0.5 after one increase request.
				gameObject.GetComponent<Image> ().fillAmount = gameObject.GetComponent<Image> ().fillAmount + 0.3f;
			}
		}
		if (health_flag_decrease == true) {
			float fillupdate = gameObject.GetComponent<Image> ().fillAmount;
			if (fillupdate != 0){
				fillupdate = fillupdate - 0.001f;
				gameObject.GetComponent<Image> ().fillAmount = fillupdate;
			}
			health_flag_decrease = false;
		}
	}
}
