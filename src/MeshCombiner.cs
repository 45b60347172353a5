using UnityEngine;

public class MeshCombiner : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
   
            // Static-batches every child under this object once; those children must not move
            // afterwards.
            StaticBatchingUtility.Combine(gameObject);
        }
    

  
}
