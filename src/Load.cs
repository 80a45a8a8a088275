/*
 * Toggles AI cars by distance to the player. Start gathers AICarPerent's children, and getTarget
 * runs after 3 seconds to find the root of the Player-tagged object. Optimizer then runs every
 * second, enabling cars within distance and disabling the rest.
 */
using UnityEngine;

public class Load : MonoBehaviour
{


    public Transform[] AICar;
    public Transform AICarPerent;

    public float distance;
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        AICar = new Transform[AICarPerent.childCount];
        for (int i = 0; i < AICar.Length; i++)
        {
            AICar[i] = AICarPerent.GetChild(i);
        }
        
        Invoke("getTarget",3f);
    }

    void Update()
    {


    }
    void Optimizer()
    {
        foreach (Transform t in AICar)
        {
            if (Vector3.Distance(t.position, target.position) < distance)
            {
                t.gameObject.SetActive(true);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    void getTarget()
    {
        target = GameObject.FindWithTag("Player").transform.root;
        InvokeRepeating("Optimizer", 1, 1);
    }
}
