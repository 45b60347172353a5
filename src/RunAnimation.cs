/*
 * Plays keyboard-driven lean animations on this object's Animator: pressing A or D starts the left
 * or right lean clip, and releasing each key plays its own return clip, with each key press and
 * release checked separately on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunAnimation : MonoBehaviour
{
    bool RightRelease = false, LeftRelease = true;
    void Start()
    {
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.A))
        {
            print("Left");
            GetComponent<Animator>().Play("Take 001 2");
            LeftRelease = true;
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            print("Right");
            GetComponent<Animator>().Play("Take 001 3");
            RightRelease = true;
        } if (Input.GetKeyUp(KeyCode.A))
        {
            GetComponent<Animator>().Play("Take 001");

        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            GetComponent<Animator>().Play("Take 001 1");
        }

    }

    void LeftReleaseFunc()
    {
     
    }

    void RightReleaseFunc()
    {
        
    }

}
