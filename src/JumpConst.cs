/// <summary>
/// Static tuning numbers, string keys and display messages read by other classes. Every field
/// except maxHelixNum is readonly, so maxHelixNum is the only one code can reassign.
/// </summary>
public class JumpConst  {
    public static readonly int showJumpHelixNum = 4;
    public static readonly int reliveDiamond = 50;
    /// <summary>
    /// HelixItem waits this long (4.5 seconds) before collapsing a segment, and ends its drop timer
    /// 0.3 seconds earlier.
    /// </summary>
    public static readonly float collapseTime = 4.5f;//先出boom的时间
    public static readonly int  musicNum = 2;

    public static int maxHelixNum = 6;

    public static readonly string Umeng_helix_level_fail = "helix_level_fail";
    public static readonly string Umeng_helix_pause = "helix_pause";
    public static readonly string Umeng_helix_FailTime = "helix_game_score";
    public static readonly string Umeng_helix_relive = "helix_relive";

    public static readonly string Ad_helix_pause = "pause";
    public static readonly string Ad_helix_level_fail = "level_fail";

    public static readonly string zhangai2 = "精彩！";
    public static readonly string zhangai31 = "完美！！";
    public static readonly string zhangai32 = "绝妙！！";

    public static readonly string score1 = "好戏马上开始！";
    public static readonly string score50 = "不错嘛！";
    public static readonly string[] score100s = new string[] { "加油！", "棒棒哒！" };
    public static readonly string[] score1000s = new string[] { "膜拜大神！", "厉害了！", "水土不服就服你！" };

}
