/*
 * Fades a sprite's two-tone background between color presets by writing the _FrontTopColor and
 * _FrontBottomColor properties of its renderer's material. A ChangeColor call records the shown
 * colors as the start and the target as the end, resets the clock and raises isGradientUpdate.
 * Update then lerps one step per frame until the time runs out, snaps to the target and lowers the
 * flag. Start must run first, since it fetches the renderer and seeds the current colors from
 * backColors[0].
 */
using UnityEngine;

/// <summary>版本柱背景图颜色改变</summary>
public class BackColorChange : MonoBehaviour
{
    public ColorDate[] backColors;
    // render
    private SpriteRenderer backRender = default;
    private Color startTopColor;    // 起始色
    private Color startBottomColor;
    private Color currentTopColor;  // 当前色
    private Color currentBottomColor;
    private Color endTopColor;      // 终止色
    private Color endBottomColor;
    private float elapsedTime;      // 经过时间
    /// <summary>
    /// Length of a fade in seconds. The public Color overload replaces it with the caller's time,
    /// and the private Color overload sets it back to 8.
    /// </summary>
    private float gradientTime = 8;// 渐变时间
    private bool isGradientUpdate;
    void Start()
    {
        backRender = GetComponent<SpriteRenderer>();
        currentTopColor = backColors[0].topColor;
        currentBottomColor = backColors[0].bottomColor;
    }
    void Update()
    {
        ColorGradient();
    }
    private void ColorGradient()
    {
        if (isGradientUpdate)
        {
            elapsedTime += Time.deltaTime;
            // Fraction of the fade done: 2 s into an 8 s fade gives 0.25, so each color sits a
            // quarter of the way to its target. A zero fade time makes this infinite or NaN, which
            // fails the < 1 test and snaps straight to the end colors.
            float gradientProportion = elapsedTime / gradientTime;
            // 渐变率
            if (gradientProportion < 1)
            {
                currentTopColor = Color.Lerp(startTopColor, endTopColor, gradientProportion);
                currentBottomColor = Color.Lerp(startBottomColor, endBottomColor, gradientProportion);
                backRender.material.SetColor("_FrontTopColor", currentTopColor);
                backRender.material.SetColor("_FrontBottomColor", currentBottomColor);
            }
            else
            {
                // 渐变结束
                backRender.material.SetColor("_FrontTopColor", endTopColor);
                backRender.material.SetColor("_FrontBottomColor", endBottomColor);
                currentTopColor = endTopColor;
                currentBottomColor = endBottomColor;
                startTopColor = endTopColor;
                startBottomColor = endBottomColor;
                elapsedTime = 0;
                isGradientUpdate = false;
            }
        }
    }
    // 转换颜色 会发生渐变
    public void ChangeColor(int _index,float _time)
    {

        // _index must be a valid backColors index. An out-of-range value throws before any state
        // changes.
        ChangeColor(backColors[_index].topColor, backColors[_index].bottomColor, _time);
    }

    // 设置颜色 没有渐变
    private void SetColor(Color topColor, Color bottomColor)
    {
        backRender.material.SetColor("_FrontTopColor", topColor);
        backRender.material.SetColor("_FrontBottomColor", bottomColor);
        // 重置渐变初始颜色
        startTopColor = topColor;
        startBottomColor = bottomColor;
        Debug.Log("BgColor reset. StartTop: " + topColor + " StartBottom: " + bottomColor);
    }

    // 转换颜色 会发生渐变
    private void ChangeColor(Color topColor, Color bottomColor)
    {
        Debug.Log("currentTopColor = " + currentTopColor + "\n" +
            "currentBottomColor = " + currentBottomColor);
        // 重置渐变初始颜色
        startTopColor = currentTopColor;
        startBottomColor = currentBottomColor;
        // 结束颜色
        endTopColor = topColor;
        endBottomColor = bottomColor;
        elapsedTime = 0;
        gradientTime = 8;

        isGradientUpdate = true;
        Debug.Log("BgColor changed. EndTop: " + topColor + " EndBottom: " + bottomColor);
    }

    public void ChangeColor(Color topColor,Color bottomColor,float gradientTime)
    {
        Debug.Log("currentTopColor = " + currentTopColor + "\n" +
            "currentBottomColor = " + currentBottomColor);
        // 重置渐变初始颜色
        startTopColor = currentTopColor;
        startBottomColor = currentBottomColor;
        // 结束颜色
        endTopColor = topColor;
        endBottomColor = bottomColor;

        elapsedTime = 0;
        this.gradientTime = gradientTime;

        isGradientUpdate = true;
        Debug.Log("BgColor changed. EndTop: " + topColor + " EndBottom: " + bottomColor);
    }

    // 渐变状态获取
    public bool GetGradientUpdateStatus()
    {
        return isGradientUpdate;
    }
}
