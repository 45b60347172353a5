using UnityEngine;

public class right_move : MonoBehaviour
{
    public float input;
    Vector3 dir = Vector3.zero;
    public float speed = 1000;
    public GameObject Car;
    public static bool flagsss = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {



        // Only the x and w parts are kept, dropping yaw and roll every physics step.
        Quaternion carrotation = transform.rotation;
        carrotation.z = 0;
        carrotation.y = 0;


        transform.rotation = carrotation;

 
    }
    public void right_move_button()
    {
        // Called each frame while held. It moves the car 50 units per second right in its own
        // local space.
        Car.gameObject.transform.Translate(50 * Time.deltaTime, 0, 0);
    }
   
    void false_flag()
    {
        flagsss = false;
    }

}
