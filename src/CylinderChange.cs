/*
 * Swaps the cylinder's material for an entry of cylinderMets by index; Start must have fetched the
 * renderer first.
 */
using UnityEngine;

public class CylinderChange : MonoBehaviour
{
    public Material[] cylinderMets;
    private Renderer myRender;
    void Start()
    {
        myRender = GetComponent<Renderer>();
    }

    // 设置材质球
    public void SetCylinderMaterial(int _index)
    {
        myRender.material = cylinderMets[_index];
    }
}
