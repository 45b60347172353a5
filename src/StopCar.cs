using UnityEngine;

public class StopCar : MonoBehaviour
{
    public static int stopcarfalg = 0;
    // Start is called before the first frame update
    void Start()
    {
        stopcarfalg = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // A value of 1 sets input to 0 and 2 holds it at 0.4, while any other value leaves input
        // as is.
        if (stopcarfalg == 1)
        {
            this.GetComponent<RCCUIController>().input = 0f;



        }
        if (stopcarfalg == 2)
        {
            this.GetComponent<RCCUIController>().input = 0.4f;
        }
    }
}
