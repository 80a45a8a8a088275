using UnityEngine;

public class cheeringSound : MonoBehaviour
{
    public AudioSource cheering;

    public bool soundactivate;

    // Start is called before the first frame update
    void Start()
    {
        // soundactivate sets the starting state.
        if (soundactivate)
        {
            cheering.Play();
        }
    }

    

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Each Player entry toggles the crowd, so passing through twice starts it and then
            // stops it, or the reverse.
            soundactivate = !soundactivate;
            if (soundactivate)
            {
                cheering.Play();
            }
            else if (!soundactivate)
            {
                cheering.Stop();
            }
        }
        

    }
}
