/*
 * Skin selection panel that collects its CreateSkinList children in Initialize. On close it hides
 * itself, broadcasts UIMAIN_TAB_NOSELECT, and then sends the names of the balls selected in the
 * first and second lists as RUSH_CHANGSKIN and LXTY_CHANGSKIN.
 */
using UnityEngine;

public class SkinPanel : UITweenPosPanel {
    private UIButton m_CloseBtn;
    private CreateSkinList[] m_CreateSkinList;


    public override void Initialize()
    {
        base.Initialize();
        m_CloseBtn = transform.Find("closeBtn").GetComponent<UIButton>();
        m_CreateSkinList = transform.GetComponentsInChildren<CreateSkinList>();
    }

    public override void RegistEvent()
    {
        base.RegistEvent();
        m_CloseBtn.onClick.Add(new EventDelegate(() => {
            HideSelf();
            EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
            //更换皮肤
            EventCenter.Broadcast<string>(EGameEvent.RUSH_CHANGSKIN, m_CreateSkinList[0].m_curSelectBallSkin.m_BallObj.m_name);
            // Relies on child order: index 0 feeds RUSH and index 1 feeds LXTY, so there must be
            // at least two active CreateSkinList children, each with a current selection.
            EventCenter.Broadcast<string>(EGameEvent.LXTY_CHANGSKIN, m_CreateSkinList[1].m_curSelectBallSkin.m_BallObj.m_name);
        }));
    }
}
