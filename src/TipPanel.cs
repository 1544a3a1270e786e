/*
 * Shows two labels, a score tip and a word tip; each fades out over m_fadeTime and then hides
 * itself. Initialize must run before any Show call: it registers the panel on GameControl, finds
 * the Tip and WordTip children and gives each a disabled TweenAlpha whose finish deactivates the
 * label. Each Show sets the text and colour, reactivates the label and restarts its fade.
 */
using UnityEngine;

/// <summary>
/// 提示面板：加分提示与文字提示
/// </summary>
public class TipPanel : UIBase
{
    private UILabel m_tip;
    private UILabel m_wordTip;
    private float m_fadeTime = 1.5f;

    public override void Initialize()
    {
        GameControl.GetInstance.myTip = this;
        m_tip = transform.Find("Tip").GetComponent<UILabel>();
        m_wordTip = transform.Find("WordTip").GetComponent<UILabel>();
        AddFade(m_tip);
        AddFade(m_wordTip);
    }

    private void AddFade(UILabel label)
    {
        TweenAlpha fade = label.gameObject.AddComponent<TweenAlpha>();
        fade.from = 1;
        fade.to = 0;
        fade.duration = m_fadeTime;
        fade.enabled = false;
        fade.AddOnFinished(() =>
        {
            label.gameObject.SetActive(false);
        });
        label.gameObject.SetActive(false);
    }

    /// <summary>
    /// 加分提示
    /// </summary>
    public void ShowTip(string tip)
    {
        ShowLabel(m_tip, tip, Color.white);
    }

    /// <summary>
    /// 文字提示
    /// </summary>
    public void ShowWordTip(string tip)
    {
        ShowLabel(m_wordTip, tip, Color.white);
    }

    public void ShowWordTip(string tip, Color color)
    {
        ShowLabel(m_wordTip, tip, color);
    }

    private void ShowLabel(UILabel label, string tip, Color color)
    {
        label.text = tip;
        label.color = color;
        label.gameObject.SetActive(true);
        TweenAlpha fade = label.GetComponent<TweenAlpha>();
        // Resetting before enabling makes a tip shown during a running fade start again at alpha 1
        // instead of carrying on from where the fade was.
        fade.ResetToBeginning();
        fade.enabled = true;
    }

    public override void RegistEvent()
    {
    }

    public override void UnRegistEvent()
    {
    }

    public override void UnInitialize()
    {
    }
}
