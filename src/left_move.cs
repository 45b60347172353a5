/*
 * Holds the object upright each physics step and slides the assigned Car to the left on demand.
 */
using UnityEngine;

public class left_move : MonoBehaviour
{
    public float input;
    Vector3 dir = Vector3.zero;
    public float speed = 1000;
    public GameObject Car;
    public static bool flag = false;
    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void FixedUpdate()
    {

       
        Quaternion carrotation = transform.rotation;
        // Zeroing the raw quaternion y and z keeps only x and w, which is a turn about the x axis
        // alone.
        carrotation.z = 0;
        carrotation.y = 0;
      

      
        transform.rotation = carrotation;


        if (flag_l == true)
        {
           
        }

       
    }
    public void left_move_button()
    {
        // Translate works in the car's local space. At 60 fps, one call moves it about 0.83 units
        // left.
        Car.gameObject.transform.Translate(-50 * Time.deltaTime, 0, 0);
    }
    public static bool flag_l = false;
    void false_flag()
    {
        flag_l = false;
    }
    
}
