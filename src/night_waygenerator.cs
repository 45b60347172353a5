/*
 * Extends a night road endlessly. Whenever a player-tagged collider enters any segment's trigger,
 * the next template in an eleven-step cycle is cloned ahead of that segment. The object named
 * "CITY_1_night" seeds the shared static array and counters once. After that, every segment,
 * including clones, reads and advances the same counter, so the spawn order depends only on how
 * many triggers have fired, not on which segment fired.
 */
using UnityEngine;

/// <summary>
/// This is the night spawner. Segments sit 300 units apart and the cycle runs through
/// WaysStatic[0]..[10], so Ways needs at least eleven entries.
/// </summary>
public class night_waygenerator : MonoBehaviour
{
    public float Distance;
    public static GameObject[] WaysStatic = null;
    public GameObject[] Ways;
    public static int counter;
    public static int index;
    bool isMove;

    void Start()
    {
       
        // WaysStatic and the counters are static, so they outlive any single segment. Clearing
        // GameController.OnlyOnce keeps later segments from reseeding them during a run.
        // Instantiate names clones with a "(Clone)" suffix, so clones never match this name.
        if (GameController.OnlyOnce)
        {
            if (this.gameObject.name == "CITY_1_night")
            {
                WaysStatic = Ways;
                counter = 0;
                // index starts at 1 and rises with counter, but each branch below spawns a fixed
                // slot. index picks the slot only in the wrap branch, after it is set to 0.
                index = 1;

                GameController.OnlyOnce = false;
            }

        }

    }

    void OnTriggerEnter(Collider Hit)
    {
        // Contains accepts any tag holding "Player", and every entering collider with such a tag
        // advances the cycle by one step. Several such colliders on one vehicle therefore step it
        // several times.
        if (Hit.tag.Contains("Player"))
        {
            if (counter == 0)
            {
                // Example: the player enters a segment at z 0 while counter is 0, so WaysStatic[1]
                // appears at z 300 and counter becomes 1. The branch for counter n spawns slot
                // n+1.
                Vector3 ParentPos = transform.position;
                // The template is activated first, so the clone, which copies the template's
                // active state, starts active.
                WaysStatic[1].gameObject.SetActive(true);
                Instantiate(WaysStatic[1].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;
            }
            else if (counter == 1)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[2].gameObject.SetActive(true);
                Instantiate(WaysStatic[2].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 2)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[3].gameObject.SetActive(true);
                Instantiate(WaysStatic[3].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 3)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[4].gameObject.SetActive(true);
                Instantiate(WaysStatic[4].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 4)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[5].gameObject.SetActive(true);
                Instantiate(WaysStatic[5].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 5)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[6].gameObject.SetActive(true);
                Instantiate(WaysStatic[6].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 6)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[7].gameObject.SetActive(true);
                Instantiate(WaysStatic[7].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 7)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[8].gameObject.SetActive(true);
                Instantiate(WaysStatic[8].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 8)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[9].gameObject.SetActive(true);
                Instantiate(WaysStatic[9].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 9)
            {
                Vector3 ParentPos = transform.position;
                WaysStatic[10].gameObject.SetActive(true);
                Instantiate(WaysStatic[10].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter++;
                index++;

            }
            else if (counter == 10)
            {
                Vector3 ParentPos = transform.position;
                
                // At counter 10 both counters return to 0. This branch spawns WaysStatic[0], and
                // the next trigger starts again at WaysStatic[1].
                index = 0;
                WaysStatic[index].gameObject.SetActive(true);
                Instantiate(WaysStatic[index].gameObject, ParentPos + new Vector3(0, 0, 300), transform.rotation);
                counter = 0;


            }

        }
    }

}
