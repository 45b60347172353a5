/*
 * Compares its grandparent's name with C4 at start; nothing else happens.
 */
using UnityEngine;

public class carDestroy20 : MonoBehaviour 
{

	void Start () 
	{
      if (transform.parent.parent.gameObject.name == "C4")
        {
        }



    }
	void Update () 
	{
	
	}
}
