/*
 * Moves the player sideways between two lanes and shifts the camera after it. Each accepted click
 * adds one to a counter. Odd counts send the player to x = -0.55 and even counts to 0.55, and the
 * camera moves to minus or plus cameraSideway after cameraDelay. The constructor finds the
 * "Control" child of the player and the "Main Camera" child of the rig, and those are the
 * transforms that move.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerControl
{
    private int m_curClickNum;
    private Vector3 m_leftPos = new Vector3(-0.55f, 0, 0);
    private Vector3 m_rightPos = new Vector3(0.55f, 0, 0);

    private Transform m_playerTr;
    private Transform m_cameraTr;
    private float m_sidewaySpeed;
    private float m_cameraSideway;
    private float m_cameraDelay;
    private float m_camera_speed;

    public PlayerControl(Transform playerTr,Transform cameraTr,float sidewaySpeed,float cameraSideway,float cameraDelay,float camera_speed)
    {
        m_playerTr = playerTr.transform.Find("Control");
        m_cameraTr = cameraTr.transform.Find("Main Camera");
        m_curClickNum = 0;
        m_sidewaySpeed = sidewaySpeed;
        m_cameraSideway = cameraSideway;
        m_cameraDelay = cameraDelay;
        m_camera_speed = camera_speed;
    }

    public void OnClickDir()
    {
        // Clicks are ignored until RushGameControl reports it is ready.
        if (RushGameControl.instance.m_ready)
        {
            m_curClickNum++;
            ControlChangeDir(m_curClickNum);
        }
    }

    public void RandomDir()
    {
        // The int Random.Range excludes its upper bound, so this gives 0 (right) or 1 (left), and
        // later clicks keep alternating from there.
        m_curClickNum = Random.Range(0,2);
        ControlChangeDir(m_curClickNum);
    }

    private void ControlChangeDir(int dir)
    {
        // For example, the first click makes the count 1, which moves left. The second makes it 2,
        // which moves right.
        if (dir % 2 == 1)
        {
            this.m_playerTr.DOLocalMoveX(m_leftPos.x, m_sidewaySpeed,false);
            this.m_cameraTr.DOLocalMoveX(-m_cameraSideway, m_camera_speed, false).SetDelay(m_cameraDelay);
        }
        else
        {
            this.m_playerTr.DOLocalMoveX(m_rightPos.x, m_sidewaySpeed, false);
            this.m_cameraTr.DOLocalMoveX(m_cameraSideway, m_camera_speed, false).SetDelay(m_cameraDelay);
        }
    }
}
