/*
 * Opens the Android share sheet with a fixed subject and body. shareText first removes the native
 * banner ad named "Play", then builds an ACTION_SEND intent of type text/plain carrying both
 * strings as extras and starts it from the running Unity activity.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class Share : MonoBehaviour {

	string subject = "Highway Car Driving in Traffic";
	string body = "https://play.google.com/store/apps/details?id=com.example.bikegame  Enjoy the Bike rider on Highway";

	void Start () {
	}
	
	public void shareText(){
		Admob.Instance().removeNativeBanner("Play");
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		// Intents are launched from an Activity, so the current one is read from UnityPlayer.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}

	}
