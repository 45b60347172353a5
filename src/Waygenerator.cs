/*
 * Extends a track by cloning segment objects ahead of a trigger that a collider with Player in its
 * tag enters. The object named P1 copies its Ways array into the static WaysStatic once. Every
 * instance then draws from that shared array and advances a shared static counter, so successive
 * triggers clone elements 1 to 5 in turn and then element 0.
 */
using UnityEngine;

public class Waygenerator : MonoBehaviour
{
    public float Distance;
    public GameObject[] Ways;
    /// <summary>
    /// Static, so the step reached is shared by every instance and counts triggers across all of
    /// them, not per object.
    /// </summary>
    public static int counter;
    /// <summary>
    /// Moves in step with counter; on the wrap step it is set to 0 and then used as the array
    /// index.
    /// </summary>
    public static int index;
    private bool isMove;
    public static GameObject[] WaysStatic = null;

    // Use this for initialization
    void Start()
    {
        if (GameController.OnlyOnce)
        {
            if (gameObject.name == "P1")
            {
                WaysStatic = Ways;
                counter = 0;
                index = 1;
                // The flag is also checked by beach_waygenerator; clearing it here stops later
                // Start calls, such as those of clones, from resetting the cycle.
                GameController.OnlyOnce = false;
            }
        }
        
    }

    private void OnTriggerEnter(Collider Hit)
    {
        if (Hit.tag.Contains("Player"))
        {
            if (counter == 0)
            {
                Vector3 curPos = transform.position;
                // Activating the source first means the clone is created active.
                WaysStatic[1].gameObject.SetActive(true);
                // The offset is added in world space while the rotation is copied from this
                // object; with this trigger at z = 0 the first clone lands at z = 125, and later
                // ones land 185 ahead of the object that was hit.
                Instantiate(WaysStatic[1].gameObject,
                curPos + new Vector3(0, 0, 125),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 1)
            {
                Vector3 curPos = transform.position;
                WaysStatic[2].gameObject.SetActive(true);
                Instantiate(WaysStatic[2].gameObject,
                curPos + new Vector3(0, 0, 185),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 2)
            {
                Vector3 curPos = transform.position;
                WaysStatic[3].gameObject.SetActive(true);
                Instantiate(WaysStatic[3].gameObject,
                curPos + new Vector3(0, 0, 185),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 3)
            {
                Vector3 curPos = transform.position;
                WaysStatic[4].gameObject.SetActive(true);
                Instantiate(WaysStatic[4].gameObject,
                curPos + new Vector3(0, 0, 185),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 4)
            {
                Vector3 curPos = transform.position;
                WaysStatic[5].gameObject.SetActive(true);
                Instantiate(WaysStatic[5].gameObject,
                curPos + new Vector3(0, 0, 185),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 5)
            {
                // After the fifth step the cycle restarts and spawns element 0 at 120 units
                // ahead, so Ways needs at least six elements.
                Vector3 curPos = transform.position;
                index = 0;
                WaysStatic[index].gameObject.SetActive(true);
                Instantiate(WaysStatic[index].gameObject,
                curPos + new Vector3(0, 0, 120),
                transform.rotation);
                counter = 0;

            }
            

        }       
    }
}
