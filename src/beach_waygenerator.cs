/*
 * Extends a track by cloning segment objects 120 units along negative world z each time a collider
 * whose tag contains Player enters the trigger. The object named B1 copies its Ways array into the
 * static WaysStatic once. All instances then share that array and a static counter, so successive
 * triggers clone elements 1 to 10 and then element 0, which needs at least eleven elements. It
 * shares GameController.OnlyOnce with Waygenerator, so only one of the two named objects can claim
 * it.
 */
using UnityEngine;

public class beach_waygenerator : MonoBehaviour
{
    public float Distance;
    public GameObject[] Ways;
    /// <summary>
    /// Shared by all instances: each trigger anywhere advances the cycle by one, so the same object
    /// can yield different segments on different hits.
    /// </summary>
    public static int counter;
    /// <summary>
    /// Incremented with counter and set to 0 on the wrap step, where it selects element 0.
    /// </summary>
    public static int index;
    private bool isMove;
    public static GameObject[] WaysStatic = null;

    // Use this for initialization
    void Start()
    {
        // Only the object named B1 sets up the shared state; other instances, including clones
        // whose names gain a Clone suffix, find OnlyOnce cleared or fail the name check and leave
        // the state alone.
        if (GameController.OnlyOnce)
        {
            if (gameObject.name == "B1")
            {
                WaysStatic = Ways;
                counter = 0;
                index = 1;
                GameController.OnlyOnce = false;
            }
        }

    }

    private void OnTriggerEnter(Collider Hit)
    {
        // Contains matches any tag with Player inside it, not only that exact tag.
        if (Hit.tag.Contains("Player"))
        {
            if (counter == 0)
            {
                Vector3 curPos = transform.position;
                // The source is switched on before cloning so the clone starts active; the source
                // stays active afterwards.
                WaysStatic[1].gameObject.SetActive(true);
                // With this object at z = 500 the clone is placed at z = 380 with this object's
                // rotation, whichever way it faces.
                Instantiate(WaysStatic[1].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 1)
            {
                Vector3 curPos = transform.position;
                WaysStatic[2].gameObject.SetActive(true);
                Instantiate(WaysStatic[2].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 2)
            {
                Vector3 curPos = transform.position;
                WaysStatic[3].gameObject.SetActive(true);
                Instantiate(WaysStatic[3].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 3)
            {
                Vector3 curPos = transform.position;
                WaysStatic[4].gameObject.SetActive(true);
                Instantiate(WaysStatic[4].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 4)
            {
                Vector3 curPos = transform.position;
                WaysStatic[5].gameObject.SetActive(true);
                Instantiate(WaysStatic[5].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 5)
            {
                Vector3 curPos = transform.position;
                WaysStatic[6].gameObject.SetActive(true);
                Instantiate(WaysStatic[6].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 6)
            {
                Vector3 curPos = transform.position;
                WaysStatic[7].gameObject.SetActive(true);
                Instantiate(WaysStatic[7].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 7)
            {
                Vector3 curPos = transform.position;
                WaysStatic[8].gameObject.SetActive(true);
                Instantiate(WaysStatic[8].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 8)
            {
                Vector3 curPos = transform.position;
                WaysStatic[9].gameObject.SetActive(true);
                Instantiate(WaysStatic[9].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 9)
            {
                Vector3 curPos = transform.position;
                WaysStatic[10].gameObject.SetActive(true);
                Instantiate(WaysStatic[10].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 10)
            {
                // On the last step the counter resets and element 0 is spawned, so the cycle
                // repeats from the start.
                Vector3 curPos = transform.position;
                index = 0;
                WaysStatic[index].gameObject.SetActive(true);
                Instantiate(WaysStatic[index].gameObject,
                curPos + new Vector3(0, 0, -120),
                transform.rotation);
                counter = 0;

            }
           

        }
    }
}
