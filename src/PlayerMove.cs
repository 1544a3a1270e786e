/*
 * Drives a player along a Curvy spline by setting its SplineController speed. StartMove sets the
 * starting speed, and UniformlyAcceleratedMotion, called with a frame time, raises that speed in
 * one-second steps up to a cap. Return3S runs the player backwards until the same method has
 * counted three seconds, then fires the queued callbacks. m_timer is shared by both phases, and
 * m_curSpeed holds the highest forward speed reached, which the reverse and revive paths reuse.
 * StopMove eases speed to zero, while Die and SetControlActivity hide and show the child object
 * named "Control".
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using DG.Tweening;

/// <summary>
/// 辅助行为——自动移动
/// </summary>
public class PlayerMove
{
    /// <summary>
    /// 最高速度上限
    /// </summary>
    private float m_speedUpTop;
    /// <summary>
    /// 加速速度
    /// </summary>
    private float m_speedUpSpeed;
    /// <summary>
    /// 加速上限时间
    /// </summary>
    private float m_speedUpTime;
    //加速值
    private float m_addSpeedValue;
    //初始速度
    private float m_startSpeed;
    /// <summary>
    /// 玩家
    /// </summary>
    private GameObject m_player;
    /// <summary>
    /// 玩家的SplineController组件
    /// </summary>
    public SplineController m_playerSplineControl;
    /// <summary>
    /// 轨道spline组件
    /// </summary>
    private CurvySpline m_CurvySpline;
    /// <summary>
    /// 玩家的control游戏物体
    /// </summary>
    private GameObject m_control;
    /// <summary>
    /// 计时器
    /// </summary>
    private float m_timer;

    /// <summary>
    /// Highest forward speed seen while moving normally; it never drops when the player slows, and
    /// both Return3S and FuHuo reuse it.
    /// </summary>
    public float m_curSpeed;

    /// <summary>
    /// 是否正常行走方向
    /// </summary>
    public bool m_isNormalDir = true;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="player"></param>
    /// <param name="curvySpline"></param>
    /// <param name="speedUpTop">速度上限</param>
    /// <param name="speedUpSpeed">加速速度</param>
    /// <param name="speedUpTime">到加速上限的时间</param>
    /// <param name="startSpeed">初始速度</param>
    public PlayerMove(GameObject player, CurvySpline curvySpline, float speedUpTop, float speedUpSpeed, float speedUpTime, float startSpeed)
    {
        this.m_player = player;
        this.m_control = player.transform.Find("Control").gameObject;
        this.m_playerSplineControl = m_player.GetComponent<SplineController>();
        this.m_CurvySpline = curvySpline;
        this.m_playerSplineControl.Spline = m_CurvySpline;
        this.m_speedUpTop = speedUpTop;
        this.m_speedUpSpeed = speedUpSpeed;

        this.m_speedUpTime = speedUpTime;
        // Speed gained per one-second step: speedUpSpeed 2 and speedUpTime 4 give 0.5 added each
        // second.
        this.m_addSpeedValue = m_speedUpSpeed / m_speedUpTime;
        this.m_startSpeed = startSpeed;
        this.m_playerSplineControl.Speed = 0;
        m_timer = 0;
    }

    public event ReturnDele ReturnEvent;


    //开始游戏时，开始自动移动
    public void StartMove()
    {
        m_playerSplineControl.Speed = m_startSpeed;
    }
    //停止移动
    public void StopMove()
    {
        // Tweens Speed from its current value to 0 over 2 seconds, easing out exponentially, so
        // most of the slowdown happens early.
        DG.Tweening.DOTween.To(() => { return m_playerSplineControl.Speed; },
                      (value) => m_playerSplineControl.Speed = value,
                       0, 2f)
                      .SetEase(DG.Tweening.Ease.OutExpo);
    }
    //返回delegate
    public delegate void ReturnDele();
    //原路返回3秒
    public void Return3S(ReturnDele returnEvent)
    {
        m_timer = 0;
        //反方向
        this.m_isNormalDir = false;
        // A negative speed moves the controller back along the spline at the peak forward speed;
        // m_timer was zeroed above so the three-second count starts fresh.
        m_playerSplineControl.Speed = -m_curSpeed;

        //反向时等3秒后恢复正常方向事件
        if (returnEvent != null)
        {
            // Callbacks pile up on the event until UniformlyAcceleratedMotion invokes and clears
            // them at the end of the reverse phase.
            ReturnEvent += returnEvent;
        }
    }



    //死亡时调用
    public void Die()
    {
        m_control.SetActive(false);
    }

    //设置控制，重新开始时调用
    public void SetControlActivity()
    {
        m_control.SetActive(true);
    }
    //复活时调用
    public void FuHuo()
    {
        m_playerSplineControl.Speed = 0;
        // Uses the absolute peak speed, so reviving resumes forward motion whichever direction was
        // active.
        m_playerSplineControl.Speed = Mathf.Abs(m_curSpeed);
    }

    /// <summary>
    /// 角色加速行为
    /// </summary>
    /// <param name="deltaTime"></param>
    public void UniformlyAcceleratedMotion(float deltaTime)
    {
        //正常方向加速
        if (this.m_isNormalDir)
        {
            m_timer += deltaTime;

            // Overflow past one second is dropped when the timer resets: at 0.98 plus a 0.05 frame
            // the timer reaches 1.03, speed steps once and the timer restarts at 0.
            if (m_timer >= 1)
            {
                m_playerSplineControl.Speed = m_playerSplineControl.Speed + m_addSpeedValue; //  速度+加速度*时间

                // Clamps at the cap: speed 9.8 plus 0.5 gives 10.3, stored as 10 when the top is
                // 10.
                if (m_playerSplineControl.Speed >= m_speedUpTop)
                {
                    m_playerSplineControl.Speed = m_speedUpTop;
                }
                m_timer = 0;
            }
            m_curSpeed = m_playerSplineControl.Speed > m_curSpeed ? m_playerSplineControl.Speed : m_curSpeed;
            
        }
        //反向三秒返回的过程
        else
        {
            m_timer += deltaTime;
            // The player keeps the negative speed set by Return3S until three seconds of frame
            // time have passed.
            if (m_timer >= 3)
            {
                m_timer = 0;
                this.m_isNormalDir = true;

                //执行恢复正常方向事件
                if (this.ReturnEvent != null)
                {
                    ReturnEvent();
                    // Clearing after the call makes each registered callback fire once.
                    ReturnEvent = null;
                }
            }
        }
    }
}
