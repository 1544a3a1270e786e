/*
 * A two-state tab button. SetActivity shows the "selecticon" child and turns the UIButton off, so
 * an active tab can't be clicked again. SetNotActivity shows "noselecticon" and turns the button
 * back on. Both methods look up the children and button on their first call, so either can be
 * called first.
 */
using UnityEngine;

public class CustomToggle : MonoBehaviour
{
    private GameObject m_notselecticon;
    private GameObject m_selecticon;
    public bool m_activityState;
    public UIButton m_uibutton;
   
    public void SetActivity()
    {
        // The lookup runs only while both icons are still null, so the Find calls happen once.
        if (m_notselecticon == null && m_selecticon == null)
        {
            m_notselecticon = this.transform.Find("noselecticon").gameObject;
            m_selecticon = this.transform.Find("selecticon").gameObject;
            m_uibutton = this.transform.GetComponent<UIButton>();
        }
        m_activityState = true;
        m_notselecticon.SetActive(false);
        m_selecticon.SetActive(true);
        // Turning off the button on the active tab stops its click handlers from firing again
        // while it is already selected.
        m_uibutton.enabled = false;
    }

    public void SetNotActivity()
    {
        if (m_notselecticon == null && m_selecticon == null)
        {
            m_notselecticon = this.transform.Find("noselecticon").gameObject;
            m_selecticon = this.transform.Find("selecticon").gameObject;
            m_uibutton = this.transform.GetComponent<UIButton>();
        }
        m_activityState = false;
        m_notselecticon.SetActive(true);
        m_selecticon.SetActive(false);
        m_uibutton.enabled = true;
    }
}
