using UnityEngine;

public class Unlockingfreeroam : MonoBehaviour {
    public string unlock;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UnLocking()
	{

		

		// Writes 1 under whichever PlayerPrefs key unlock names.
		PlayerPrefs.SetInt(unlock,1);
		
	}

}
