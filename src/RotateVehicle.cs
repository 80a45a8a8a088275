using UnityEngine;

public class RotateVehicle : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Uses fixedDeltaTime, so the turn per frame is fixed rather than per second.
		transform.Rotate(Vector3.up * Time.fixedDeltaTime * 20f);		
	}
}
