/*
 * Rewards a near miss: when traffic enters this trigger while the bike's speed value is above 100,
 * it sets the popup labels, adds 100 near-miss points to the current mode's counter, replays the
 * popup animation and asks Timee for a cash bonus. At lower speed it hides both popups instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class NearRightMiss : MonoBehaviour {
	public GameObject TextObj;
    public Text text;

    bool flag=false;
    public GameObject TextObj2;
    public Text text2;

	// Use this for initialization
	void Start () {

      flag = true;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Traffic")
        {
            if (RCCUIDashboardDisplay.speed_bike > 100f)
            {
                // The popup label depends on distance: under 50, from 50 up to 300, or otherwise.
                // The label does not change the points added.
                if (Timee.total_distance < 50f)
                {
                    text.text = " +15.46";
                    text2.text = " +15.46";
                }
                else if (Timee.total_distance >= 50f && Timee.total_distance<300f )
                {
                    text.text = " +50.40";
                    text2.text = " +50.40";
                }
                else
                {
                    text.text = " +100";
                    text2.text = " +100";

                }

                // In the one-way endless mode set up by Player1endlesshit, points go to
                // Timeee_1way instead of Timee; either way the gain is 100, whatever label was
                // shown.
                if (Player1endlesshit.flag_1endless)
                {
                    Timeee_1way.near_missPoints += 100;

                }
                else
                {
                    Timee.near_missPoints += 100;
                }

                    TextObj2.gameObject.SetActive(true);
                    TextObj2.gameObject.GetComponent<Animator>().enabled = true;
                    TextObj2.gameObject.GetComponent<Animator>().SetBool("isRestarting", true);
                    // Playing from normalized time 0 restarts the popup even while it is still
                    // animating from the previous miss.
                    TextObj2.gameObject.GetComponent<Animator>().Play("New Animation 13", -1, 0.0f);
                    // Timee's next Update consumes this flag once, adds about 100 cash, then
                    // clears it.
                    Timee.cash_flag = true;
               

            }
            else
            {
                TextObj.gameObject.SetActive(false);
                TextObj2.gameObject.SetActive(false);


            }
        }
    }
}
