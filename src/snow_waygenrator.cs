/*
 * Spawns snow road segments ahead of the player from a four-slot cycle. Every segment shares the
 * cycle through static fields, which the object named "sn1" seeds once.
 */
using UnityEngine;

/// <summary>
/// This is the snow spawner. Segments sit 600 units apart and the cycle covers WaysStatic[0]..[3],
/// so Ways needs at least four entries.
/// </summary>
public class snow_waygenrator : MonoBehaviour
{
    public float Distance;
    public static GameObject[] WaysStatic = null;
    public GameObject[] Ways;
    public static int counter;
    public static int index;
    bool isMove;

    void Start()
    {

        // Clearing GameController.OnlyOnce keeps other segments from resetting WaysStatic and the
        // counters after the first seed.
        if (GameController.OnlyOnce)
        {
            if (this.gameObject.name == "sn1")
            {
                WaysStatic = Ways;
                counter = 0;
                index = 1;

                GameController.OnlyOnce = false;
            }

        }

    }

    void OnTriggerEnter(Collider Hit)
    {
        // Any collider whose tag contains "Player" advances the shared counter, whichever segment
        // it enters.
        if (Hit.tag.Contains("Player"))
        {
            if (counter == 0)
            {
                // Example: counter 0 on a segment at z 1200 spawns WaysStatic[1] at z 1800. Four
                // triggers in a row give slots [1], [2], [3], [0].
                Vector3 ParentPos = transform.position;
                // The template is made active before cloning, so the clone starts active as well.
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

                // At counter 3 the cycle wraps to 0. This branch spawns WaysStatic[0], and the
                // next trigger starts again at [1].
                index = 0;
                WaysStatic[index].gameObject.SetActive(true);
                Instantiate(WaysStatic[index].gameObject, ParentPos + new Vector3(0, 0, 600), transform.rotation);
                counter = 0;


            }

        }
    }

}
