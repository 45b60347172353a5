/*
 * Declares a component whose only method, Start, has an empty body.
 */
using UnityEngine;

public class carDestroy10 : MonoBehaviour 
{
    void Start () 
	{



	}
}
