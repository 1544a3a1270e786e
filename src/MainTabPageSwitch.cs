/*
 * Slides one main tab page out and another in through UIManager over the same duration. The two
 * side positions are given at construction; the centre position is Vector3.zero.
 */
using UnityEngine;

public class MainTabPageSwitch {
    private UIBase m_lastUIBase;
    private UIBase m_nexUIBase;
    private Vector3 m_leftPos = Vector3.zero;
    private Vector3 m_rightPos = Vector3.zero;

    public MainTabPageSwitch(Vector3 leftPos, Vector3 rightPos)
    {
        m_leftPos = leftPos;
        m_rightPos = rightPos;
    }
    public void SwitchPage(UINameEnum lastUI, UINameEnum nextUI, float duration, bool dir)
    {
        // With dir true the old page moves from zero to the left point and the new page enters
        // from the right point to zero; with false the sides are mirrored.
        if (dir)
        {
            UIManager.GetInstance.HideUI(lastUI, null, Vector3.zero, m_leftPos, duration);
            UIManager.GetInstance.ShowUI(nextUI, false, null, m_rightPos, Vector3.zero, duration);
        }
        else
        {
            UIManager.GetInstance.HideUI(lastUI, null, Vector3.zero, m_rightPos, duration);
            UIManager.GetInstance.ShowUI(nextUI, false, null, m_leftPos, Vector3.zero, duration);
        }
    }
}
