/// <summary>
/// 分数解锁皮肤类型
/// </summary>
public enum UnlockScoreType
{
    /// <summary>
    /// Members take the values 0 to 5 in this order; add new ones at the end to keep existing
    /// numeric values.
    /// </summary>
    Lock_normal,
    Lock_100,
    Lock_1000,
    Lock_5000,
    Lock_10000,
    Lock_20000
}
