/*
 * Pause menu: its three buttons, set in the inspector, each first clear the pause with
 * Pause(false), then resume with the music back on, go to the start scene, or reload the game
 * scene.
 */
using UnityEngine;
using welvabex;

/// <summary>
/// 暂停界面
/// </summary>
public class StopPanel : UIBase
{

    private GameObject control;
    public UIButton ContinueButton;                                 //这里的button是放在场景预制体上使用，每次手动赋值后使用的
    public UIButton ResetButton;
    public UIButton MainButton;

    public override void Initialize()
    {
        control = GameObject.Find("Control"); //得到control对象

    }

    public override void RegistEvent()
    {
        // Handlers are cleared before adding, so registering again does not double them.
        ContinueButton.onClick.Clear();
        ContinueButton.onClick.Add(new EventDelegate(() =>
        {

            JumpController.GetInstance.Pause(false);
            JumpController.GetInstance.SetMusicMute(false);
            MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.StopPanel);
        }));
        MainButton.onClick.Clear();
        MainButton.onClick.Add(new EventDelegate(() =>
        {

            // Pause(false) also clears isDie before the scene changes.
            JumpController.GetInstance.Pause(false);

            JumpController.GetInstance.Return();
        }));
        ResetButton.onClick.Clear();
        ResetButton.onClick.Add(new EventDelegate(() =>
        {
            JumpController.GetInstance.Pause(false);

            JumpController.GetInstance.Replay();
        }));
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }


}
