/*
 * Refills the race timer when the player passes a checkpoint: 25 seconds while Checkpoint's spawn
 * count is 4 to 6, otherwise 30. It also raises Timee's flags for the checkpoint popup, a cash
 * bonus and a running countdown.
 */
using UnityEngine;

public class NextCheckpoint : MonoBehaviour
{

    public void OnTriggerEnter(Collider col)
    {

     
            if (col.tag.Contains("Player"))
            {
           
            Timee.checkpointfalg = true;
                if (Checkpoint.check_counter > 3 && Checkpoint.check_counter <= 6)
                 {
                Timee.timeLeft = 25;

            }
                else if (Checkpoint.check_counter > 6 && Checkpoint.check_counter <= 12)
                {
                Timee.timeLeft = 30;

            }
                else
                {
                  Timee.timeLeft = 30;

                }
                Timee.cash_flag = true;
                Timee.flag = true;
            }
    
}
}
