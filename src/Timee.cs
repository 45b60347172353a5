/*
 * Runs the timed session: counts down timeLeft, accumulates cash and distance, and drives the
 * game-over, continue, pause and results screens. Other scripts talk to it through static fields,
 * raising cash_flag, checkpointfalg or score_flag or resetting timeLeft and flag, and Update
 * consumes these on its next frame. On timeout Update freezes time and offers a video; declining
 * sets setnovideoadd to 1 and shows results, while a rewarded video leads to ContinueGame or
 * ShowGameOver. The best cash is kept in PlayerPrefs under "TimeTrialPoint".
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using StartApp;
using admob;

public class Timee : MonoBehaviour
{
    public static bool Adpa;
    /// <summary>
    /// Seconds left on the countdown; Update lowers it only while flag is true, and NextCheckpoint,
    /// ContinueGame and the setnovideoadd 2 branch set it back to 25 or 30.
    /// </summary>
    public static float timeLeft;

    public Text text;
    public Text cash12;
    public Text distance;
    public Text finalcash12;
    public Text finaldistance;
    public Text finaldistance2;
    public Text finalpoint;
    public Text NearMissText;
    public Text NearMissText2;
    /// <summary>
    /// True while the countdown runs; Update clears it on timeout so the game-over block fires only
    /// once.
    /// </summary>
    public static bool flag;
    /// <summary>
    /// One-shot bonus request from near misses and checkpoints: Update pays about 100 cash and
    /// clears it, so several requests in the same frame pay once.
    /// </summary>
    public static bool cash_flag = false;
    public static bool checkpointfalg = false;
    public static float cash_award = 0f;
    /// <summary>
    /// When this equals 1, resume shows the on-screen left and right buttons again.
    /// </summary>
    public static int left_right_direction;
    public static float total_distance=0;
    public static int near_missPoints = 0;
    public GameObject GameOver = null;
    public GameObject ResumeGame = null;

    public GameObject InGame = null;
    public GameObject Left_btn_d = null;
    public GameObject right_btn_d = null;

    public GameObject HighestScore = null;
    public GameObject rateUs = null;
    public GameObject videoAd = null;
    public static bool distance_fast = false;
    public static bool distance_slow = false;
    /// <summary>
    /// Result of the video offer: 1 means declined and shows the results, 2 means continue with a
    /// fresh timer; Update handles each and sets it back to 0.
    /// </summary>
    public static int setnovideoadd = 0;
    public GameObject RccCarCam;
    public GameObject PausePanel;

    private int player_cash = 0;
    private float timerFloat = 0.0f;
    /// <summary>
    /// These two latches let each setnovideoadd branch in Update run only once per scene, even if
    /// the value is set again.
    /// </summary>
    private bool flag_videoPanelClose = true;
    private bool flag_videoPanelCcomplete = true;

    private int sample_score = 0;
    private float player_gameendpoint = 0;
    public GameObject[] car_inside;
    public GameObject[] CarCam;
    public GameObject[] Carbody;
    public GameObject LeftRareCam;
  
    public GameObject TextObj;
    public Text text_checkpointamount;
    double lastInterval;
    int frames = 0;
    float shown_cash = 0;
    float shown_distance = 0;
    /// <summary>
    /// Scoring mode read by Update: 0 normal, 1 fast, 2 a one-time bonus that falls back to 0, and
    /// 10 frozen totals during a crash; other values add nothing.
    /// </summary>
    public static int score_flag = 0;

    public float updateInterval = 0.1f;

    private float distanceCount;
    void Awake()
    {
        // Removes the banner that the menu left showing, using the same "defaultBanner" name.
        Admob.Instance().removeBanner("defaultBanner");
        PausePanel.gameObject.SetActive(false);

    }
    /// <summary>
    /// Allows one interstitial per game: each ad path clears it after showing an ad, and Start sets
    /// it again.
    /// </summary>
    public static
     bool AdOnce = false;

    void Start()
    {
        // Statics keep their values across scene loads, so every per-run counter and flag is reset
        // here before play starts.
        AdOnce = true;
        Adpa = true;
        flag_videoPanelClose = true;
        flag_videoPanelCcomplete = true;

        //reset////
        near_missPoints = 0;
        total_distance = 0;
        player_cash = 0;
        setnovideoadd = 0;
        timeLeft = 30f;
        cash_award = 0f;
        flag = true;
        cash12.text = string.Empty + cash_award;
        score_flag = 0;
    }

    void OnGUI()

    {
        // The labels show the rounded values that Update copies into shown_cash and
        // shown_distance.
        cash12.text = string.Empty + shown_cash.ToString("0") ;
        distance.text = string.Empty + shown_distance.ToString("0") ;
    }

    void Update()
    {
        ///// CASH CALCULATION/////
        if (score_flag == 0)
        {
            // Normal mode adds 1 cash and 0.25 distance per second; at 60 frames a second each
            // frame adds about 0.0167 cash and 0.0042 distance.
            cash_award += Time.deltaTime;
            shown_cash = cash_award;
            total_distance += (Time.deltaTime / 4);
            shown_distance = total_distance;
        }
        else if (score_flag == 1)
        {
            // Fast mode earns 15 cash and 2 distance per second, which is 15 times and 8 times the
            // normal rates.
            cash_award += Time.deltaTime * 15;
            shown_cash = cash_award;

            total_distance += (Time.deltaTime *2);
            shown_distance = total_distance;
        }



        else if (score_flag == 2)
        {
            print("2");
            {
                  // Pays a 100 bonus plus one frame of fast-rate cash, then drops back to normal
                  // mode so the bonus is paid once.
                  cash_award += Time.deltaTime*15 +100;
                shown_cash = cash_award;

            }
            score_flag = 0;
        }
   

        else if (score_flag == 10)
        {
            // Crash mode only refreshes the shown values, so the totals hold still until
            // PlayerCarHit sets the mode back to 0.
            shown_cash = cash_award;
            shown_distance = total_distance;
        }


        if (flag && timeLeft >= 0)
        {
            timeLeft -= Time.deltaTime;

            // The label shows rounded seconds, so 29.6 shows as 30.
            text.text = string.Empty + Mathf.Round(timeLeft);
        }


        if (checkpointfalg)
        {
            // The popup runs once per request because the flag is cleared right after.
            checkpointAnimation();
            checkpointfalg = false;
        }

        if (cash_flag)
        {
            timerFloat += Time.deltaTime;

            // The bonus is 100 plus one frame at 15 per second, about 100.25 at 60 frames a
            // second.
            cash_award += Time.deltaTime * 15 + 100;
            shown_cash = cash_award;
            cash_flag = false;
            player_cash = PlayerPrefs.GetInt("PlayerTotalCash");
        }
        //////////gameover function start with this////
        if (flag && timeLeft < 0)
        {
            // Clearing flag first keeps this block from running on later frames, and zeroing
            // timeLeft keeps the shown timer from going negative.
            flag = false;
            timeLeft = 0;
            // With time frozen Time.deltaTime is 0, so scoring stops, but Update keeps running and
            // can still react to setnovideoadd.
            Time.timeScale = 0;
            AccelerometerInput.flag = false;
            InGame.gameObject.SetActive(false);
            videoAd.gameObject.SetActive(true);

           Admob.Instance().showBannerRelative(
                AdSize.MediumRectangle, 
                AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
           



        }

        // Declined-video path, run once thanks to flag_videoPanelClose: it tries a video ad, then
        // an interstitial, then fills in the results.
        if (setnovideoadd == 1 && flag_videoPanelClose)
        {
            if (HZVideoAd.isAvailable())

            {
                HZVideoAd.show();
            }
            else if (HZInterstitialAd.isAvailable())

            {
                HZInterstitialAd.show();
            }

            flag_videoPanelClose = false;

            setnovideoadd = 0;
            videoAd.gameObject.SetActive(false);

            NearMissText.text = string.Empty + near_missPoints;
            NearMissText2.text = string.Empty + near_missPoints;
            finalcash12.text = string.Empty + cash_award.ToString("0");
            finaldistance.text = string.Empty + total_distance.ToString("0") + " km";
            // The first label shows the raw distance in km and the second the doubled value, which
            // also feeds the points; for example 12.4 with 300 near-miss points gives "12 km",
            // "25" and 325 points.
            total_distance = total_distance * 2;
            finaldistance2.text = string.Empty + total_distance.ToString("0");
            // CHANGES FOR NEAR MISS ADDITION//
            player_gameendpoint = near_missPoints + total_distance;


            finalpoint.text = string.Empty + player_gameendpoint.ToString("0");

            // A missing key reads as 0, so the first finished game with any cash counts as a new
            // best and shows HighestScore instead of GameOver.
            float scoreH = PlayerPrefs.GetFloat("TimeTrialPoint");
            if (scoreH < cash_award)
            {
                PlayerPrefs.SetFloat("TimeTrialPoint", cash_award);
                InGame.gameObject.SetActive(false);
                HighestScore.gameObject.SetActive(true);
            }
            else
            { InGame.gameObject.SetActive(false);

              



                Admob.Instance().showBannerRelative(

               AdSize.Banner,

               AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");


                // Ad sources are tried in order and the first ready one is shown; if none is
                // ready, AdOnce stays true for a later screen.
                if (AdOnce)
                {


                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        AdOnce = false;
                    }
                    else if (HZInterstitialAd.IsAvailable())

                    {
                        HZInterstitialAd.Show();

                        AdOnce = false;
                    }
                    else if (Admob.Instance().isInterstitialReady())
                    {
                        Admob.Instance().showInterstitial();
                        Admob.Instance().loadInterstitial();
                        AdOnce = false;
                    }
                }

                GameOver.gameObject.SetActive(true);
            }

        }
        // Continue path, run once thanks to flag_videoPanelCcomplete; it restarts play with 30
        // seconds in the same way as ContinueGame.
        if (setnovideoadd == 2 && flag_videoPanelCcomplete)
        {
            InGame.gameObject.SetActive(true);

            timeLeft = 30;
            Time.timeScale = 1;
            flag = true;
            AccelerometerInput.flag = true;
            setnovideoadd = 0;
            flag_videoPanelCcomplete = false;
        }



    }
    public void no_adds_watch()
    {
        Admob.Instance().removeBanner("defaultBanner");
        // Update picks this up on its next frame, even with time frozen, and shows the results.
        setnovideoadd = 1;




    }


    public void hieghest_Yes()
    {
        HighestScore.gameObject.SetActive(false);
        rateUs.gameObject.SetActive(true);
    }
    public void hieghest_NO()
    {




        Admob.Instance().showBannerRelative(
                  AdSize.Banner,
                  AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

        // Unlike the game-over chain in Update, this chain ends with StartAppWrapper, so an ad
        // call is made whenever AdOnce is still true.
        if (AdOnce)
        {


            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdOnce = false;
            }
            else if (HZInterstitialAd.IsAvailable())

            {
                HZInterstitialAd.Show();

                AdOnce = false;
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
                AdOnce = false;
            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
                AdOnce = false;
            }
        }

        HighestScore.gameObject.SetActive(false);
        GameOver.gameObject.SetActive(true);
    }
    public void feedback_cancel()
    {
        rateUs.gameObject.SetActive(false);
        GameOver.gameObject.SetActive(true);
    }
    public void cash_update(int cash)
    {

        cash_award += cash;
    }

    public void checkpointAnimation()
    {

        TextObj.gameObject.SetActive(true);
        text_checkpointamount.text = string.Empty +" 15.00";
        TextObj.gameObject.GetComponent<Animator>().Play("New Animation 2");
        // Invoke counts scaled time, so the popup hides after one second of running game time.
        Invoke("abc", 1);
    }
    public void abc()
    {
        TextObj.gameObject.SetActive(false);
    }

    void Distance_IngameCount()
    {
        // The assignment inside the call first grows distanceCount by a fifth of the frame time,
        // then stores its rounded value; the fast bonus below adds 3 more.
        total_distance = Mathf.RoundToInt(distanceCount += (Time.deltaTime / 5));
        if (distance_fast)
        {
            distanceCount = distanceCount + 3;
            total_distance = Mathf.RoundToInt(distanceCount);
            distance.text = string.Empty + total_distance + " m";
            distance_fast = false;
            // distance_slow keeps the following frames from overwriting the label for 1 second,
            // until flag_empty2 clears it; after 2 seconds the dashboard flag is set.
            distance_slow = true;
            Invoke("flag_empty2", 1);
            Invoke("flag_empty_dashboar", 2);
        }
        if (distance_slow == false)
            distance.text = string.Empty + total_distance + " m";


    }
    public void flag_empty2()
    {
        distance_slow = false;
    }
    public void flag_empty_dashboar()
    {
        RCCUIDashboardDisplay.current_s = true;

    }

    public void pause()
    {

        Admob.Instance().showBannerRelative(

                AdSize.MediumRectangle,

                AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");


        if (AdOnce)
        {


            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdOnce = false;
            }
            else if (HZInterstitialAd.IsAvailable())

            {
                HZInterstitialAd.Show();

                AdOnce = false;
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
                AdOnce = false;
            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
                AdOnce = false;
            }
        }

        // Freezing time also halts scoring and Invoke timers until resume sets the scale back to
        // 1.
        Time.timeScale = 0;
        AccelerometerInput.flag = false;


        PausePanel.gameObject.SetActive(true);
        InGame.gameObject.SetActive(false);


    }

    public void resume()
    {


        Admob.Instance().removeBanner("defaultBanner");

        if (left_right_direction == 1)
        {
            Left_btn_d.gameObject.SetActive(true);
            right_btn_d.gameObject.SetActive(true);
        }
        AccelerometerInput.flag = true;
        ResumeGame.gameObject.SetActive(false);
        InGame.gameObject.SetActive(true);
        Time.timeScale = 1;

    }
    public void playagain()
    {
        Admob.Instance().removeBanner("defaultBanner");


        // Any value other than 1, including a missing key, loads the endless scene.
        int scene_id = PlayerPrefs.GetInt("Sc");

        if(scene_id==1)
            SceneManager.LoadScene("city_day");
        else
            SceneManager.LoadScene("endless1");

    }

    public void mainmenu()
    {
        Admob.Instance().removeBanner("defaultBanner");
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
        }
        SceneManager.LoadScene("Loading");

    }
    private void HandleShowResult(ShowResult result)
    {
        // A finished rewarded video continues the run; a skipped or failed one goes to the
        // results.
        switch (result)
        {
            case ShowResult.Finished:
                
                ContinueGame();
                break;
            case ShowResult.Skipped:
                
                ShowGameOver();
                break;
            case ShowResult.Failed:
                
                ShowGameOver();
                break;
        }
    }
    public void RwardedVideoButton()
    {

        Admob.Instance().removeBanner("defaultBanner");

        Debug.Log(Advertisement.IsReady("rewardedVideoZone"));
        // If the rewarded zone is not ready, the player goes straight to the results without a
        // video.
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
        

           

            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
            Admob.Instance().removeBanner("defaultBanner");
            ShowGameOver();

        }



    }
    public void ContinueGame()
    {
        videoAd.gameObject.SetActive(false);
        InGame.gameObject.SetActive(true);

        // Continuing grants 30 s, unfreezes time and restarts the countdown and tilt.
        timeLeft = 30;
        Time.timeScale = 1;
        flag = true;
        AccelerometerInput.flag = true;
        setnovideoadd = 0;
        
    }
    /// <summary>
    /// Shows the results for the rewarded-video path; it mostly matches the declined path in
    /// Update, but it shows the banner first and its ad chain falls back to StartAppWrapper.
    /// </summary>
    public void ShowGameOver()
    {

        Admob.Instance().showBannerRelative(

                 AdSize.MediumRectangle,

                 AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

        if (AdOnce)
        {


            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdOnce = false;
            }
            else if (HZInterstitialAd.IsAvailable())

            {
                HZInterstitialAd.Show();

                AdOnce = false;
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
                AdOnce = false;
            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
                AdOnce = false;
            }
        }





        videoAd.gameObject.SetActive(false);

        NearMissText.text = string.Empty + near_missPoints;
        NearMissText2.text= string.Empty + near_missPoints;
        finalcash12.text = string.Empty + cash_award.ToString("0");
        finaldistance.text = string.Empty + total_distance.ToString("0") + " km";
        // Doubling changes total_distance itself, so the points below and any later read of
        // total_distance use the doubled value.
        total_distance = total_distance * 2;
        finaldistance2.text = string.Empty + total_distance.ToString("0");
        // CHANGES FOR NEAR MISS ADDITION//
        player_gameendpoint = near_missPoints + total_distance;
    

        finalpoint.text = string.Empty + player_gameendpoint.ToString("0");

        float score = PlayerPrefs.GetFloat("TimeTrialPoint");
        // Same best-cash check as in Update: a new best shows HighestScore, whose Yes and No
        // buttons lead on to the rate-us panel or to GameOver.
        if (score < cash_award)
        {
            PlayerPrefs.SetFloat("TimeTrialPoint", cash_award);
            InGame.gameObject.SetActive(false);
            HighestScore.gameObject.SetActive(true);
        }
        else
        {

            InGame.gameObject.SetActive(false);
            GameOver.gameObject.SetActive(true);


        }
    }
}
