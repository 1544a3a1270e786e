/*
 * Keeps a name-to-object table of road objects under one parent and hands them out. GetRoad
 * activates and returns the entry stored under a fixed name. GetAllRoad gathers the CurvySpline of
 * every stored road, and RandomRoadName draws a name from the RoadConfig list.
 */
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 关卡配置json的实体类
/// </summary>
[System.Serializable]
public class RoadConfig
{
    //是否指定路线关卡
    public bool appoint;
    //若指定路线，路线名称
    public string appointRoad;
    /// <summary>
    /// Candidate road names that RandomRoadName picks from.
    /// </summary>
    public List<string> roadNameList;

    public RoadConfig()
    {
        appoint = false;
        appointRoad = null;
        roadNameList = new List<string>();
    }
}

public class RoadCreate
{
    //路线跑道配置实体
    private RoadConfig m_RoadConfig;
    //public关卡父级对象
    private GameObject m_roadParent;
    //关卡预制体路径
    private string m_levelRoadPath = "Prefabs/Road";
    //创建里面的所有路的集合
    private List<GameObject> m_roadList = new List<GameObject>();

    private Dictionary<string, GameObject> m_roadDir = new Dictionary<string, GameObject>();

    public RoadCreate(GameObject roadParent)
    {
        m_roadParent = roadParent;
    }

    /// <summary>
    /// 获取每次创建的路
    /// </summary>
    /// <returns></returns>
    public GameObject GetRoad()
    {
        GameObject go = null;
        string roadName = "FouthRoad";

        // GetRoad expects m_roadDir to hold an entry under this name.
        m_roadDir.TryGetValue(roadName, out go);

        go.SetActive(true);

        return go;
    }

    public List<CurvySpline> GetAllRoad()
    {
        List<CurvySpline> curvySplineList = new List<CurvySpline>();

        // Order follows dictionary enumeration, and each road object is expected to carry a
        // CurvySpline component.
        foreach (KeyValuePair<string,GameObject> kv in m_roadDir)
        {
            curvySplineList.Add(kv.Value.GetComponent<CurvySpline>());
        }

        return curvySplineList;
    }


    /// <summary>
    /// 随机挑选一条跑道
    /// </summary>
    /// <returns></returns>
    private string RandomRoadName()
    {
        int roadCount = this.m_RoadConfig.roadNameList.Count;
        // Integer Random.Range excludes the upper bound, so with 3 names the index is 0, 1 or 2.
        int index = Random.Range(0, roadCount);

        return m_RoadConfig.roadNameList[index];
    }
}
