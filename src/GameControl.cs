/*
 * Holds game-wide state for two modes: the selected ball skin of each, plus the score, timed tips
 * and skin unlock prompts of the Rush mode. Initialize runs through MonoSingleton.GetInstance; it
 * reads the stored skin IDs with welvabex.WelvaBexRank.getSelfGoods, loads their materials and
 * subscribes to the two skin-change events. Those event handlers store the new ID with
 * setSelfGoods and swap the material. The Rush score has two parts, set by AddRushScore and summed
 * by AddZAWScore; each change broadcasts their sum, and AddRushScore also steps the unlock state
 * machine. ReStartLxty rebuilds the jump scene and hands its objects to JumpController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏控制脚本，单例
/// </summary>
public class GameControl : MonoSingleton<GameControl>, IInitialize
{
    /// <summary>
    /// 初始小球
    /// </summary>
    public const int Jump_sphere00 = 2000;
    /// <summary>
    /// 达到100分解锁小球
    /// </summary>
    public const int Jump_sphere01 = 2001;
    /// <summary>
    /// 达到1000分解锁小球
    /// </summary>
    public const int Jump_sphere02 = 2002;
    /// <summary>
    /// 达到5000分解锁小球
    /// </summary>
    public const int Jump_sphere03 = 2003;
    /// <summary>
    /// 达到10000分解锁小球
    /// </summary>
    public const int Jump_sphere04 = 2004;
    /// <summary>
    /// 达到20000分解锁小球
    /// </summary>
    public const int Jump_sphere05 = 2005;
    /// <summary>
    /// 初始小球
    /// </summary>
    public const int Rush_sphere00 = 3000;
    /// <summary>
    /// 达到1000分解锁小球
    /// </summary>
    public const int Rush_sphere01 = 3001;
    /// <summary>
    /// 达到3000分解锁小球
    /// </summary>
    public const int Rush_sphere02 = 3002;
    /// <summary>
    /// 达到7000分解锁小球
    /// </summary>
    public const int Rush_sphere03 = 3003;
    /// <summary>
    /// 达到12000分解锁小球
    /// </summary>
    public const int Rush_sphere04 = 3004;
    /// <summary>
    /// 连续登录2天解锁小球
    /// </summary>
    public const int Rush_sphere05 = 3005;
    /// <summary>
    /// 累计2次游戏分数超过6000分解锁小球
    /// </summary>
    public const int Rush_sphere06 = 3006;
    /// <summary>
    /// 达到5000分解锁小球
    /// </summary>
    public const int Rush_sphere07 = 3007;

    #region GUDIP

    /// <summary>
    /// These are defaults only; Initialize overwrites both through the ref parameters of
    /// GetRushNormalSkin and GetLxtyNormalSkin.
    /// </summary>
    public int m_rushSkinID = Rush_sphere00;
    public int m_lxtySkinID = Jump_sphere00;
    private Material m_curRushSkin;
    public SkinClass m_curRushSkinClass;
    public Material CurRushSkin
    {
        // Reading the material also resets m_rushSkinState to none, so the Rush unlock prompts can
        // appear again starting from the 1000 band; ResetRushScore does not do this.
        get 
        {
            m_rushSkinState = RushSkinState.none;
            return m_curRushSkin; 
        }        
    }
    public Material m_curLxtySkin;
    public RushSkinConfig RushSkinConfig;
    /// <summary>
    /// RushSkin and LxtySkin are the keys under which the selected Rush and jump skin IDs are
    /// written with setSelfGoods and read back with getSelfGoods.
    /// </summary>
    public const int RushSkin = 456;
    public const int LxtySkin = 789;
    public const int RushXSYD = 4567;
    public const int LxtyXSYD = 7890;
    #endregion

    /// <summary>
    /// Maps a name such as "sphere03" to its ID (3003). An unknown name gives 0, which
    /// GetRushNormalSkin later treats as the initial skin.
    /// </summary>
    public int GetRushSkinID(string name)
    {
        int id = 0;
        switch (name)
        {
            case "sphere00":
                id = Rush_sphere00;
                break;
            case "sphere01":
                id = Rush_sphere01;
                break;
            case "sphere02":
                id = Rush_sphere02;
                break;
            case "sphere03":
                id = Rush_sphere03;
                break;
            case "sphere04":
                id = Rush_sphere04;
                break;
            case "sphere05":
                id = Rush_sphere05;
                break;
            case "sphere06":
                id = Rush_sphere06;
                break;
            case "sphere07":
                id = Rush_sphere07;
                break;
            default:
                break;
        }

        return id;
    }

    /// <summary>
    /// Inverse of GetRushSkinID in texture-name form: 3003 gives "rush_sphere03_tex", whose middle
    /// part the loaders split out. An unknown ID gives an empty string.
    /// </summary>
    public string GetRushSkinName(int id)
    {
        string name = string.Empty;
        switch (id)
        {
            case Rush_sphere00:
                name = "rush_sphere00_tex";
                break;
            case Rush_sphere01:
                name = "rush_sphere01_tex";
                break;
            case Rush_sphere02:
                name = "rush_sphere02_tex";
                break;
            case Rush_sphere03:
                name = "rush_sphere03_tex";
                break;
            case Rush_sphere04:
                name = "rush_sphere04_tex";
                break;
            case Rush_sphere05:
                name = "rush_sphere05_tex";
                break;
            case Rush_sphere06:
                name = "rush_sphere06_tex";
                break;
            case Rush_sphere07:
                name = "rush_sphere07_tex";
                break;
            default:
                break;
        }

        return name;
    }

    /// <summary>
    /// Returns the unlock text for a Rush skin name, or null for an unknown name. The score
    /// thresholds here match the bands checked in UnLockSkin.
    /// </summary>
    public string GetRushSkinCondition(string name)
    {
        string condition = null;
        switch (name)
        {
            case "sphere00":
                condition = "初始皮肤";
                break;
            case "sphere01":
                condition = "分数达到1000可解锁此皮肤";
                break;
            case "sphere02":
                condition = "分数达到3000可解锁此皮肤";
                break;
            case "sphere03":
                condition = "分数达到7000可解锁此皮肤";
                break;
            case "sphere04":
                condition = "分数达到12000可解锁此皮肤";
                break;
            case "sphere05":
                condition = "连续登录两天可解锁此皮肤";
                break;
            case "sphere06":
                condition = "累计2次游戏6000以上可解锁此皮肤";
                break;
            case "sphere07":
                condition = "分数达到5000可解锁此皮肤";
                break;
            default:
                break;
        }

        return condition;
    }

    /// <summary>
    /// Jump-mode counterpart of GetRushSkinID, covering sphere00 to sphere05 (2000 to 2005);
    /// unknown names give 0.
    /// </summary>
    public int GetJumpSkinID(string name)
    {
        int id = 0;
        switch (name)
        {
            case "sphere00":
                id = Jump_sphere00;
                break;
            case "sphere01":
                id = Jump_sphere01;
                break;
            case "sphere02":
                id = Jump_sphere02;
                break;
            case "sphere03":
                id = Jump_sphere03;
                break;
            case "sphere04":
                id = Jump_sphere04;
                break;
            case "sphere05":
                id = Jump_sphere05;
                break;
            default:
                break;
        }

        return id;
    }

    /// <summary>
    /// Jump counterpart of GetRushSkinName: 2002 gives "jump_sphere02_tex", and an unknown ID gives
    /// an empty string.
    /// </summary>
    public string GetJumpSkinName(int id)
    {
        string name = string.Empty;
        switch (id)
        {
            case Jump_sphere00:
                name = "jump_sphere00_tex";
                break;
            case Jump_sphere01:
                name = "jump_sphere01_tex";
                break;
            case Jump_sphere02:
                name = "jump_sphere02_tex";
                break;
            case Jump_sphere03:
                name = "jump_sphere03_tex";
                break;
            case Jump_sphere04:
                name = "jump_sphere04_tex";
                break;
            case Jump_sphere05:
                name = "jump_sphere05_tex";
                break;
            default:
                break;
        }

        return name;
    }

    public string GetJumpSkinCondition(string name)
    {
        string condition = null;
        switch (name)
        {
            case "sphere00":
                condition = "初始皮肤";
                break;
            case "sphere01":
                condition = "分数达到100可解锁此皮肤";
                break;
            case "sphere02":
                condition = "分数达到1000可解锁此皮肤";
                break;
            case "sphere03":
                condition = "分数达到5000可解锁此皮肤";
                break;
            case "sphere04":
                condition = "分数达到10000可解锁此皮肤";
                break;
            case "sphere05":
                condition = "分数达到20000可解锁此皮肤";
                break;
            default:
                break;
        }
        
        return condition;
    }
    /// <summary>
    /// UnLockSkin compares these values only for equality, so their declaration order does not
    /// matter. The progression it walks is none, 1000, 3000, 5000, 6000, 7000, and 12000 can be
    /// reached from any other state.
    /// </summary>
    public enum RushSkinState
    {
        none,
        score_12000,
        score_7000,
        score_6000,
        score_5000,
        score_3000,
        score_1000
    }
    /// <summary>
    /// Called when MonoSingleton.GetInstance first assigns the instance. The Rush load must run
    /// before any RUSH_CHANGSKIN event, because it loads the RushSkinConfig that SkinRushChange
    /// searches.
    /// </summary>
    public void Initialize()
    {
        m_RushScore = 0;
        m_curRushSkin = GetRushNormalSkin(ref m_rushSkinID);
        EventCenter.AddListener<string>(EGameEvent.RUSH_CHANGSKIN, SkinRushChange);
        m_curLxtySkin = GetLxtyNormalSkin(ref m_lxtySkinID);
        EventCenter.AddListener<string>(EGameEvent.LXTY_CHANGSKIN,SkinLxtyChange);
    }

    /// <summary>
    /// Handler for RUSH_CHANGSKIN. It converts the name to an ID and stores it with setSelfGoods so
    /// that GetRushNormalSkin reads it next time, then swaps the material and the config entry.
    /// </summary>
    private void SkinRushChange(string name)
    {
        m_rushSkinID = GetRushSkinID(name);
        Debug.Log("SkinRushChange:" + m_rushSkinID);
        string path = "Skin/Rush/" + name;
        welvabex.WelvaBexRank.setSelfGoods(AppStart.tdqq, RushSkin, m_rushSkinID);
        Debug.Log("GetFuWuQi:" + welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, RushSkin));
        Material skinMat = Resources.Load<Material>(path);
        // A missing material is only logged; the null is still assigned to m_curRushSkin below.
        if (skinMat == null)
        {
            Debug.LogError(path + "   路径为空");
        }

        // Linear search by name. If no entry matches, m_curRushSkinClass keeps the previous skin's
        // entry.
        for (int i = 0; i < RushSkinConfig.m_SkinNameList.Count; i++)
        {
            if (RushSkinConfig.m_SkinNameList[i].name == name)
            {
                m_curRushSkinClass = RushSkinConfig.m_SkinNameList[i];
                break;
            }
        }
        Debug.Log("SkinRushChange:" + m_curRushSkinClass.name);
        m_curRushSkin = skinMat;
    }

    /// <summary>
    /// Handler for LXTY_CHANGSKIN. It works like SkinRushChange but uses jump IDs and does no
    /// config lookup.
    /// </summary>
    private void SkinLxtyChange(string name)
    {
        m_lxtySkinID = GetJumpSkinID(name);

        string path = "Skin/Jump/" + name;
        welvabex.WelvaBexRank.setSelfGoods(AppStart.tdqq, LxtySkin, m_lxtySkinID);
        Material skinMat = Resources.Load<Material>(path);
        if (skinMat == null)
        {
            Debug.LogError(path + "   路径为空");
        }
        m_curLxtySkin = skinMat;
    }

    /// <summary>
    /// Loads RushSkinConfig, reads the stored ID into the ref parameter, sets m_curRushSkinClass
    /// and returns the matching material.
    /// </summary>
    private Material GetRushNormalSkin(ref int id)
    {
        RushSkinConfig = Resources.Load("DataConfig/RushSkinConfig") as RushSkinConfig;
        Debug.Log(id);
        id = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, RushSkin);
        Debug.Log(id);
        // A value of 0 means no ID has been stored yet, so it falls back to the initial skin,
        // 3000.
        if (id == 0)
        {
            id = Rush_sphere00;
        }
        // Trace: 3000 gives "rush_sphere00_tex", and splitting on '_' yields "sphere00", so the
        // path is "Skin/Rush/sphere00". The stored ID must be 0 or one of 3000 to 3007; any other
        // value gives an empty name whose split has no element [1].
        string name = GetRushSkinName(id).Split('_')[1];

        string path = "Skin/Rush/" + name;
        Debug.Log(path);
        Material skinMat = Resources.Load<Material>(path);
        if (skinMat == null)
        {
            Debug.LogError(path + "   路径为空");
        }
        for (int i = 0; i < RushSkinConfig.m_SkinNameList.Count; i++)
        {
            if (RushSkinConfig.m_SkinNameList[i].name == name)
            {
                m_curRushSkinClass = RushSkinConfig.m_SkinNameList[i];
                break;
            }
        }
        return skinMat;
    }

    /// <summary>
    /// Jump counterpart of GetRushNormalSkin: a stored 0 falls back to 2000, which gives the path
    /// "Skin/Jump/sphere00".
    /// </summary>
    private Material GetLxtyNormalSkin(ref int id)
    {
        id = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, LxtySkin);
        if (id == 0)
        {
            id = Jump_sphere00;
        }
        string name = GetJumpSkinName(id).Split('_')[1];
        string path = "Skin/Jump/" + name;
        Material skinMat = Resources.Load<Material>(path);
        if (skinMat == null)
        {
            Debug.LogError(path + "   路径为空");
        }
        return skinMat;
    }

    private bool m_isFirst = true;
    public void Init()
    {
        if (m_isFirst)
        {
            m_isFirst = false;
        }
    }
    /// <summary>
    /// Shows the CameraMask panel as resident, so UIManager.DestroyAll keeps it.
    /// </summary>
    public void StartScreenFade()
    {
        UIManager.GetInstance.ShowUI(UINameEnum.CameraMask, true);
    }

    public void UnInitialize()
    {

    }

    public void ReStartLxty()
    {
        StartCoroutine(ReStartLxtyCoroutine());
    }

    /// <summary>
    /// After a 0.2 s wait, shows both panels, creates a fresh LxtyScene instance and wires it into
    /// JumpController.
    /// </summary>
    IEnumerator ReStartLxtyCoroutine()
    {
        yield return new WaitForSeconds(0.2f);
        UIManager.GetInstance.ShowUI(UINameEnum.RollballStop, false);
        UIManager.GetInstance.ShowUI(UINameEnum.TipPanel, false);
        GameObject lxtyScene = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Jump/LxtyScene"));
        Transform lxtyT = lxtyScene.transform;
        lxtyT.gameObject.SetActive(true);
        InitLxty(lxtyT);
    }

    /// <summary>
    /// Children are found by exact name, so the prefab must contain Cylinder, Ball/ball,
    /// CameraMove/camera, CameraMove/back, HelixRot and Helix00. A missing child makes Find return
    /// null, and the chained Find or GetComponent call then throws.
    /// </summary>
    void InitLxty(Transform _lxty)
    {
        CSharpSingleton<JumpController>.GetInstance.Cylinder = _lxty.Find("Cylinder");
        CSharpSingleton<JumpController>.GetInstance.ball = _lxty.Find("Ball").Find("ball").GetComponent<effectsMove>();
        CSharpSingleton<JumpController>.GetInstance.cameraMove = _lxty.Find("CameraMove").Find("camera").GetComponent<effectsMove>();
        CSharpSingleton<JumpController>.GetInstance.ballJump = _lxty.Find("Ball").GetComponent<BallJump>();
        CSharpSingleton<JumpController>.GetInstance.helixRot = _lxty.Find("HelixRot").GetComponent<HelixRot>();
        CSharpSingleton<JumpController>.GetInstance.helix00 = _lxty.Find("Helix00").gameObject;
        CSharpSingleton<JumpController>.GetInstance.backColor = _lxty.Find("CameraMove").Find("back").GetComponent<BackColorChange>();
    }

    #region 逆水漂

    public TipPanel myTip;
    private GameObject m_mainCamera;

    /// <summary>
    /// Holds the run score as last passed to AddRushScore; the total shown to the player is this
    /// plus zawScore.
    /// </summary>
    private int m_RushScore;

    private int zawScore;
    /// <summary>
    /// m_rushZAWTime measures the 1 s counting window and m_waitTime the 5 s pause after it;
    /// m_isWait says which phase is running. m_addZAWCount and m_click are the counts collected in
    /// the current window.
    /// </summary>
    private float m_rushZAWTime = 0;
    private float m_waitTime = 0;
    private bool m_isWait = false;
    private int m_addZAWCount = 0;
    private int m_click = 0;
    private RushSkinState m_rushSkinState;

    /// <summary>
    /// Adds to zawScore and counts toward the tip. Unlike AddClick, it also counts during the
    /// pause, and it does not run the unlock check.
    /// </summary>
    public void AddZAWScore(int num)
    {
        m_addZAWCount++;
        zawScore += num;
        EventCenter.Broadcast<int>(EGameEvent.RUSH_ADDSCORE, m_RushScore + zawScore);
    }

    /// <summary>
    /// Clicks made during the 5 s pause are not counted.
    /// </summary>
    public void AddClick()
    {
        if (!m_isWait)
        {
            m_click++;
        }
    }

    /// <summary>
    /// Ticks the tip timer only in the scene named RushScene; in any other scene the timer and
    /// counts stay frozen.
    /// </summary>
    private void Update()
    {
        if (SceneManager.GetActiveScene().name == "RushScene")
        {
            RushShowTip();
        }
    }

    /// <summary>
    /// Alternates a 1 s counting window with a 5 s pause. At the end of a window, 4 or more
    /// AddZAWScore calls with 3 or more clicks show the first tip, and 3 with 2 show the second;
    /// the counts are cleared either way. Example: 3 calls and 4 clicks fail the first test and
    /// pass the second.
    /// </summary>
    private void RushShowTip()
    {
        if (!m_isWait)
        {
            m_rushZAWTime += Time.deltaTime;
            if (m_rushZAWTime >= 1.0f)
            {
                m_rushZAWTime = 0;
                if (m_addZAWCount >= 4 && m_click >= 3)
                {
                    myTip.ShowWordTip("神之手！！！", new Color(248f / 255f, 112f / 255f, 16f / 255f));
                }
                else if (m_addZAWCount >= 3 && m_click >= 2)
                {
                    myTip.ShowWordTip("反应大师！", new Color(248f / 255f, 112f / 255f, 16f / 255f));
                }
                m_addZAWCount = 0;
                m_click = 0;
                m_isWait = true;
            }
        }
        else
        {
            m_waitTime += Time.deltaTime;
            if (m_waitTime >= 5)
            {
                m_isWait = false;
                m_waitTime = 0;
            }
        }
    }



    /// <summary>
    /// Replaces the run score rather than adding to it, so callers pass the running total. Example:
    /// num 900 with zawScore 150 broadcasts 1050 and moves the state from none to score_1000.
    /// </summary>
    public void AddRushScore(int num)
    {
        m_RushScore = num;
        EventCenter.Broadcast<int>(EGameEvent.RUSH_ADDSCORE, m_RushScore + zawScore);
        UnLockSkin(m_RushScore + zawScore);
    }
    /// <summary>
    /// Each band fires only from the state of the band below it, so every prompt appears once and
    /// the bands are passed in order. A jump from 0 straight to 3500 leaves the state at none, so
    /// no later band fires until the state is reset. The 12000 band fires from any state except its
    /// own.
    /// </summary>
    private void UnLockSkin(int score)
    {
        // This band is tested first; its upper bound keeps scores of 12000 and above out of it.
        if (score < 12000 && score >= 7000)
        {
            if (m_rushSkinState == RushSkinState.score_6000)
            {
                m_rushSkinState = RushSkinState.score_7000;
                UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere03);
            }
        }
        else if (score >= 12000)
        {
            if (m_rushSkinState != RushSkinState.score_12000)
            {
                m_rushSkinState = RushSkinState.score_12000;
                UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere04);
            }
        }
        else if (score >= 6000)
        {
            if (m_rushSkinState == RushSkinState.score_5000)
            {
                m_rushSkinState = RushSkinState.score_6000;
                // Raises a count stored under key 6000 each time a score passes 6000 from the 5000
                // state. The sphere06 prompt shows once that count reaches 2, for example on the
                // second such pass.
                welvabex.WelvaBexRank.setSelfGoods(AppStart.tdqq, 6000, welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 6000) + 1);
                Debug.Log(welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 6000));
                if (welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 6000) >= 2)
                {
                    UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere06);
                }
            }
        }
        else if (score >= 5000)
        {
            if (m_rushSkinState == RushSkinState.score_3000)
            {
                m_rushSkinState = RushSkinState.score_5000;
                UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere07);
            }
        }
        else if (score >= 3000)
        {
            if (m_rushSkinState == RushSkinState.score_1000)
            {
                m_rushSkinState = RushSkinState.score_3000;
                UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere02);
            }
        }
        else if (score >= 1000)
        {
            if (m_rushSkinState == RushSkinState.none)
            {
                m_rushSkinState = RushSkinState.score_1000;
                UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", Rush_sphere01);
            }
        }
    }

    /// <summary>
    /// Returns the same sum that AddRushScore and AddZAWScore broadcast.
    /// </summary>
    public int GetRushScore()
    {
        return m_RushScore + zawScore;
    }
    /// <summary>
    /// Clears both score parts but leaves m_rushSkinState and the tip counts unchanged.
    /// </summary>
    public void ResetRushScore()
    {
        m_RushScore = 0;
        zawScore = 0;
    }
    #endregion

}
