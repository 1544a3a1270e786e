/*
 * Keeps a fixed number of diamonds visible by recycling child objects. Start makes the first
 * ActivityCount children active and hides the rest in a pool. When the player collects a diamond,
 * SetUnActivity hides it and shows a random pooled one in its place, so the active count stays the
 * same.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiamondControl : MonoBehaviour
{
    public static DiamondControl Instance = null;

    public List<GameObject> m_activityDiamonds = new List<GameObject>();

    public List<GameObject> m_unactivityDiamonds = new List<GameObject>();

    public int ActivityCount = 20;

    private int m_curIndex = 0;

    /// <summary>
    /// Instance is set in Awake so other scripts can reach it from Start onward.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // With 30 children and ActivityCount 20, children 0 to 19 stay visible and 10 to 29 go
            // to the pool.
            if (m_curIndex < ActivityCount)
            {
                m_activityDiamonds.Add(this.transform.GetChild(i).gameObject);
                m_curIndex++;
            }
            else
            {
                this.transform.GetChild(i).gameObject.SetActive(false);
                m_unactivityDiamonds.Add(this.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// 设置当前激活钻石
    /// </summary>
    public void SetUnActivity(GameObject go)
    {
        go.SetActive(false);
        m_activityDiamonds.Remove(go);
        // At least one pooled diamond is needed here.
        GameObject cur = m_unactivityDiamonds[Random.Range(0, m_unactivityDiamonds.Count)];
        cur.SetActive(true);
        m_unactivityDiamonds.Remove(cur);
        m_activityDiamonds.Add(cur);
        // The collected diamond returns to the pool only after the replacement is picked, so it
        // can't come back right away.
        m_unactivityDiamonds.Add(go);
    }
}
