using UnityEngine;

public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// Holds timeScale at 0 every frame while active. Whoever closes it must reset timeScale.
		if (gameObject.activeInHierarchy) {
			Time.timeScale = 0.0f;
		}
	}
}
