using UnityEngine;

public class NullParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Detached at start; it keeps its world pose but no longer follows the parent.
		transform.parent = null;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
