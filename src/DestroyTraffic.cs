using UnityEngine;

public class DestroyTraffic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider hit)
    {
        if (hit.tag.Contains("Traffic"))
        {
            // Traffic colliders sit on a child object, so the parent is destroyed to remove the
            // whole car.
            Destroy(hit.transform.parent.gameObject);
        }
    }
}
