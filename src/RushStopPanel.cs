/*
 * Pause panel buttons. Continue hides the panel, calls Stop(false), and shows the click-to-start
 * panel, whose callback calls ResumeControl. Main and Reset hide the panel and hand off to
 * ReturnMainUI or ReStart on RushGameControl.instance.
 */
using UnityEngine;
using welvabex;

/// <summary>
/// 游戏停止界面
/// </summary>
public class RushStopPanel : UIBase
{
    public UIButton ContinueButton;

    public UIButton ResetButton;

    public UIButton MainButton;

    public override void Initialize()
    {
       
    }

    public override void RegistEvent()
    {
        // Each handler list is cleared before adding, so calling RegistEvent again does not stack
        // duplicate handlers.
        ContinueButton.onClick.Clear();
        ContinueButton.onClick.Add(new EventDelegate(() =>
        {
            UIManager.GetInstance.HideUI(UINameEnum.RushStopPanel);
            RushGameControl.instance.Stop(false);
            UIManager.GetInstance.ShowUI(UINameEnum.ClickToStartGamePanel, false, () =>
            {
                RushGameControl.instance.ResumeControl();
            });
        }));

        MainButton.onClick.Clear();
        MainButton.onClick.Add(new EventDelegate(() =>
        {
            UIManager.GetInstance.HideUI(UINameEnum.RushStopPanel);
            RushGameControl.instance.ReturnMainUI();
        }));

        ResetButton.onClick.Clear();
        ResetButton.onClick.Add(new EventDelegate(() =>
        {
            UIManager.GetInstance.HideUI(UINameEnum.RushStopPanel);
            RushGameControl.instance.ReStart();
        }));
    }

    public override void UnInitialize()
    {
        
    }

    public override void UnRegistEvent()
    {
     
    }
}
