using UnityEngine;

public class cheeringSoundOff : MonoBehaviour
{

    public AudioSource cube1;
    public AudioSource cube2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Stops both sources on any Player entry, whatever their state. Nothing here restarts
        // them.
        if (other.gameObject.CompareTag("Player"))
        {
            cube1.Stop();
            cube2.Stop();
        }
    }
}
