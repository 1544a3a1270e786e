/*
 * Counts a pass once per run: the first trigger entry by anything under the Player-tagged root
 * calls BarrierControl.Run, and ResetIndex rearms it for a restart.
 */
using UnityEngine;

/// <summary>
/// 道路上的加分点：玩家经过时加分，并激活下一个障碍物
/// </summary>
public class AddRushScore : MonoBehaviour
{
    /// <summary>
    /// 本局是否已经经过
    /// </summary>
    private bool m_isPass = false;

    void OnTriggerEnter(Collider other)
    {
        if (!m_isPass && other.transform.root.CompareTag("Player"))
        {
            m_isPass = true;
            BarrierControl.instance.Run();
        }
    }

    /// <summary>
    /// 重新开始时重置
    /// </summary>
    public void ResetIndex()
    {
        m_isPass = false;
    }
}
