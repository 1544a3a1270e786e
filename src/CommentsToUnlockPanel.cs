/*
 * Asks the player to leave a comment to unlock an item. The GoToMask button opens the comment flow
 * through LyGames, and its callback shows UnLockSkinPanel with "rush" and
 * GameControl.Rush_sphere03, then hides this panel. The close button only hides it.
 */
using UnityEngine;

public class CommentsToUnlockPanel : UIBase
{
    private UIButton m_goToMaskBtn;
    private UIButton m_closeBtn;

    public override void Initialize()
    {
        this.m_goToMaskBtn = base.transform.Find("GoToMask").GetComponent<UIButton>();
        this.m_closeBtn = base.transform.Find("Close").GetComponent<UIButton>();
    }

    public override void RegistEvent()
    {
        this.m_goToMaskBtn.onClick.Add(new EventDelegate(this.GoToMarket));
        m_closeBtn.onClick.Add(new EventDelegate(delegate()
        {
            MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.CommentsToUnlockPanel);
        }));
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }


    private void GoToMarket()
    {
        Debug.Log("GoToMarket");
        welvabex.LyGames.openComment(delegate ()
        {
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", GameControl.Rush_sphere03);
            MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.CommentsToUnlockPanel);
        });
    }
}
