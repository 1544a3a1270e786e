/*
 * Serializable color theme holding block material colors, background top and bottom colors and a
 * segment count. The constructor leaves both background colors at their default.
 */
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>背景颜色数据</summary>
[System.Serializable]
public class ColorData
{
    [Tooltip("层块材质色度数组")]
    public Color[] colorArray;

    [Tooltip("背景图顶部颜色")]
    public Color bgTopColor;

    [Tooltip("背景图底部颜色")]
    public Color bgBottomColor;

    [Tooltip("两个色度之间渐变的段落数量")]
    public int gradientSegments;

    public ColorData(Color[] colorArray,int gradientSegments)
    {
        this.colorArray = colorArray;
        this.gradientSegments = gradientSegments;
    }
}
