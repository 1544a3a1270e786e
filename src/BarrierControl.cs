/*
 * Keeps a ring of barrier children under this object and turns them on one at a time. Start
 * collects every child and hides the last 50. Each Run call shows the next hidden barrier in child
 * order and adds 10 points through GameControl. The object needs at least 50 children.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarrierControl : MonoBehaviour
{
    public static BarrierControl instance = null;
    public int m_count;
    public int index;
    private int m_unActivityCount = 50;
    public List<GameObject> m_barrierList = new List<GameObject>();

    void Start()
    {
        instance = this;
        m_count = this.transform.childCount;
        for (int i = 0; i < m_count; i++)
        {
            m_barrierList.Add(this.transform.GetChild(i).gameObject);
        }
        // With 200 children, indices 150 to 199 start hidden.
        for (int i = 1; i <= m_unActivityCount; i++)
        {
            m_barrierList[m_count - i].SetActive(false);
        }
    }

    public void Run()
    {       
        index++;
        // With 200 children, index 1 gives (200-50+1-1)%200 = 150, the first hidden barrier. Index
        // 50 gives 199. Index 51 wraps to 0, which is already active.
        m_barrierList[(m_count - m_unActivityCount + index - 1) % m_count].SetActive(true);
        GameControl.GetInstance.AddZAWScore(10);
    }
}
