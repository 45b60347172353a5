/*
 * Spawns one random traffic prefab ahead of the player each time the player has driven far enough
 * along z, and changes the spacing as more spawns happen. The static check_counter counts spawns;
 * Start resets it because statics keep their value across scene loads, and NextCheckpoint reads it
 * to choose how much time a checkpoint grants. LastPosition is the z mark the next spawn distance
 * is measured from.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

    public GameObject[] car;
    public float LastPosition;
    public float finalposition;
    public bool isgameOver;
    public GameObject playerobject;
    public GameObject[] playerCars;
    private float startPlayerCarPositionZ;
    public static int check_counter;

    void Start () {
        check_counter = 0;
        playerobject = GameObject.FindGameObjectWithTag("Player");

        // With no object tagged Player in the scene, the first entry of playerCars is used, so
        // that array must not be empty in that case.
        if (playerobject == null)
        {
            playerobject = playerCars[0];
            print("Assign By " + playerobject);
        }
        startPlayerCarPositionZ = playerobject.transform.position.z;
        LastPosition = playerobject.transform.position.z;
        finalposition = playerobject.transform.position.z;
    }
	
	// Update is called once per frame
	void Update () {
        // For counts 4 to 6 a spawn needs more than 500 past the mark, and the mark then moves 400
        // ahead, so spawns come about 900 apart.
        if (check_counter > 3 && check_counter <= 6)
        {
            if (playerobject.transform.position.z - LastPosition > 500)
            {

                CreateCars();
                LastPosition = playerobject.transform.position.z;
                LastPosition = LastPosition + 400;
            }
        }
        else if (check_counter > 6 && check_counter <= 12)
        {
            if (playerobject.transform.position.z - LastPosition > 1000)
            {

                CreateCars();
                LastPosition = playerobject.transform.position.z;
                LastPosition = LastPosition + 100;
            }
        }
        // After 7 to 12 spawns cars come about 1100 apart, after 12 about 710. Counts up to 3 take
        // the 400 gap, so 400 + 300 = 700 spacing.
        else if (check_counter > 12)
        {
            if (playerobject.transform.position.z - LastPosition > 700)
            {

                CreateCars();
                LastPosition = playerobject.transform.position.z;
                LastPosition = LastPosition + 10f;
            }
        }

        else if (playerobject.transform.position.z - LastPosition > 400)
        {

            CreateCars();
            LastPosition = playerobject.transform.position.z;
            LastPosition = LastPosition + 300;
        }




    }

    void CreateCars()
    {
        check_counter++;
        // Traffic appears at a fixed x and y, 100 units ahead of the player's current z, from a
        // uniformly chosen entry of car.
        Instantiate(car[Random.Range(0, car.Length)], new Vector3(18.13f, 147.4f, playerobject.transform.position.z + 100), Quaternion.identity);
        if (isgameOver)
            return;
    }
}
