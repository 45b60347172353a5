/*
 * Detects near misses: when a collider tagged Traffic enters this trigger while
 * RCCUIDashboardDisplay.speed_bike is above 100, it shows a bonus text chosen by
 * Timee.total_distance, restarts the popup animation and sets Timee.cash_flag. While
 * Player1endlesshit.flag_1endless is set, each such hit also raises one of two flags. Update
 * stamps those flags with the time and judges the pair, either raising a combo count that is
 * pushed to Timeee_1way or resetting it.
 */
using UnityEngine;
using UnityEngine.UI;

public class endless_rightMiss : MonoBehaviour
{
    public GameObject TextObj;
    public Text text;
    public GameObject TextObj2;
    public Text text2;
    public GameObject combo;
    public Text combo_text;
    bool nearMissCollect;
    bool nearMissCollect2;
    bool flag;
    public int i;
    /// <summary>
    /// Counts consecutive quick pairs; it returns to 0 on a slow pair or when close_nito runs.
    /// </summary>
    int combo_number;
    float[] arrayOfnearmiss = new float[50];
    // Use this for initialization
    void Start()
    {
        flag = true;
        i = 0;
        nearMissCollect = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Player1endlesshit.flag_1endless)
        {
            if (nearMissCollect && arrayOfnearmiss[0] == 0)
            {
                // The stamps hold the clock time of the frame each near miss is seen; a zero stamp
                // is unset, so the first one keeps its time until the pair is judged.
                arrayOfnearmiss[0] = Time.time;
            }
            if (nearMissCollect2)
            {
                arrayOfnearmiss[1] = Time.time;

            }

            if (nearMissCollect == true && nearMissCollect2 == true)
            {

                // If both flags are raised before a single Update, the stamps come from the same
                // frame and the gap is 0, so the pair resets. A first hit at 10.00 s and a second
                // at 10.05 s give a gap of 0.05, which scores.
                float gap = arrayOfnearmiss[1] - arrayOfnearmiss[0];
                // Two near misses more than 0.01 and at most 0.1 seconds apart score a combo; any
                // other gap resets the combo.
                if (gap > 0.01f && gap <= 0.1f)
                {
                    combo_number = combo_number + 1;
                    combo.gameObject.SetActive(true);
                    combo_text.text = " " + combo_number + "x";
                    Timeee_1way.multiplier = combo_number; Timeee_1way.score_flag = 4;
                    nearMissCollect = false;
                    nearMissCollect2 = false;
                    arrayOfnearmiss[0] = 0;
                    arrayOfnearmiss[1] = 0;
                    // Each combo schedules its own call. A call scheduled 2.5 s after an earlier
                    // combo still resets the count, so a second combo within that time is cleared
                    // along with it.
                    Invoke("close_nito", 2.5f);

                }


                else
                {
                    nearMissCollect = false;
                    nearMissCollect2 = false;
                    combo_number = 0;
                    arrayOfnearmiss[0] = 0;
                    arrayOfnearmiss[1] = 0;
                    combo.gameObject.SetActive(false);

                }


            }

        }

    }
    public void close_nito()
    {
        combo.gameObject.SetActive(false);
        combo_number = 0;
    }
    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Traffic")
        {
            if (RCCUIDashboardDisplay.speed_bike > 100) 

            {
				
                // The popup text depends on distance: below 50 it shows +15.46, from 50 up to
                // below 300 it shows +50.40, and at 300 or more it shows +100. The text is only
                // displayed here.
                if (Timee.total_distance < 50)
                {
                    text.text = " +15.46";
                    text2.text = " +15.46";
                }
                else if (Timee.total_distance >= 50 && Timee.total_distance < 300)
                {
                    text.text = " +50.40";
                    text2.text = " +50.40";
                }
                else
                {
                    text.text = " +100";
                    text2.text = " +100";
                }
                if (Player1endlesshit.flag_1endless)
                {
                    // The first near miss sets the first flag, the next one the second.
                    if (!nearMissCollect)
                        nearMissCollect = true;
                    else
                    {
                        nearMissCollect2 = true;
                    }
                }
                TextObj2.gameObject.SetActive(true);
                // The animator is enabled and its state restarted from time 0, so a repeat hit
                // replays the popup from the start.
                TextObj2.gameObject.GetComponent<Animator>().enabled = true;
                TextObj2.gameObject.GetComponent<Animator>().SetBool("isRestarting", true);
                TextObj2.gameObject.GetComponent<Animator>().Play("New Animation 13", -1, 0f);
                Timee.cash_flag = true;
            }
            else
            {
                // At a speed of 100 or below, the popups are hidden and no near miss is counted.
                TextObj.gameObject.SetActive(false);
                TextObj2.gameObject.SetActive(false);
            }
        }
    }
}
