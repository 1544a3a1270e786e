/*
 * Help panel whose close button, found as the closeBtn child in Initialize, hides the panel and
 * broadcasts UIMAIN_TAB_NOSELECT.
 */
using UnityEngine;

public class HelpPanel : UITweenPosPanel {
    private UIButton m_CloseBtn;
    public override void Initialize()
    {
        base.Initialize();
        // RegistEvent dereferences m_CloseBtn, so it relies on this lookup having run first.
        m_CloseBtn = transform.Find("closeBtn").GetComponent<UIButton>();
    }

    public override void RegistEvent()
    {
        base.RegistEvent();
        m_CloseBtn.onClick.Add(new EventDelegate(() => {
            HideSelf();
            EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
        }));
    }

}
