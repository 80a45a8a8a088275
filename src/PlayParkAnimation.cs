using UnityEngine;

public class PlayParkAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play("UpDownAnim");
		// Quarter speed; the Animation must contain a clip named UpDownAnim.
		GetComponent<Animation>()["UpDownAnim"].speed = 0.25f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
