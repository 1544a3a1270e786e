/*
 * Recolors every child renderer named "cone" each frame, using the hue, saturation and value held
 * by RushGameControl.instance. Awake finds the matching renderers once. LateUpdate then sets both
 * the _Color and _GlowColor shader properties on their materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class BarrierSkinChange : MonoBehaviour
{
    public Renderer[] m_materialsArray;
    public List<Renderer> m_rendererList = new List<Renderer>();

    void Awake()
    {
        // This runs only in Awake, so cones added as children later are never recolored.
        m_materialsArray = this.transform.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < m_materialsArray.Length; i++)
        {
            if (m_materialsArray[i].name == "cone")
            {
                m_rendererList.Add(m_materialsArray[i]);
            }
        }
    }

    public void UpdateColor()
    {
        for (int i = 0; i < m_rendererList.Count; i++)
        {
            // Hue is divided by 360 and saturation and value by 255, to bring them into the 0 to 1
            // range that HSVToRGB expects. Reading .material gives each renderer its own material
            // instance.
            m_rendererList[i].material.SetColor("_Color", Color.HSVToRGB(RushGameControl.instance.m_Hue / 360, RushGameControl.instance.m_Saturation / 255, RushGameControl.instance.m_Value / 255));
            m_rendererList[i].material.SetColor("_GlowColor", Color.HSVToRGB(RushGameControl.instance.m_Hue / 360, RushGameControl.instance.m_Saturation / 255, RushGameControl.instance.m_Value / 255));

        }
    }
    
    void LateUpdate()
    {
        UpdateColor();
    }
}
