/// <summary>
/// 分数提示类型
/// </summary>
public enum ScoreType
{
    /// <summary>
    /// Members take the values 0 to 3 in this order; inserting one shifts the values after it.
    /// </summary>
    Score_normal,
    Score_1,
    Score_50,
    Score_100
}
