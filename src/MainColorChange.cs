/*
 * Sets a random hue once at Start and paints the ball and road materials with that color, at full
 * saturation and value, every frame.
 */
using UnityEngine;

public class MainColorChange : MonoBehaviour
{
    public Renderer m_ball;
    public Renderer m_road;
    private float m_Hue;

    void Start()
    {
        // The int overload of Random.Range returns 0 to 359, so the hue divided by 360 stays below
        // 1.
        m_Hue = Random.Range(0, 360);
    }

    void Update()
    {
        
        m_ball.material.SetColor("_Color", Color.HSVToRGB(m_Hue / 360, 1,1));
        m_road.material.SetColor("_Color", Color.HSVToRGB(m_Hue / 360, 1, 1));
    }
}
