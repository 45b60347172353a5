/*
 * Drives the mode menu. Each mode button shows ads, switches to the loading panel, saves the mode
 * under "Sc" and loads the "adonly" scene five seconds later. racecar loads a level directly from
 * the saved "Sc".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class testscript : MonoBehaviour
{
    
    int scene;
    int scene1;
    public GameObject Panel;
    public GameObject Panel2;
    public GameObject Panel3;
    // Start is called before the first frame update
    void Start()
    {

        

    }

    // Update is called once per frame
    void Update()
    {

       
       
    }

    public void racecar()
    {
        // Sc values 1, 2 and 3 map to city_day, jungle and snow. Any other value, including 0 for
        // a missing key, loads nothing.
        scene = PlayerPrefs.GetInt("Sc");

        if (scene == 1)
        {
            


            SceneManager.LoadScene("city_day");
            
            
        }

        if (scene == 2)
        {
            
            SceneManager.LoadScene("jungle");
            
        }

        if (scene == 3)
        {
          
            
                SceneManager.LoadScene("snow");
               
            
        }

    }

    public void timetrail()
    {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        // The interstitial is shown only if one is ready, and a new one is requested right after.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        Panel.SetActive(false);
        Panel2.SetActive(false);
        Panel3.SetActive(true);

        // loadingadsScript reads this same "Sc" key to choose the race scene, and it removes the
        // "defaultBanner" shown above.
        PlayerPrefs.SetInt("Sc", 1);
        StartCoroutine(loadingScr());


    }

    public void Onewayendless()
    {
       
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }

        Panel.SetActive(false);
        Panel2.SetActive(false);
        Panel3.SetActive(true);
        PlayerPrefs.SetInt("Sc", 2);
        StartCoroutine(loadingScr());


    }

    IEnumerator loadingScr()
    {

        // WaitForSeconds uses scaled time, so the scene change waits as long as timeScale is 0.
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("adonly");
        


    }

}
