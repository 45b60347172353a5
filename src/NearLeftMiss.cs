using UnityEngine;

public class NearLeftMiss : MonoBehaviour {
    
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        public void OnTriggerEnter(Collider collision)
        {

            print(collision.gameObject.name);
            // Only passes above speed 100 count. This just raises cash_flag, which Timee consumes
            // on a later Update to add 100 cash.
            if (collision.gameObject.tag == "Traffic" && RCCUIDashboardDisplay.speed_bike > 100f)
            {
                Timee.cash_flag = true;
           
            }

        }
    }
