/*
 * Spins the player's "Control" child about its local x axis while enabled. The constructor also
 * orients the inner "RealyControl" child from the current skin. StartRotation and StopRotation
 * toggle whether UpdateRotation, called each frame, advances the angle.
 */
using UnityEngine;

public class Rotation  {

    /// <summary>
    /// 玩家
    /// </summary>
    private GameObject m_player;

    private Transform m_playerTr;

    private Transform m_realyPlayerTr;
    /// <summary>
    /// 转速
    /// </summary>
    private float m_speedRotational;

    /// <summary>
    /// 角度
    /// </summary>
    private Vector3 angle = Vector3.zero;

    private bool m_canRotation;


    public Rotation(GameObject player, float speedRotational)
    {
        this.m_player = player;
        this.m_speedRotational = speedRotational;

        m_playerTr = player.transform.Find("Control");
        m_realyPlayerTr = m_playerTr.Find("RealyControl");


        m_realyPlayerTr.localEulerAngles = MonoSingleton<GameControl>.GetInstance.m_curRushSkinClass.rotetionVec;

        // A running angle is kept here, so each frame adds onto the last written value instead of
        // reading localEulerAngles back.
        angle = m_playerTr.localEulerAngles;
        m_canRotation = false;
    }


    public void UpdateRotation()
    {
        if (m_canRotation == true)
        {
            //角度转变
            angle.x += (Time.deltaTime * MonoSingleton<GameControl>.GetInstance.m_curRushSkinClass.rotationSpeed);
            m_playerTr.localEulerAngles = angle;
        }
    }

    public void StartRotation()
    {
        m_canRotation = true;
    }

    public void StopRotation()
    {
        m_canRotation = false;
    }
}
