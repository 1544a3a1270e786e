/*
 * Makes the camera follow a move target from behind, or from in front after SetFanDir, at height
 * m_high and distance m_distance. Each LateUpdate it works out a goal position and a goal
 * rotation. Changes of 0.1 or less on any axis are ignored, and the camera then slerps toward the
 * goal scaled by frame time. Both targets must be assigned before Start.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFllow : MonoBehaviour
{
    [SerializeField]
    private Transform m_rotationTarget;
    public Transform RotationTarget
    {
        get { return m_rotationTarget; }
        set { m_rotationTarget = value; }
    }

    [SerializeField]
    private Transform m_moveTraget;
    public Transform MoveTraget
    {
        get { return m_moveTraget; }
        set { m_moveTraget = value; }
    }
    
    private Vector3 m_targetPos = Vector3.zero;
    private Vector3 m_targetRotate = Vector3.zero;

    public float m_high = 5f;
    public float m_distance = 20f;
    public float m_moveSmoothness = 50f;
    public float m_rotateSmoothness = 50f;

    private Vector3 m_lastMovePos = Vector3.zero;
    private Vector3 m_lastRotatePos = Vector3.zero;

    private bool m_normalDir = true;

    void Start()
    {
        // The start offset uses world -z rather than the target's forward. The first LateUpdate
        // corrects this.
        transform.position = RotationTarget.position + new Vector3(0, m_high, -m_distance);
    }

    void LateUpdate()
    {
        AdjustCameraPos();
    }

    /// <summary>
    /// 反方向
    /// </summary>
    public void SetFanDir()
    {
        m_normalDir = false;
    }

    private void AdjustCameraPos()
    {
        if (m_normalDir)
        {
            // The camera goes m_distance units behind the rotation target's facing. SetFanDir
            // flips the sign, which puts it in front.
            m_targetPos = MoveTraget.position + Vector3.up * m_high - RotationTarget.forward * m_distance;
        }
        else
        {
            m_targetPos = MoveTraget.position + Vector3.up * m_high + RotationTarget.forward * m_distance;
        }
        // Holding the last value for small changes stops jitter. Because m_lastMovePos starts at
        // zero, the first frame takes the full value.
        m_targetPos = LimitMoveAndRotation(m_targetPos, m_lastMovePos, 0.1f);
        m_lastMovePos = m_targetPos;
        transform.position = Vector3.Slerp(transform.position, m_targetPos, Time.deltaTime * m_moveSmoothness);
        m_targetRotate = new Vector3(RotationTarget.rotation.eulerAngles.x, RotationTarget.rotation.eulerAngles.y, 0);
        m_targetRotate = LimitMoveAndRotation(m_targetRotate, m_lastRotatePos, 0.1f);
        m_lastRotatePos = m_targetRotate;
        // The roll is removed, and the filtered rotation is written back to RotationTarget itself,
        // not only to the camera.
        RotationTarget.rotation = Quaternion.Euler(m_targetRotate);
        transform.rotation = Quaternion.Slerp(transform.rotation, RotationTarget.rotation, Time.deltaTime * m_rotateSmoothness);
    }

    private Vector3 LimitMoveAndRotation(Vector3 targetVer,Vector3 lastVer,float limitNum)
    {
        Vector3 finalVer = targetVer;
        Vector3 sub = targetVer - lastVer;
        // For example, a target of (5.05, 2, 3) with a last value of (5, 1, 3) returns (5, 2, 3).
        // Only y moved more than the limit.
        if (Mathf.Abs(sub.x) <= limitNum)
        {
            finalVer.x = lastVer.x;
        }
        if (Mathf.Abs(sub.y) <= limitNum)
        {
            finalVer.y = lastVer.y;
        }
        if (Mathf.Abs(sub.z) <= limitNum)
        {
            finalVer.z = lastVer.z;
        }
        return finalVer;
    }
}
