/*
 * Records the player's transform into XML point lists under the streaming assets folder while a
 * run is active, with one file for barriers and one for diamonds. Start optionally deletes both
 * files, takes the first rule from each CreateGo list and starts the game after a short delay.
 * Each frame, Update drives CreateBarrier and CreateDiamond, and each of those advances its own
 * rule timer. Every intervalTime seconds they append a point through SavePoint, cycling through
 * the rule's m_DirList, and they move on to the next rule once its endTime passes. SavePoint
 * reloads the whole file, adds one point and writes the file back.
 */
using UnityEngine;
using System.IO;
using DG.Tweening;
using System.Collections.Generic;
using System;
using welvabex;
using UConfig;
using UnityEngine.SceneManagement;
using System.Collections;

public class TestData : MonoBehaviour {

    /// <summary>
    /// Update does nothing while this is false, so no timers advance and no points are saved.
    /// </summary>
    public bool m_CanCreate;                                      //是否运行

    public string PointBarrierFileName;
    public string PointDiamondFileName;
    /// <summary>
    /// When true, Start deletes both XML files so recording begins from empty lists; otherwise new
    /// points are appended after those already stored.
    /// </summary>
    public bool isRestartCreate = false;                          //是否重新生成路径

    private string path;

    public bool m_CanAddSpeed;                                    //是否提速

    #region 障碍物生成数据

    public bool isCreateBarrier;                                  //是否生成障碍物

    public CreateGo m_CreateBarrier = new CreateGo();
    /// <summary>
    /// Index of the active rule in m_CreateBarrier.m_createRuleList, advanced by CreateBarrier when
    /// that rule's endTime passes.
    /// </summary>
    private int barrierstartIndex = 0;                               //开始的编号

    /// <summary>
    /// Rule count, set in Start; once the start index reaches it the active rule becomes null and
    /// barrier recording stops.
    /// </summary>
    private int barrierendIndex = 0;                                 //结束的编号


    private CreateRule m_barrierCreateRule;                       //生成规则

    /// <summary>
    /// Seconds accumulated since CreateBarrier first ran; it is not reset between rules, so each
    /// endTime counts from that start, e.g. endTimes 5 and 8 give the second rule 3 seconds.
    /// </summary>
    private float barriertimer = 0f;

    /// <summary>
    /// Seconds since the last saved barrier point, compared against the rule's intervalTime.
    /// </summary>
    private float barrierintervalTime;

    #endregion


    #region 钻石生成数据

    public CreateGo m_CreateDiamond = new CreateGo();          //生成钻石数据

    private int diamondstartIndex = 0;                               //开始的编号

    private int diamondendIndex = 0;                                 //结束的编号


    private CreateRule m_diamondCreateRule;                       //生成规则

    private float diamondtimer = 0f;

    private float diamondintervalTime;

    #endregion


    /// <summary>
    /// Position in the current barrier rule's m_DirList, used modulo its count and reset to 0
    /// whenever the rule changes.
    /// </summary>
    private int m_startCount = 0;                               //初始计数

    /// <summary>
    /// Shared by both Create methods, each overwriting it with its own rule's m_DirList count
    /// before using it.
    /// </summary>
    private int m_loopCount = 0;                                //最大计数

    /// <summary>
    /// Same role as m_startCount, for the diamond rule's m_DirList.
    /// </summary>
    private int m_diamondStartCount = 0;                        //钻石初始计数


    void Start() {
        path = string.Format("{0}/{1}.xml", Application.streamingAssetsPath, PointBarrierFileName);

        if (isRestartCreate)
        {
            if (File.Exists(string.Format("{0}/{1}.xml", Application.streamingAssetsPath, PointBarrierFileName)))
            {
                File.Delete(string.Format("{0}/{1}.xml", Application.streamingAssetsPath, PointBarrierFileName));
            }

            if (File.Exists(string.Format("{0}/{1}.xml", Application.streamingAssetsPath, PointDiamondFileName)))
            {
                File.Delete(string.Format("{0}/{1}.xml", Application.streamingAssetsPath, PointDiamondFileName));
            }
        }

        // The speed-up flag is handed to the game controller before the game is started.
        RushGameControl.instance.CanAddSpeed = m_CanAddSpeed;

        barrierendIndex = m_CreateBarrier.m_createRuleList.Count;

        if (m_CreateBarrier != null && m_CreateBarrier.m_createRuleList.Count > 0) {
            m_barrierCreateRule = m_CreateBarrier.m_createRuleList[barrierstartIndex];
        }

        diamondendIndex = m_CreateDiamond.m_createRuleList.Count;

        if (m_CreateDiamond != null && m_CreateDiamond.m_createRuleList.Count > 0) {
            m_diamondCreateRule = m_CreateDiamond.m_createRuleList[barrierstartIndex];
        }

        // StartGame is called 0.1 seconds later, so it runs on a later frame, after this setup has
        // finished.
        StartCoroutine(StartG());
    }


    IEnumerator StartG() {
        yield return new WaitForSeconds(0.1f);
        RushGameControl.instance.StartGame();
    }


    void Update() {

        if (!m_CanCreate) {
            return;
        }

        // Recording waits for a player control and a running game; because the timers only grow
        // inside the Create methods, time spent here is not counted.
        if (RushGameControl.instance.m_playerControl == null || RushGameControl.instance.IsRun == false)
        {
            return;
        }

        // The rule becomes null after the last one ends, which stops this branch for good.
        if (isCreateBarrier && m_barrierCreateRule != null)
        {
            CreateBarrier();
        }


        if (isCreateBarrier && m_diamondCreateRule != null)
        {
            CreateDiamond();
        }
    }

    

