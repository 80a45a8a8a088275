/*
 * Swaps the renderer's shared materials: toggleMaterial applies glassMaterial_0 when index is 0 or
 * glassMaterial_1 when it is 1. An empty array or any other index leaves the materials unchanged.
 */
using UnityEngine;



public class carInterior : MonoBehaviour
{





    public Material[] glassMaterial_0;
    public Material[] glassMaterial_1;

    public MeshRenderer rend;

    public int index;

    public bool isChange;




    // Use this for initialization
    void Start()
    {
    }

    public void toggleMaterial()
    {
        if (index == 0)
        {
            if (glassMaterial_0.Length == 0)
                return;

            rend.sharedMaterials = glassMaterial_0;
        }
        else if (index == 1)
        {
            if (glassMaterial_1.Length == 0)
                return;

            rend.sharedMaterials = glassMaterial_1;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
