/*
 * Switches between two camera setups when other code raises a static flag. flag selects the RCC
 * camera with car bodies shown. flagss selects the per-car cameras and LeftRareCam with the
 * car_inside objects shown.
 */
using UnityEngine;

public class pressure : MonoBehaviour
{
    public GameObject[] car_inside;
    public GameObject[] CarCam;
    public GameObject[] Carbody;
    public GameObject RccCarCam;
    public GameObject LeftRareCam;
    public static bool flag = false;
    public static bool flagss = false;
    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

        if (flag == true)
        {


            camera_change();
            print("pressure");
            // Each flag is cleared after it is handled, so setting it once switches the setup
            // once. If both flags are set in one frame, flagss runs last and its setup wins.
            flag = false;
        }

        if(flagss == true)
        {
            camera_change123();
            flagss = false;

        }

    }
    public void camera_change()
    {
        // The loop indexes car_inside and Carbody by CarCam.Length, so both arrays need at least
        // as many entries as CarCam.
        for (int i = 0; i < CarCam.Length; i++)
        {
            CarCam[i].gameObject.SetActive(false);
            car_inside[i].gameObject.SetActive(false);
            Carbody[i].gameObject.SetActive(true);
        }
        LeftRareCam.gameObject.SetActive(false);



        RccCarCam.gameObject.SetActive(true);

    }

    public void camera_change123()
    {
        for (int i = 0; i < CarCam.Length; i++)
        {
            CarCam[i].gameObject.SetActive(true);
            car_inside[i].gameObject.SetActive(true);
            Carbody[i].gameObject.SetActive(false);

        }

        LeftRareCam.gameObject.SetActive(true);

        RccCarCam.gameObject.SetActive(false);

    }

}
