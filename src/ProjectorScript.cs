/*
 * Keeps this object above a player. followPlayer(Transform) places it 350 units over the target
 * and matches its rotation turned 90 degrees about y. It then starts repeated calls every 0.2
 * seconds that track the target's x and z while keeping the height.
 */
using UnityEngine;

public class ProjectorScript : MonoBehaviour {

	private Transform 	targetTransform;
	
	public void followPlayer(Transform playerTransform)
	{
		targetTransform = playerTransform;	
		InvokeRepeating("followPlayer",0f,0.2f);

		transform.position = 	new Vector3(playerTransform.position.x,	playerTransform.position.y + 350f,	playerTransform.position.z);
		transform.eulerAngles = 	new Vector3(targetTransform.eulerAngles.x, targetTransform.eulerAngles.y + 90f, targetTransform.eulerAngles.z);  
	}

	void followPlayer()
	{
		transform.position = 	new Vector3(targetTransform.position.x,	transform.position.y,	targetTransform.position.z);
		transform.eulerAngles = 	new Vector3(targetTransform.eulerAngles.x, targetTransform.eulerAngles.y + 90f, targetTransform.eulerAngles.z);  
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
