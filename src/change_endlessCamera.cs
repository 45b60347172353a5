/*
 * Toggles a bike between two views: the steering rig with its camera, or the character with a back
 * camera and a stunts button. Start shows the steering view, and each camera_change call swaps to
 * the other view, with flag recording which one is showing.
 */
using UnityEngine;

public class change_endlessCamera : MonoBehaviour {

    public GameObject bike_steering;
    public GameObject bike_steering_Camera;
    public GameObject bike_Character;
    public GameObject bike_backcamera;
    public GameObject stuntsBtn;
    /// <summary>
    /// True while the steering view is active; camera_change reads it to pick the next view.
    /// </summary>
    bool flag = true;

    // Use this for initialization
    void Start () {
        flag = true;
        bike_steering.gameObject.SetActive (true);
        bike_steering_Camera.gameObject.SetActive (true);
        bike_Character.gameObject.SetActive (false);
        bike_backcamera.gameObject.SetActive (false);

    }

    // Update is called once per frame
    void Update () {
        
    }
    public void camera_change(){
        // Only the character view turns stuntsBtn on; the else branch turns it off again when
        // returning to steering.
        if (flag) {
            bike_steering.gameObject.SetActive (false);
            bike_steering_Camera.gameObject.SetActive (false);
            bike_Character.gameObject.SetActive (true);
            bike_backcamera.gameObject.SetActive (true);
            flag = false;
            stuntsBtn.gameObject.SetActive (true);

        } else {
            stuntsBtn.gameObject.SetActive (false);
            bike_steering.gameObject.SetActive (true);
            bike_steering_Camera.gameObject.SetActive (true);
            bike_Character.gameObject.SetActive (false);
            bike_backcamera.gameObject.SetActive (false);
            flag = true;
        }
    }

}
