/*
 * Shows one random coin of the first four, since the integer Random.Range(0,4) returns 0 to 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;

public class adcoins_lo : MonoBehaviour {
	public GameObject[] coins; 
	void Start () 
	{
		int random=Random.Range (0,4);
		coins [random].gameObject.SetActive (true);
	}
	void Update () 
	{
	}
	}
