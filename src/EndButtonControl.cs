using UnityEngine;
using UnityEngine.SceneManagement;

public class EndButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Button handlers; scene names must match entries in the build settings.
	/// </summary>
	public void plays(){
		SceneManager.LoadScene ("city_day");
	}
	public void menus(){
		SceneManager.LoadScene ("Loading");
	}
}
