/*
 * Runs the splash screen: after a six second wait it shows a banner ad and swaps the loading panel
 * for the play panel, and its button handlers open the mode panel, quit, or open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public GameObject loading;
    public GameObject play_panel;

  public GameObject mode_panel;

    void Awake()
    {
        
    }
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("LoadMenu",6f);
        // Other scenes can leave time frozen at scale 0, and Invoke counts scaled time, so without
        // this reset LoadMenu would never run.
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
    }
    void LoadMenu()
    {
        Time.timeScale = 1;

        admob.AdSize bannerSize = admob.AdSize.MediumRectangle;
        admob.AdPosition bannerPosition = admob.AdPosition.TOP_LEFT;
        int bannerOffset = 0;

        admob.Admob.Instance().showBannerRelative(bannerSize, bannerPosition, bannerOffset, "defaultBanner");


        loading.SetActive(false);
        play_panel.SetActive(true);
    }
    public void play()
    {
        // The banner is removed by the same "defaultBanner" name that LoadMenu used to show it.
        admob.Admob.Instance().removeBanner("defaultBanner");
        play_panel.SetActive(false);
        mode_panel.SetActive(true);

    }
    public void exit_app()
    {
        Application.Quit();
    }
    public void moregames()
    { Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio"); }
    public void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.bike.highway.traffic.rider");
    }
}
