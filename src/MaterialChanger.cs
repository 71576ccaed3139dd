/*
 * Each frame puts materials[ChangerMaterial], an index shared by all instances, on the renderer.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour
{
    public static int ChangerMaterial;
    public Material[] materials;

    void Update()
    {
        GetComponent<Renderer>().material = materials[ChangerMaterial];
    }
}
