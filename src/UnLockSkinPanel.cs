/*
 * Shows a skin-unlock notice for the rush or jump mode, then hides the panel after a delay. Show
 * first hides both groups; args[0] selects the group and args[1] gives the skin id. A group
 * appears only when WelvaBexRank.getSelfGoods returns 0 for that id, and the value is then set to
 * 1. The optional args[2] gives the delay in seconds, otherwise 3.5.
 */
using UnityEngine;
using System.Collections;
using welvabex;

public class UnLockSkinPanel : UIBase {

    private GameObject m_rush;

    private UISprite m_rushSprite;

    private GameObject m_jump;

    private UISprite m_jumpSprite;

    /// <summary>
    /// Show relies on these lookups, so Initialize must run first; a missing child path makes it
    /// throw.
    /// </summary>
    public override void Initialize()
    {
        m_rush = transform.Find("Rush").gameObject;

        m_jump = transform.Find("Jump").gameObject;

        m_rushSprite = transform.Find("Rush/ball").GetComponent<UISprite>();

        m_jumpSprite = transform.Find("Jump/ball").GetComponent<UISprite>();
    }

    public override void RegistEvent()
    {
    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB, args);
        m_rush.SetActive(false);
        m_jump.SetActive(false);
        // args needs at least a string and an int; any other string leaves both groups hidden, but
        // the panel still hides itself after the delay.
        if ((string)args[0] == "rush")
        {
            ShowRushUnLockSkin((int)args[1]);
        }
        else if((string)args[0] == "jump")
        {
            ShowJumpUnLockSkin((int)args[1]);
        }

        if (args.Length <= 2)
        {
            StartCoroutine(HideSelf(3.5f));
        }
        else {
            // args[2] must be a boxed float, since unboxing any other type throws.
            StartCoroutine(HideSelf((float)args[2]));
        }
    }

    void ShowRushUnLockSkin(int id) {
        if (WelvaBexRank.getSelfGoods(AppStart.tdqq, id, 0) == 0)
        {
            m_rush.SetActive(true);
            m_rushSprite.spriteName = GameControl.GetInstance.GetRushSkinName(id);
            WelvaBexRank.setSelfGoods(AppStart.tdqq, id, 1);
        }
    }

    void ShowJumpUnLockSkin(int id) {
        if (WelvaBexRank.getSelfGoods(AppStart.tdqq, id, 0) == 0)
        {
            m_jump.SetActive(true);
            m_jumpSprite.spriteName = GameControl.GetInstance.GetJumpSkinName(id);
            WelvaBexRank.setSelfGoods(AppStart.tdqq, id, 1);
        }
    }

    /// <summary>
    /// Hiding goes through UIManager by enum rather than by deactivating this object directly.
    /// </summary>
    IEnumerator HideSelf(float time) {
        yield return new WaitForSeconds(time);

        UIManager.GetInstance.HideUI(UINameEnum.UnLockSkinPanel, null);
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }
}
