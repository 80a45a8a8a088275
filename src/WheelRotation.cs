/*
 * Spins a wheel by its parent's NavMeshAgent speed, refreshed every 0.5 seconds after a 2-second
 * delay; each physics step rotates that many degrees about local x.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{

    
    private float speed;
    

    private void UpdateSpeed()
    {
        speed = transform.parent.GetComponent<UnityEngine.AI.NavMeshAgent>().speed;
    }



    void Start()
    {
        InvokeRepeating("UpdateSpeed",2f,0.5f);
        
	}
	void FixedUpdate() {
        transform.Rotate(Vector3.right * speed);	
	}

   

}
