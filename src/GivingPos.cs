using UnityEngine;

public class GivingPos : MonoBehaviour {
    Vector3 TempPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        TempPos = transform.position;
        // Clamps x into the road band 15.47 to 24.52 each frame, after any sideways movement.
        if (TempPos.x < 15.47f)
        {
       
           TempPos.x = 15.47f;
            transform.position = TempPos;
        }
        else if (TempPos.x > 24.52f)
        {
            TempPos.x = 24.52f;
            transform.position = TempPos;
        }
       
        
    }
}
