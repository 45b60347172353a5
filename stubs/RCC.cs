// Stand-in for the car-controller package (RCC): the fields the scripts set and read. No physics:
// the host moves the car and sets the speed the dashboard reads.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl = true;
    public float brakeInput;
    public float handbrakeInput;
}

public class RCCUIController : MonoBehaviour
{
    public float input;
}

public class RCCUIDashboardDisplay : MonoBehaviour
{
    public static float speed_bike;
    public static bool current_s;
}
