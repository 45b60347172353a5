using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
 
    }
 
    // Update is called once per frame
    void Update()
    {

        // Back (Escape) goes to StartApp first. The app quits only when onBackPressed returns
        // false.
        if(Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name)){
            exit();
        }

    }
 
    private void exit()
    {
 
        Application.Quit();
    }

}
