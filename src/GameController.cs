/*
 * Switches each player car to its interior view at scene start by enabling its camera and interior
 * and hiding its body, then turns the RCC camera off. Its trigger removes the parent object when
 * something tagged Player enters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{

    public static GameController Static;
    public bool isgameOver;

    public static bool OnlyOnce = true;
    public GameObject LeftrareMirror;
    public GameObject[] car_inside;
    public GameObject[] CarCam;
    public GameObject[] Carbody;
    public GameObject RccCarCam;
    void Start()
    {
        // car_inside and Carbody share the index i, so each must be at least as long as CarCam.
        for (int i = 0; i < CarCam.Length; i++)
        {
            CarCam[i].SetActive(true);
            car_inside[i].SetActive(true);
            LeftrareMirror.SetActive(true);
            Carbody[i].SetActive(false);
          
        }
        RccCarCam.gameObject.SetActive(false);


    }
    void Awake()
    {
        OnlyOnce = true;


    }
    public bool isGameStarted;
    public void onGameStart()
    {

        isGameStarted = true;
    }
    void update()
    {
       
    }

    public void OnTriggerEnter(Collider col)
    {

        if (col.tag.Contains("Player"))
        {
            Destroy(transform.parent.gameObject);
        }
    }

}