    void CreateBarrier() {
        barriertimer += Time.deltaTime;

        if (m_barrierCreateRule.isCreate) {
            m_loopCount = m_barrierCreateRule.m_DirList.Count;

            // An empty direction list logs an error on every frame and returns before the interval
            // timer or rule switch is reached.
            if (m_loopCount <= 0)
            {
                Debug.LogError("未设置方向数组，请设置");
                return;
            }

            barrierintervalTime += Time.deltaTime;

            if (barrierintervalTime >= m_barrierCreateRule.intervalTime) {
                Debug.Log(RushGameControl.instance.m_player.transform.position);
                // The direction entry cycles with the count, e.g. with 3 entries the fifth point
                // (m_startCount 4) uses entry 4 % 3 = 1.
                SavePoint(PointBarrierFileName, RushGameControl.instance.m_player.transform, m_barrierCreateRule.m_DirList[m_startCount % m_loopCount].bT, m_barrierCreateRule.m_DirList[m_startCount % m_loopCount].dir);

                m_startCount++;
                // Setting the interval to 0 instead of subtracting drops the leftover frame time,
                // so the gaps between points are never shorter than intervalTime.
                barrierintervalTime = 0;
            }
        }


        // This check also runs when isCreate is false, so such a rule just waits out its time
        // before the next rule starts.
        if (barriertimer >= m_barrierCreateRule.endTime) {
            barrierstartIndex++;
            m_startCount = 0;
            if (barrierstartIndex < barrierendIndex) {
                m_barrierCreateRule = m_CreateBarrier.m_createRuleList[barrierstartIndex];
            }
            else
            {
                m_barrierCreateRule = null;
            }
        }
    }


    void CreateDiamond() {
        diamondtimer += Time.deltaTime;

        if (m_diamondCreateRule.isCreate){

            m_loopCount = m_diamondCreateRule.m_DirList.Count;

            if (m_loopCount <= 0)
            {
                Debug.LogError("未设置方向数组，请设置");
                return;
            }

            diamondintervalTime += Time.deltaTime;

            if (diamondintervalTime >= m_diamondCreateRule.intervalTime)
            {
                // Diamond points follow the same cycling as barriers, using their own counter and
                // file.
                SavePoint(PointDiamondFileName, RushGameControl.instance.m_player.transform, m_diamondCreateRule.m_DirList[m_diamondStartCount  % m_loopCount].bT, m_diamondCreateRule.m_DirList[m_diamondStartCount  % m_loopCount].dir);

                m_diamondStartCount++;
                diamondintervalTime = 0;
            }
        }


        if (diamondtimer >= m_diamondCreateRule.endTime)
        {
            diamondstartIndex++;
            m_diamondStartCount = 0;
            if (diamondstartIndex < diamondendIndex)
            {
                m_diamondCreateRule = m_CreateDiamond.m_createRuleList[diamondstartIndex];
            }
            else
            {
                m_diamondCreateRule = null;
            }
        }
    }


    /// <summary>
    /// Each call loads the existing file, or starts an empty list when the file is absent, so every
    /// point costs a full read and write; the new point's index is its position in the list, 0 for
    /// the first.
    /// </summary>
    void SavePoint(string fileName, Transform tr, BarrierType.BT type, int refdir) {

        PointList m_PointList;

        if (!File.Exists(string.Format("{0}/{1}.xml", Application.streamingAssetsPath, fileName)))
        {
            m_PointList = new PointList();
        }
        else {
            m_PointList = Config.GetObjByXml<PointList>(fileName + ".xml", Application.streamingAssetsPath);
        }

        Vector3 po = tr.position;
        // The rotation is stored as Euler angles in degrees rather than as a quaternion.
        Vector3 ta = tr.rotation.eulerAngles;

        PointList.Point point = new PointList.Point()
        {
            m_type = type,
            index = m_PointList.m_pointList.Count,
            position = po,
            rotation = ta,
            dir = refdir
        };

        m_PointList.m_pointList.Add(point);

        // The whole list is written back, replacing the previous file contents.
        Config.SaveObjInXml(m_PointList, fileName + ".xml", Application.streamingAssetsPath);

    }

}

/// <summary>
/// An ordered list of rules that TestData walks from front to back, each rule replacing the last
/// when its endTime is reached.
/// </summary>
[Serializable]
public class CreateGo
{
    public List<CreateRule> m_createRuleList = new List<CreateRule>();
}

[Serializable]
public class CreateRule
{
    public float startTime;
    /// <summary>
    /// Compared with the cumulative timer, so it is an absolute time since recording began, not a
    /// duration.
    /// </summary>
    public float endTime;
    public float intervalTime=0.5f;
    public bool isCreate = true;
    /// <summary>
    /// Each entry supplies the type and dir for one saved point, and the entries are reused in
    /// order once the end is reached.
    /// </summary>
    public List<BarrierType> m_DirList = new List<BarrierType>();
}

[Serializable]
public class BarrierType
{
    public enum BT
    {
        Barrier,Diamond
    }

    public BT bT;
    public int dir;
}

/// <summary>
/// The shape written to and read from the XML files by SavePoint.
/// </summary>
[Serializable]
public class PointList {

    [Serializable]
    public class Point
    {
        public BarrierType.BT m_type;
        public int index;
        public Vector3 position;
        public Vector3 rotation;
        public int dir;
    }

    public List<Point> m_pointList = new List<Point>();
}
