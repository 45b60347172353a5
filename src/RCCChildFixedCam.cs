using UnityEngine;

public class RCCChildFixedCam : MonoBehaviour {

[HideInInspector]
	public Transform player;
// Update is called once per frame
	void Update () {
// Turns to face player every frame; the field is hidden from the Inspector.
transform.LookAt (player);

	}
}
