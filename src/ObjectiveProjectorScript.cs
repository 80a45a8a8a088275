using UnityEngine;

public class ObjectiveProjectorScript : MonoBehaviour {

	public Transform		objectiveTransform;	

	// Use this for initialization
	void Start () {
		// Done once at start, matching the objective's x and z while keeping its own height.
		transform.position = 	new Vector3(objectiveTransform.position.x,	transform.position.y,	objectiveTransform.position.z);
		
	}

	// Update is called once per frame
	void Update () {

	}
}
