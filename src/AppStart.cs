/*
 * Runs once when the app starts. Start initialises UIManager and then GameControl, and handles a
 * first run. It then shows the GalveRaLogo UI with m_logoTime (2 s) and a callback that loads
 * StartScene and then calls DestroyAll.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using welvabex;

/// <summary>
/// 游戏启动
/// </summary>
public class AppStart : MonoBehaviour
{
    /// <summary>
    /// 应用id（物品、用户信息）
    /// </summary>
    public static string tdqq = "tdqq";
    /// <summary>
    /// 螺旋跳跃排行榜id
    /// </summary>
    public static string tdqq_lxty = "tdqq_lxty";
    /// <summary>
    /// 滚动球球排行榜id
    /// </summary>
    public static string tdqq_gdqq = "tdqq_gdqq";
    /// <summary>
    /// 是否开启SDK
    /// </summary>
    public static bool isOpenSdk = true;
    /// <summary>
    /// 音乐音量
    /// </summary>
    public static string YY = "YY";
    /// <summary>
    /// 音效音量
    /// </summary>
    public static string YX = "YX";

    private float m_logoTime = 2.0f;

    void Start()
    {
        UIManager.GetInstance.Init();
        GameControl.GetInstance.Init();
        // Only the music-volume key marks a first run. When it is absent, both volumes are set to
        // 1, and Jump_sphere00 and Rush_sphere00 are each set to 1 under the tdqq id.
        if (!PlayerPrefs.HasKey(YY))
        {
            PlayerPrefs.SetFloat(YY, 1);
            PlayerPrefs.SetFloat(YX, 1);
            WelvaBexRank.setSelfGoods(tdqq, GameControl.Jump_sphere00, 1);
            WelvaBexRank.setSelfGoods(tdqq, GameControl.Rush_sphere00, 1);
        }
        UIManager.GetInstance.ShowUI(UINameEnum.GalveRaLogo, false, () =>
        {
            SceneManager.LoadScene("StartScene");
            UIManager.GetInstance.DestroyAll();
        }, m_logoTime);
    }
}
