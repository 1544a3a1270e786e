/*
 * Ranking panel that gathers every RankInfo child once in Initialize and calls Show on each of
 * them every time the panel is shown with arguments. Its close button hides the panel and
 * broadcasts UIMAIN_TAB_NOSELECT.
 */
using UnityEngine;

public class RankingPanel : UITweenPosPanel {
    private UIButton m_CloseBtn;
    private GameObject m_copyInst;
    private RankInfo[] m_rankInfoList;

    public override void Initialize()
    {
        base.Initialize();
        m_CloseBtn = transform.Find("closeBtn").GetComponent<UIButton>();
        // GetComponentsInChildren skips inactive children by default, so only RankInfo objects
        // that are active at Initialize are refreshed later.
        m_rankInfoList = transform.GetComponentsInChildren<RankInfo>();
    }
    public override void Start()
    {
        base.Start();
    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB, args);
        for (int i = 0; i < m_rankInfoList.Length; i++)
        {
            m_rankInfoList[i].Show();
        }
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
