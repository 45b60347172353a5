/*
 * Marks a press on an on-screen left or right button: while the mouse or a touch is held over this
 * object's GUITexture, it sets the static LeftRightPressed, plus flagss when the object is named
 * "Left". Nothing here sets them back to false.
 */
using UnityEngine;

public class LeftRightButton : MonoBehaviour {
    public GameObject Car;
    Quaternion StartRotation;
    public GameObject SteeringWheel;


    public static bool LeftRightPressed;

    public static bool flagss = false; 
    // Use this for initialization
    void Start () {
        StartRotation = SteeringWheel.transform.rotation;
    }
    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
          
            if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                LeftRightPressed = true;
                if (gameObject.name == "Left")
                {
                    flagss = true;
                }
            }
            else
            {


            }
        }
    }
    void reset_g()
    {
        SteeringWheel.transform.rotation = StartRotation;
    }

}
