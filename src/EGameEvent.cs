/// <summary>
/// 游戏事件
/// </summary>
public enum EGameEvent
{
    /// <summary>
    /// Values are numbered from 0 in this order, so reordering renumbers them.
    /// </summary>
    UIMAIN_GETMONRY,
    UIMAIN_TAB_NOSELECT,
    RUSH_ADDSCORE,
    RUSH_CHANGSKIN,
    LXTY_CHANGSKIN
}
