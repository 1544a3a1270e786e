/*
 * Runs one rush round. On Start it finds the tagged road, player and camera, builds the movement,
 * steering, rotation and camera helpers from RushDataControl's config, and fades the camera in.
 * Update cycles the hue of the road and player materials; once StartGame sets the run flags, it
 * also moves, rotates and steers on taps. LateUpdate then moves the camera, and FixedUpdate adds
 * score. GameOver either offers a revive, which needs 50 or more of goods 1001 and no earlier
 * revive, or opens the score panel, whose callbacks reload this scene or the start scene. The
 * flags m_ready, m_isRun and m_isStartAddScore gate each phase and are switched by pause, resume
 * and revive.
 */
using UnityEngine;
using System.Collections;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Generator;
using DG.Tweening;
using welvabex;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class RushGameControl : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so panels such as RushStopPanel can reach the current round; each newly loaded
    /// scene's instance overwrites it.
    /// </summary>
    public static RushGameControl instance = null;

    /// <summary>
    /// Seconds since scoring began, summed in Update, sent as the analytics value on the end screen
    /// and then reset to 0.
    /// </summary>
    private float m_StartTime = 0f;

    /// <summary>
    /// Resources path loaded into m_dieEffect by ReadyGameData and spawned on GameOver.
    /// </summary>
    private string m_dieEffectPath = "Prefabs/Road/playerDie";

    /// <summary>
    /// 游戏中的粒子
    /// </summary>
    private GameObject m_dieEffect = null;

    /// <summary>
    /// 地形
    /// </summary>
    GameObject m_curRoad = null;

    /// <summary>
    /// 地图的样条
    /// </summary>
    CurvySpline m_curRoadCurvy = null;

    /// <summary>
    /// 地图的网格
    /// </summary>
    CurvyGenerator m_curvyGenerator = null;

    /// <summary>
    /// 摄像机
    /// </summary>
    GameObject m_camera = null;

    /// <summary>
    /// 摄像机的动作
    /// </summary>
    CameraFade m_CameraFade = null;

    /// <summary>
    /// 是否游戏准备完毕
    /// </summary>
    public bool m_ready = false;

    /// <summary>
    /// 是否开始游戏
    /// </summary>
    bool m_isRun = false;

    /// <summary>
    /// 是否暂停游戏
    /// </summary>
    public bool m_stop = false;

    /// <summary>
    /// 返回游戏
    /// </summary>
    public bool m_clickState = false;

    /// <summary>
    /// 是否游戏开始添加分数
    /// </summary>
    bool m_isStartAddScore = false;

    /// <summary>
    /// Read-only view of whether scoring and tap steering are active.
    /// </summary>
    public bool IsStartAddScore
    {
        get
        {
            return m_isStartAddScore;
        }
    }

    /// <summary>
    /// 是否游戏开始
    /// </summary>
    public bool IsRun
    {
        get
        {
            return m_isRun;
        }
    }

    /// <summary>
    /// Found in the scene during Start and used by GameOver to shake the camera.
    /// </summary>
    CameraShakeEffect m_CameraShakeEffect = null;

    /// <summary>
    /// 游戏地图模型以及资源
    /// </summary>
    public GameObject m_roadParent = null;

    /// <summary>
    /// 游戏玩家
    /// </summary>
    public GameObject m_player = null;

    /// <summary>
    /// 游戏玩家控制
    /// </summary>
    public PlayerControl m_playerControl;

    /// <summary>
    /// 玩家移动
    /// </summary>
    public PlayerMove m_PlayerMove = null;

    /// <summary>
    /// 玩家旋转
    /// </summary>
    Rotation m_PlayerRotation;

    /// <summary>
    /// 测试使用 当设置为true的时候可以直接在游戏中开始游戏
    /// </summary>
    public bool isTest = false;

    /// <summary>
    /// 加分数的关键点
    /// </summary>
    AddRushScore[] m_listAddRushScore;

    GameObject m_export;

    /// <summary>
    /// Outside test mode the main rush UI and the click-to-start panel are opened here, before
    /// Start runs.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (!isTest)
        {
            UIManager.GetInstance.ShowUI(UINameEnum.RushMainUI, false);
            UIManager.GetInstance.ShowUI(UINameEnum.ClickToStartGamePanel, false);
            
        }
    }

    void Start()
    {
        // The tip panel is shown before the round data is prepared, so it is up while
        // ReadyGameData runs.
        UIManager.GetInstance.ShowUI(UINameEnum.TipPanel, true);
        ReadyGameData();
        m_CameraShakeEffect = FindObjectOfType<CameraShakeEffect>();
    }

    /// <summary>
    /// Data
    /// </summary>
    public void ReadyGameData()
    {
        #region 得到对象
        // The road, player and camera must carry these tags, because every later line reads from
        // them; a missing tag fails here first.
        m_curRoad = GameObject.FindGameObjectWithTag("Road");
        m_curRoadCurvy = m_curRoad.GetComponent<CurvySpline>();
        m_listAddRushScore = m_curRoad.GetComponentsInChildren<AddRushScore>();
        m_curvyGenerator = m_curRoad.GetComponentInChildren<CurvyGenerator>();
        m_dieEffect = Resources.Load(m_dieEffectPath) as GameObject;
        m_player = GameObject.FindGameObjectWithTag("Player");
        // Puts the currently chosen rush skin on the player's inner renderer.
        m_player.transform.Find("Control/RealyControl").GetComponent<Renderer>().material = GameControl.GetInstance.CurRushSkin;
        m_camera = GameObject.FindGameObjectWithTag("MainCamera");
        // Each helper takes its tuning from RushDataControl's config, so that singleton must be
        // ready before this runs.
        m_playerControl = new PlayerControl(m_player.transform, m_camera.transform, RushDataControl.instance.RushDataConfig.sideway_speed, RushDataControl.instance.RushDataConfig.camera_sideway, RushDataControl.instance.RushDataConfig.camera_delay, RushDataControl.instance.RushDataConfig.camera_speed);
        m_PlayerMove = new PlayerMove(m_player, m_curRoadCurvy, RushDataControl.instance.RushDataConfig.speed_up_top, RushDataControl.instance.RushDataConfig.speed_up_speed, RushDataControl.instance.RushDataConfig.speed_up_time, RushDataControl.instance.RushDataConfig.speed);
        m_CameraFade = new CameraFade(m_camera, m_player, RushDataControl.instance.RushDataConfig.camera_glow11_1, RushDataControl.instance.RushDataConfig.camera_glow11_2, RushDataControl.instance.RushDataConfig.camera_glow11_3);
        // Places the followed point up and forward of the player, and the camera
        // camera_distance_up above and camera_distance behind it (negated z), tilted by
        // camera_angle around x.
        m_CameraFade.SetCameraTr(new Vector3(0, RushDataControl.instance.RushDataConfig.object_position_Up, RushDataControl.instance.RushDataConfig.object_position_forward), new Vector3(0, RushDataControl.instance.RushDataConfig.camera_distance_up, -RushDataControl.instance.RushDataConfig.camera_distance), new Vector3(RushDataControl.instance.RushDataConfig.camera_angle, 0, 0));
        m_PlayerRotation = new Rotation(m_player, RushDataControl.instance.RushDataConfig.speed_rotational);
        #endregion
        // Must come after m_player and m_curRoad are set, since GetMaterial reads both.
        GetMaterial();
        //相机初始动画
        StartCoroutine(ResetColor());
        // Set last, so Update's colour pass only runs once the materials are cached.
        m_ready = true;
    }

    /// <summary>
    /// Switches the road generator off, on and off with 0.01 s pauses, leaving it disabled, then
    /// fades the camera in over 1.5 s.
    /// </summary>
    IEnumerator ResetColor()
    {
        yield return new WaitForSeconds(0.01f);
        m_curvyGenerator.enabled = false;
        yield return new WaitForSeconds(0.01f);
        m_curvyGenerator.enabled = true;
        yield return new WaitForSeconds(0.01f);
        m_curvyGenerator.enabled = false;
        m_CameraFade.CameraFadein(1.5f);
    }

    /// <summary>
    /// 每个玩家的材质
    /// </summary>
    Renderer[] m_meshRenders;

    /// <summary>
    /// 玩家的材质
    /// </summary>
    Material m_playerMaterials;

    /// <summary>
    /// 是否可以加速
    /// </summary>
    public bool CanAddSpeed = true;


    /// <summary>
    /// 颜色
    /// </summary>
    public float m_Hue;

    /// <summary>
    /// Saturation and value on a 0–255 scale; UpdateColor divides them by 255.
    /// </summary>
    public float m_Saturation = 255, m_Value = 255;

    /// <summary>
    /// Seconds for a full hue cycle; GetMaterial turns it into seconds per degree, e.g. 40 / 360 ≈
    /// 0.111 s.
    /// </summary>
    public float m_PollingTime = 40;

    private float m_addTime;

    private float m_timer;

    /// <summary>
    /// Caches the player material and the road's generated mesh renderers, then picks an integer
    /// starting hue from 0 to 359 and applies it.
    /// </summary>
    void GetMaterial()
    {
        m_playerMaterials = m_player.GetComponentInChildren<Renderer>().material;
        m_meshRenders = m_curRoad.transform.Find("Generator/Create Mesh").GetComponentsInChildren<Renderer>();
        m_Hue = UnityEngine.Random.Range(0, 360);
        m_addTime = m_PollingTime / 360;
        UpdateColor(m_Hue, m_Saturation, m_Value);
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    /// <param name="deltaTime"></param>
    void UpdateColor(float deltaTime)
    {
        // Adds at most one degree per call, and any time past m_addTime is dropped on reset; e.g.
        // at 0.016 s frames and 0.111 s per degree the hue rises about every 7 frames and wraps
        // from 359 to 0.
        m_timer += deltaTime;
        if (m_timer >= m_addTime)
        {
            m_timer = 0;
            m_Hue++;
            if (m_Hue >= 360)
            {
                m_Hue = 0f;
            }
        }
    }

    /// <summary>
    /// 设置颜色
    /// </summary>
    /// <param name="h"></param>
    /// <param name="s"></param>
    /// <param name="v"></param>
    void UpdateColor(float h, float s, float v)
    {
        // Each road renderer and the player get the same colour on _Color and _GlowColor; e.g. h
        // 180, s 255, v 255 gives HSVToRGB(0.5, 1, 1), cyan.
        for (int x = 0; x < m_meshRenders.Length; x++)
        {
            m_meshRenders[x].material.SetColor("_Color", Color.HSVToRGB(h / 360, s / 255, v / 255));
            m_meshRenders[x].material.SetColor("_GlowColor", Color.HSVToRGB(h / 360, s / 255, v / 255));
        }
        m_playerMaterials.SetColor("_Color", Color.HSVToRGB(h / 360, s / 255, v / 255));
        m_playerMaterials.SetColor("_GlowColor", Color.HSVToRGB(h / 360, s / 255, v / 255));
    }

    void Update()
    {
        if (m_ready == true)
        {
            // The colour is reapplied on every ready frame, but the hue only advances while
            // running, so a stopped round keeps its colour.
            UpdateColor(m_Hue, m_Saturation, m_Value);
            if (m_isRun == true)
            {
                //移动逻辑
                if (CanAddSpeed)
                {
                    m_PlayerMove.UniformlyAcceleratedMotion(Time.deltaTime);
                }
                //位移逻辑
                m_PlayerRotation.UpdateRotation();
                UpdateColor(Time.deltaTime);
            }
        }

        if (m_isStartAddScore == true)
        {
            m_StartTime += Time.deltaTime;
            // Taps over an NGUI widget are ignored unless m_clickState is set; the return also
            // skips the steering below.
            if (m_clickState == false && UICamera.Raycast(Input.mousePosition)) { return; }
            if (Input.GetMouseButtonDown(0) && m_isRun == true)
            {
                // Each tap switches the steering direction and is counted.
                m_playerControl.OnClickDir();
                GameControl.GetInstance.AddClick();
            }
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        // Starts music, movement, a random first direction and rotation before raising the flags,
        // so the next Update already drives a moving player.
        Music.m_instance.PlayMusic();
        m_PlayerMove.StartMove();
        m_playerControl.RandomDir();
        m_PlayerRotation.StartRotation();
        m_isRun = true;
        m_isStartAddScore = true;
    }

    /// <summary>
    /// 后置添加摄像机
    /// </summary>
    void LateUpdate()
    {
        // The camera moves in LateUpdate so it follows the position the player reached in this
        // frame's Update.
        if (m_ready == true)
        {
            if (m_isRun == true)
            {
                m_CameraFade.UpdateCameraPos();
            }
        }
    }

    /// <summary>
    /// FixedUpdate
    /// </summary>
    void FixedUpdate()
    {
       //加分
        if (m_isStartAddScore == true)
        {
            // Score only accrues while moving in the normal direction: run time × current speed ×
            // m_addScoreSpeed, truncated; e.g. 10 s at speed 5 with multiplier 1 gives 50 per
            // fixed step. Time.deltaTime here is the fixed step.
            if (m_PlayerMove.m_isNormalDir == true)
            {
                m_rushRunTime += Time.deltaTime;
                int currentScore = (int)((m_rushRunTime * m_PlayerMove.m_curSpeed) * m_addScoreSpeed);
                GameControl.GetInstance.AddRushScore(currentScore);
            }
        }
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameOver()
    {
        // Stops music and the player first, so nothing moves while the death effect and camera
        // shake play.
        Music.m_instance.StopMusic();
        Music.m_instance.PlayExport();
        //移动角色摄像机震动，UI动画开放
        m_CameraShakeEffect.shake();
        m_PlayerMove.StopMove();
        m_PlayerRotation.StopRotation();
        m_PlayerMove.Die();
        // The effect is placed on the player's Control child with the player's rotation and
        // destroyed after 5 seconds.
        GameObject tempEffect = GameObject.Instantiate(m_dieEffect, m_player.transform.position, Quaternion.identity);
        tempEffect.transform.position = m_player.transform.Find("Control").position;
        tempEffect.transform.rotation = m_player.transform.rotation;
        GameObject.Destroy(tempEffect, 5);

        // A revive is offered only with 50 or more of goods 1001 and while m_canFuHuo is still
        // true.
        int diamond = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001);
        if (diamond >= 50 && m_canFuHuo == true)
        {
            StartCoroutine(ShowFuHuoUI());
        }
        else
        {
            StartCoroutine(ShowEndUIIOR());
        }
    }

    /// <summary>
    /// Cleared once a revive finishes returning the player, so a later death goes straight to the
    /// end screen.
    /// </summary>
    bool m_canFuHuo = true;

    IEnumerator ShowFuHuoUI()
    {
        // Scoring stops at once; after 1 s the colour and camera updates stop, and 1 s later the
        // camera fades and the revive panel replaces the main UI, with FuHuo and NotFuHuo as its
        // callbacks.
        m_isStartAddScore = false;
        yield return new WaitForSeconds(1f);
        m_ready = false;
        yield return new WaitForSeconds(1);
        m_CameraFade.CameraFadeout(RushDataControl.instance.RushDataConfig.time_end_fadeout);
        UIManager.GetInstance.HideUI(UINameEnum.RushMainUI, null);
        UIManager.GetInstance.ShowUI(UINameEnum.FuHuoPanel, false, null, new EventDelegate.Callback(FuHuo), new EventDelegate.Callback(NotFuHuo));
    }

    /// <summary>
    /// 复活
    /// </summary>
    void FuHuo()
    {
        // Spends 50 of goods 1001, then lets Return3S move the player back; m_ready and the
        // reversed camera are set right away, so the camera follows during the return.
        m_CameraFade.CameraFadein(0);
        WelvaBexRank.useSelfGoods(AppStart.tdqq, 1001, 50);
        UIManager.GetInstance.HideUI(UINameEnum.FuHuoPanel, null);
        UIManager.GetInstance.ShowUI(UINameEnum.RushMainUI, false);
        m_PlayerMove.Return3S(() =>
        {
            m_canFuHuo = false;
            m_PlayerMove.m_playerSplineControl.Speed = 0;
            m_PlayerMove.m_playerSplineControl.Speed = 0.01f;
            m_CameraFade.SetCameraNormalDir();
            m_PlayerMove.SetControlActivity();
            // After the return, play resumes only when the click-to-start panel calls back, which
            // restarts movement, rotation, music and scoring.
            UIManager.GetInstance.ShowUI(UINameEnum.ClickToStartGamePanel, false, () =>
            {
                m_PlayerMove.FuHuo();
                m_PlayerRotation.StartRotation();
                Music.m_instance.ResumeMusic();
                m_isStartAddScore = true;
            });
        });
        m_ready = true;
        m_CameraFade.SetCameraTrOppositeDir();
    }

    /// <summary>
    /// 不复活
    /// </summary>
    void NotFuHuo()
    {
        // Declining the revive goes to the end screen without the delays of ShowEndUIIOR.
        ShowEndUI();
    }

    /// <summary>
    /// 显示结算面板(遇到广告时)
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowEndUIIOR()
    {
        // Reports the score with the elapsed whole seconds, stops scoring, and after 1 s stops the
        // colour and camera updates and, if the SDK is on, opens the level_fail ad.
        Dictionary<String, String> tempDic = new Dictionary<string, string>() { };
        tempDic.Add("score", GameControl.GetInstance.GetRushScore().ToString());
        LyAnalytics.eventValue("rush_game_score", tempDic, (int)m_StartTime);
        m_StartTime = 0;
        m_isStartAddScore = false;
        yield return new WaitForSeconds(1f);
        m_ready = false;
        if (AppStart.isOpenSdk)
        {
            OpenAdResultCallback adResult = (isSuccess) =>
            {
                if (isSuccess)
                {
                    LyAnalytics.eventNum("rush_level_fail");
                }
            };
            LyAds.openAd("level_fail", adResult);
        }
        yield return new WaitForSeconds(1f);
        m_CameraFade.CameraFadeout(RushDataControl.instance.RushDataConfig.time_end_fadeout);
        // The score and previous best are read before submitting, because the submit callback
        // resets the rush score.
        string score = GameControl.GetInstance.GetRushScore().ToString();
        string tempHistoryScore = WelvaBexRank.getSelfInfo(AppStart.tdqq_gdqq).score;
        WelvaBexRank.submitRankScore(AppStart.tdqq_gdqq, score, (retcode) =>
        {
            GameControl.GetInstance.ResetRushScore();
        });
        UIManager.GetInstance.HideUI(UINameEnum.RushMainUI, null);
        // The score panel's callbacks are ReStart and ReturnMainUI.
        UIManager.GetInstance.ShowUI(UINameEnum.RollballScore, false, null, new EventDelegate.Callback(ReStart), new EventDelegate.Callback(ReturnMainUI), null, AppStart.tdqq_gdqq, score);
        Debug.Log("tempHistoryScore:" + tempHistoryScore + "  Rush_sphere03:" + WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.Rush_sphere03) + "  LyGames.isComment():" + LyGames.isComment() + "  LyGames.checkJumpMarket():" + LyGames.checkJumpMarket());
        // The comment-to-unlock panel shows only when there is no stored previous score, no
        // Rush_sphere03 item, and both LyGames checks are true.
        if (tempHistoryScore == string.Empty && WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.Rush_sphere03) == 0 && LyGames.isComment() && LyGames.checkJumpMarket())
        {
            UIManager.GetInstance.ShowUI(UINameEnum.CommentsToUnlockPanel, false);
        }
    }

    /// <summary>
    /// 显示结算面板
    /// </summary>
    void ShowEndUI()
    {
        // Same steps as ShowEndUIIOR, but immediate and without changing the flags, and it clears
        // all UI instead of hiding only the main panel.
        Dictionary<String, String> tempDic = new Dictionary<string, string>() { };
        tempDic.Add("score", GameControl.GetInstance.GetRushScore().ToString());
        LyAnalytics.eventValue("rush_game_score", tempDic, (int)m_StartTime);
        m_StartTime = 0;
        if (AppStart.isOpenSdk)
        {
            OpenAdResultCallback adResult = (isSuccess) =>
            {
                if (isSuccess)
                {
                    LyAnalytics.eventNum("rush_level_fail");
                }
            };
            LyAds.openAd("level_fail", adResult);
        }
        string score = GameControl.GetInstance.GetRushScore().ToString();
        string tempHistoryScore = WelvaBexRank.getSelfInfo(AppStart.tdqq_gdqq).score;
        WelvaBexRank.submitRankScore(AppStart.tdqq_gdqq, score, (retcode) =>
        {
            GameControl.GetInstance.ResetRushScore();
        });
        UIManager.GetInstance.DestroyAll();
        UIManager.GetInstance.ShowUI(UINameEnum.RollballScore, false, null, new EventDelegate.Callback(ReStart), new EventDelegate.Callback(ReturnMainUI), null, AppStart.tdqq_gdqq, score);
        Debug.Log("tempHistoryScore:" + tempHistoryScore + "  Rush_sphere03:" + WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.Rush_sphere03) + "  LyGames.isComment():" + LyGames.isComment() + "  LyGames.checkJumpMarket():" + LyGames.checkJumpMarket());
        if (tempHistoryScore == string.Empty && WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.Rush_sphere03) == 0 && LyGames.isComment() && LyGames.checkJumpMarket())
        {
            UIManager.GetInstance.ShowUI(UINameEnum.CommentsToUnlockPanel, false);
        }
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void ReStart()
    {
        // Resets each score point's index, then reloads RushScene behind the camera mask.
        for (int x = 0; x < m_listAddRushScore.Length; x++)
        {
            m_listAddRushScore[x].ResetIndex();
        }
        UIManager.GetInstance.ShowUI(UINameEnum.CameraMask, true, () =>
       {
           SceneManager.LoadScene("RushScene");
           UIManager.GetInstance.DestroyAll();
           UIManager.GetInstance.ShowUI(UINameEnum.CameraMask, false);
       });
    }

    /// <summary>
    /// 暂停
    /// </summary>
    /// <param name="pause"></param>
    public void Stop(bool pause)
    {
        // Pausing only acts when the spline speed is already 0 or scoring is active; it clears
        // every flag, stops the spline, fades out fast, opens the pause ad and shows
        // RushStopPanel.
        if (pause)
        {
            if (m_PlayerMove.m_playerSplineControl.Speed == 0 || m_isStartAddScore == true)
            {
                m_stop = true;
                Music.m_instance.StopMusic();
                m_ready = false;
                m_isRun = false;
                m_isStartAddScore = false;
                m_PlayerMove.m_playerSplineControl.Speed = 0;
                m_CameraFade.CameraFadeout(0.1f);
                OpenAdResultCallback adResult = (isSuccess) =>
                {
                    if (isSuccess)
                    {
                        LyAnalytics.eventNum("rush_pause");
                    }
                };
                LyAds.openAd("pause", adResult);
                UIManager.GetInstance.ShowUI(UINameEnum.RushStopPanel, false);
            }
        }
        else
        {
            // Unpausing only clears m_stop and fades in; movement comes back later through
            // ResumeControl.
            m_stop = false;
            m_CameraFade.CameraFadein(0.1f);
        }
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ResumeControl()
    {
        // Restores the flags and sets the spline speed back to the player's current speed.
        Music.m_instance.ResumeMusic();
        m_ready = true;
        m_isRun = true;
        m_isStartAddScore = true;
        m_PlayerMove.m_playerSplineControl.Speed = m_PlayerMove.m_curSpeed;
    }

    /// <summary>
    /// 返回主页
    /// </summary>
    public void ReturnMainUI()
    {
        m_curRoad = null;
        // Loads the start scene behind the camera mask, then clears all UI and resets each score
        // point's index.
        UIManager.GetInstance.ShowUI(UINameEnum.CameraMask, true,()=>{
           SceneManager.LoadScene("StartScene");
            UIManager.GetInstance.DestroyAll();
            for (int x = 0; x < m_listAddRushScore.Length; x++)
            {
                m_listAddRushScore[x].ResetIndex();
            }
        });
    }

    /// <summary>
    /// 跑酷用的分数加速
    /// </summary>
    private float m_addScoreSpeed = 1f;

    /// <summary>
    /// Summed in FixedUpdate and not reset elsewhere in this class; a scene reload starts it at 0
    /// again.
    /// </summary>
    private float m_rushRunTime = 0;
}
