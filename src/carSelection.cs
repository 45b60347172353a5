/*
 * Drives the menu flow from the play panel through scene choice to car choice, showing one panel
 * at a time with SetActive. Progress lives in PlayerPrefs. PlayerTotalCash holds the spendable
 * cash, the Scene2Unlock, Scene3Unlock, Car2Unlock and Car3Unlock keys hold 1 once bought, and Sc
 * records the chosen scene. Buying deducts the price and saves the new total, and picking any
 * available car loads the adonly scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class carSelection : MonoBehaviour {

    public GameObject car_selection;
    public GameObject play_panel;
    public GameObject car2_unlock;
    public GameObject car3_unlock;
    public GameObject less_cash;
    public GameObject loading_car;
    public GameObject scene_play;
    public GameObject scene2_purchase;
    public GameObject scene3_purchase;
    public GameObject less_cash_scene2;
    public GameObject less_cash_scene3;


    
    public Text cash2;
    public Text cash3;
    public Text lesscash;
    public Text scene2_cash;
    public Text scene3_cash;
    public Text lesssscene2;
    public Text lessscene3;

    /// <summary>
    /// Read fresh from PlayerPrefs in the matching select method; 0, which GetInt also returns for
    /// a missing key, means locked.
    /// </summary>
    private int car2_status;
    private int car3_status;
    private int scene2_status;
    private int scene3_status;

    public Text finalcash12;
    public Text finalcash_scene;

    /// <summary>
    /// Reread from PlayerPrefs before every purchase, so a cash change saved elsewhere is seen.
    /// </summary>
    private int cash_award;

	
    void Start () {

        car2_status = 0;
        car3_status = 0;
        // A missing key reads as 0, so a new player starts with no cash.
        cash_award = PlayerPrefs.GetInt("PlayerTotalCash");
        // The labels are filled only here, so after a scene purchase they still show the cash from
        // load time.
        finalcash12.text = "" + cash_award;
        finalcash_scene.text = "" + cash_award;
        cash2.text = " Your Score: " + cash_award;
        cash3.text = " Your Score:" + cash_award;
        lesscash.text = " Your Score:" + cash_award;
        scene2_cash.text = " Your Score: " + cash_award;
        scene3_cash.text = " Your Score:" + cash_award;
        lesssscene2.text = " Your Score: " + cash_award;
        lessscene3.text = " Your Score:" + cash_award;
    }
	

	void Update () {
	
	}



    // scene selection code starts//////////////////////////////////////////////////////////////////////

    public void car_select_exit()
    {

        car_selection.SetActive(false);
        scene_play.SetActive(true);

    }
    public void play_game()
    {

        play_panel.SetActive(false);
        scene_play.SetActive(true);


    }

    public void scene1_play()
    {
        scene_play.SetActive(false);
        // Sc holds 1, 2 or 3 for the scene picked and is saved before the car panel opens.
        PlayerPrefs.SetInt("Sc",1);
        car_selection.SetActive(true);

    }
    /// <summary>
    /// Unlike scene2_play, this stores scene 2 without checking Scene2Unlock.
    /// </summary>
    public void scene2_play_sample()
    {
        scene_play.SetActive(false);
        PlayerPrefs.SetInt("Sc", 2);
        car_selection.SetActive(true);

    }
    public void scene3_play_sample()
    {
        scene_play.SetActive(false);
        PlayerPrefs.SetInt("Sc",3);
        car_selection.SetActive(true);

    }
    public void scene2_play()
    {
        scene_play.SetActive(false);

        // If locked, the purchase panel is shown; if unlocked, control goes straight to car
        // selection with Sc set to 2.
        scene2_status = PlayerPrefs.GetInt("Scene2Unlock");
        if (scene2_status == 0)
        {
            scene_play.SetActive(false);
            scene2_purchase.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("Sc", 2);
            car_selection.SetActive(true);
        }

    }
    public void scene2_unlock()
    {
        cash_award = PlayerPrefs.GetInt("PlayerTotalCash");
        // Costs 10000: a balance of 12500 becomes 2500 and is saved before the car panel opens; a
        // balance of 9999 shows the low-cash panel instead, and nothing is saved.
        if (cash_award >= 10000)
        {
            PlayerPrefs.SetInt("Scene2Unlock", 1);
            cash_award = cash_award - 10000;
            PlayerPrefs.SetInt("PlayerTotalCash", cash_award);
			PlayerPrefs.SetInt("Sc",2);
			scene2_purchase.SetActive(false);
            car_selection.SetActive(true);



        }
        else
        {
            scene2_purchase.SetActive(false);
            less_cash_scene2.SetActive(true);
        }
    }
    public void scene2_leseecash_ok()
    {
        less_cash_scene2.SetActive(false);
        scene_play.SetActive(false);

    }
    public void scene3_play()
    {
        scene_play.SetActive(false);
        scene3_status = PlayerPrefs.GetInt("Scene3Unlock");
        if (scene3_status == 0)
        {
            scene_play.SetActive(false);
            scene3_purchase.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("Sc", 3);
            car_selection.SetActive(true);
        }

    }
    public void scene3_unlock()
    {
        cash_award = PlayerPrefs.GetInt("PlayerTotalCash");
        // Costs 20000, so a balance of 25000 leaves 5000 saved under PlayerTotalCash.
        if (cash_award >= 20000)
        {
            PlayerPrefs.SetInt("Scene3Unlock", 1);
            cash_award = cash_award - 20000;
            PlayerPrefs.SetInt("PlayerTotalCash", cash_award);
			PlayerPrefs.SetInt("Sc",3);
			scene3_purchase.SetActive(false);
            car_selection.SetActive(true);



        }
        else
        {
            scene3_purchase.SetActive(false);
            less_cash_scene3.SetActive(true);
        }
    }
    public void scene3_leseecash_ok()
    {
        less_cash_scene3.SetActive(false);
        scene_play.SetActive(false);

    }





// scene selection code ends//////////////////////////////////////////////////////////////////////////////////////


    public void car1_select()
    {
        
		// The first car has no unlock check and always loads adonly.
		SceneManager.LoadScene("adonly");
    }

    public void car2_select()
    {
     
        // If locked, the car panel is swapped for the unlock offer; if unlocked, adonly loads
        // directly.
        car2_status = PlayerPrefs.GetInt("Car2Unlock");
        if (car2_status == 0)
        {
            car_selection.SetActive(false);
            car2_unlock.SetActive(true);

        }
        else
        {
			SceneManager.LoadScene("adonly");
        }
    }

    public void car2_unlock_request()
    {
      
        cash_award = PlayerPrefs.GetInt("PlayerTotalCash");
        // Costs 10000. On success the unlock and the new balance are saved before the scene load;
        // on failure the low-cash panel replaces the offer.
        if (cash_award >= 10000)
        {
            PlayerPrefs.SetInt("Car2Unlock", 1);
            cash_award = cash_award - 10000;
            PlayerPrefs.SetInt("PlayerTotalCash", cash_award);
			SceneManager.LoadScene("adonly");	


        }
        else
        {
            car2_unlock.SetActive(false);
            less_cash.SetActive(true);
        }
    }

    /// <summary>
    /// Used by both car offers: it hides both unlock panels and the low-cash panel and returns to
    /// the car list, the same as car_unlock_exit.
    /// </summary>
    public void less_cash_ok()
    {
        car2_unlock.SetActive(false);
        car3_unlock.SetActive(false);
        less_cash.SetActive(false);
        car_selection.SetActive(true);
    }

    public void car3_select()
    {
      
        car3_status = PlayerPrefs.GetInt("Car3Unlock");
        if (car3_status == 0)
        {
            car_selection.SetActive(false);
            car3_unlock.SetActive(true);

        }
        else
        {
			SceneManager.LoadScene("adonly");

        }


    }

    public void car3_unlock_request()
    {
       
        cash_award = PlayerPrefs.GetInt("PlayerTotalCash");
        // Costs 50000, so a balance of 60000 leaves 10000 saved.
        if (cash_award >= 50000)
        {
            PlayerPrefs.SetInt("Car3Unlock", 1);
            cash_award = cash_award - 50000;
            PlayerPrefs.SetInt("PlayerTotalCash", cash_award);
			SceneManager.LoadScene("adonly");


        }
        else
        {
            car3_unlock.SetActive(false);
            less_cash.SetActive(true);
        }
    }

    public void car_unlock_exit()
    {
        car2_unlock.SetActive(false);
        car3_unlock.SetActive(false);
        less_cash.SetActive(false);
        car_selection.SetActive(true);
    }



    public void exit_game()
    {
        Application.Quit();

    }
    /// <summary>
    /// Private; it hides the loading panel and then loads the Racing scene rather than adonly.
    /// </summary>
    void LoadCar()
    {
        print("1234");
        loading_car.SetActive(false);
        SceneManager.LoadScene("Racing");
	}

    public void panel_off()
    {
        print("8999");
        loading_car.SetActive(false);

    }
    public void back_main()
    {
        scene_play.SetActive(false);
        play_panel.SetActive(true);
    }
    /// <summary>
    /// Closes every scene purchase and low-cash popup at once, whichever was open, and reopens
    /// scene choice.
    /// </summary>
    public void scene_back_btn()
    {
        scene2_purchase.SetActive(false);
        scene3_purchase.SetActive(false);
        less_cash_scene2.SetActive(false);
        less_cash_scene3.SetActive(false);
        scene_play.SetActive(true);

    }
}
