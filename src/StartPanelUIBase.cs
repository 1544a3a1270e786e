using UnityEngine;

/// <summary>
/// 游戏开始界面
/// </summary>
public class StartPanelUIBase : UIBase
{
    //---------------------生命周期-----------------------

    //初始化
    //注册
    //添加
    //销毁
    //执行动画

    public override void Initialize()
    {
    }

    /// <summary>
    /// All overrides are empty, so this panel adds no behaviour beyond UIBase.
    /// </summary>
    public override void RegistEvent()
    {
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }
    private void Start()
    {

    }

    private void Update()
    {

    }
}
