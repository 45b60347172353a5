using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the one-way endless run's near-miss points and ends the run. An endless run has no
/// countdown: PlayerCarHit ends it by setting flag with no time left.
/// </summary>
public class Timeee_1way : MonoBehaviour
{
    public static bool flag;
    public static float timeLeft;
    public static int near_missPoints = 0;
    public static int multiplier = 0;
    public static int score_flag = 0;

    public Text text;
    public GameObject InGame = null;
    public GameObject GameOver = null;

    /// <summary>
    /// Static fields keep the last run's values across scene loads, so they are reset here.
    /// </summary>
    void Start()
    {
        flag = false;
        timeLeft = 0;
        near_missPoints = 0;
        multiplier = 0;
        score_flag = 0;
    }

    void Update()
    {
        // score_flag 4 comes from endless_rightMiss: the combo bonus is added once.
        if (score_flag == 4)
        {
            near_missPoints += 100 * multiplier;
            score_flag = 0;
        }
        text.text = string.Empty + near_missPoints;

        if (flag && timeLeft >= 0)
        {
            timeLeft -= Time.deltaTime;
        }

        //////////gameover function start with this////
        if (flag && timeLeft < 0)
        {
            flag = false;
            timeLeft = 0;
            Time.timeScale = 0;
            AccelerometerInput.flag = false;
            InGame.gameObject.SetActive(false);
            GameOver.gameObject.SetActive(true);
        }
    }
}
