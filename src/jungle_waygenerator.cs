/*
 * Extends a jungle road by cloning the next segment template ahead whenever a player-tagged
 * collider enters any segment's trigger. The object named "J1" copies its Ways array into the
 * static WaysStatic and seeds the shared counters once. After that, every segment, including
 * clones, advances the same static counter. Each spawn places a template 600 units further along z
 * than the triggered segment, with the same rotation.
 */
using UnityEngine;

public class jungle_waygenerator : MonoBehaviour
{
    public float Distance;
    public static GameObject[] WaysStatic = null;
    public GameObject[] Ways;
    public static int counter;
    public static int index;
    bool isMove;

    void Start()
    {

        // WaysStatic and the counters are static, so only the first qualifying Start fills them.
        // Clearing GameController.OnlyOnce stops later segments from resetting the cycle mid-run.
        if (GameController.OnlyOnce)
        {
            if (this.gameObject.name =="J1")
            {
                WaysStatic = Ways;
                counter = 0;
                index =  1;
                GameController.OnlyOnce = false;
            }

        }

    }

    void OnTriggerEnter(Collider Hit)
    {
        // Contains matches any tag holding "Player", and each such collider that enters advances
        // the cycle by one step.
        if (Hit.tag.Contains("Player"))
        {
            if (counter == 0)
            {
                // Example: a trigger on a segment at z 0 with counter 0 spawns WaysStatic[1] at z
                // 600. Five triggers in a row give slots [1], [2], [3], [4], [0].
                Vector3 ParentPos = transform.position;
                // The template is activated before cloning, so the clone, which copies its active
                // state, starts active.
                WaysStatic[1].gameObject.SetActive(true);
                Instantiate(WaysStatic[1].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter++;
                index++;
            }
            else if (counter == 1)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[2].gameObject.SetActive(true);
                Instantiate(WaysStatic[2].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 2)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[3].gameObject.SetActive(true);
                Instantiate(WaysStatic[3].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 3)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[4].gameObject.SetActive(true);
                Instantiate(WaysStatic[4].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 4)
            {
                Vector3 ParentPos = transform.position;
              
                // Here counter wraps to 0 and this branch spawns WaysStatic[0]; the next trigger
                // starts again at [1].
                index = 0;
                WaysStatic[index].gameObject.SetActive(true);
                Instantiate(WaysStatic[index].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter = 0;


            }

        }
    }

}
