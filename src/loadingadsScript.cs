/*
 * Acts as a loading step. It removes the banner ad and, about 1.1 seconds later, loads a scene
 * chosen by the saved "Sc" value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingadsScript : MonoBehaviour
{
    int scene1;
    int tuto;
    // Start is called before the first frame update
    void Start()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        // Invoke counts scaled time, so this delay passes only while timeScale is above zero,
        // which the next line sets.
        Invoke("raceBike", 1);
        
            Time.timeScale = 1;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   public void raceBike()
    {
        Invoke("panel_off", 0.1f);


       
    }
    public void panel_off()
    {
        scene1 = PlayerPrefs.GetInt("Sc");


        if (scene1 == 1)
        {
            // GetInt returns 0 for a missing key, so a player with no saved tutorial value gets
            // the tutorial scene. An Sc other than 1 or 2 loads nothing.
            tuto = PlayerPrefs.GetInt("Tutorial");

            if (tuto== 0)
            {
                SceneManager.LoadScene("TutorialCity_Day");
                
            }

            else
            {
                SceneManager.LoadScene("city_day");
                
            }
            
            
        }



        if (scene1 == 2)
        {
            SceneManager.LoadScene("endless1");
        }

        



    }

}
