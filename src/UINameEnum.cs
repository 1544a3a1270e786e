/// <summary>
/// UI命名枚举
/// </summary>
public enum UINameEnum
{
    /// <summary>
    /// None is 0, the default of an unset UINameEnum field; the others follow in order, so
    /// inserting a name renumbers every name after it.
    /// </summary>
    None,
    CameraMask,
    GalveRaLogo,
    BackgroundPanel,
    StartPanel,
    RollballStop,
    TipPanel,
    StopPanel,
    HelpPanel,
    SettingPanel,
    SignPanel,
    RankingsPanel,
    SkinPanel,
    RollballScore,
    ClickToStartGamePanel,
    RushMainUI,
    FuHuoPanel,
    LoadingPanel,
    UnLockSkinPanel,
    CommentsToUnlockPanel,
    RushStopPanel
}
