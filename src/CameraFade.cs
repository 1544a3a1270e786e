/*
 * Places the follow camera rig behind the player and tweens the Glow11 inner glow strength. The
 * constructor finds the "Main Camera" child of the rig and the player's "followPoint", turns glow
 * on, sets its three strengths, and then sets inner strength to 0 at once. SetCameraTr must run
 * before UpdateCameraPos or the two direction methods, because it stores the start offset and
 * angles they reuse. All glow tweens share one field, so a new fade first finishes the one before
 * it.
 */
using DG.Tweening;
using Glow11;
using UnityEngine;

public class CameraFade
{
    private Glow11.Glow11 m_glow11;
    private GameObject m_camera;
    private GameObject m_player;
    private Transform m_followPoint;
    private Transform m_realCamera;
    private Vector3 m_startDir = Vector3.zero;
    private Vector3 m_startPos = Vector3.zero;
    private Vector3 m_startAngle = Vector3.zero;
    private Tweener tween;

    public CameraFade(GameObject camera,GameObject player,float innerStrength,float outerStrength,float boostStrength)
    {
        this.m_camera = camera;
        this.m_player = player;
        // These Find calls assume fixed child names, and the Glow11 component must be on the found
        // camera.
        m_realCamera = m_camera.transform.Find("Main Camera");
        m_followPoint = player.transform.Find("followPoint");
        m_glow11 = m_realCamera.GetComponent<Glow11.Glow11>();
        if (!m_glow11.enabled)
        {
            m_glow11.enabled = true;
        }
        m_glow11.settings.innerStrength = innerStrength;
        m_glow11.settings.outerStrength = outerStrength;
        m_glow11.settings.boostStrength = boostStrength;
        // A zero-length tween sets innerStrength to 0 at once, so the scene starts without inner
        // glow.
        CameraFadeout(0);
    }

    public void UpdateCameraPos()
    {
        // The rig copies the follow point's pose each call. Any offset comes from the local
        // transform of the real camera.
        m_camera.transform.position = m_followPoint.position;
        m_camera.transform.rotation = m_followPoint.rotation;
    }

    public void SetCameraTr(Vector3 dir,Vector3 localPos,Vector3 localAngle)
    {
        m_camera.transform.rotation = m_player.transform.rotation;
        // The rig is put dir behind the player, and the follow point is moved there too, so later
        // UpdateCameraPos calls keep that gap.
        m_camera.transform.position = m_player.transform.position - dir;
        m_followPoint.position = m_camera.transform.position;
        m_startDir = dir;
        this.m_realCamera.localPosition = localPos;
        this.m_startPos = localPos;
        m_realCamera.localEulerAngles = localAngle;
        m_startAngle = localAngle;
    }

    public void SetCameraTrOppositeDir()
    {
        // Negating z and turning 180 degrees about y puts the camera on the far side of the rig,
        // facing back. For example, a start of (0, 2, -5) becomes (0, 2, 5).
        this.m_realCamera.localPosition = new Vector3(m_startPos.x,m_startPos.y,-m_startPos.z);
        m_realCamera.localEulerAngles = m_startAngle + new Vector3(0,-180,0);
    }

    public void SetCameraNormalDir()
    {
        this.m_realCamera.localPosition = m_startPos;
        m_realCamera.localEulerAngles = m_startAngle;
    }


    public void CameraFadein(float time)
    {
       // Completing the running tween first jumps its value to the end, so two fades never write
       // innerStrength at the same time.
       tween.Complete();
        tween = DOTween.To(() => {
            return m_glow11.settings.innerStrength;
        }, value => {
            m_glow11.settings.innerStrength = value;
        }, 1f, time); 
    }

    public void CameraFadeout(float time)
    {
        tween.Complete();
        tween = DOTween.To(() => {
            return m_glow11.settings.innerStrength;
        }, value => {
            m_glow11.settings.innerStrength = value;
        }, 0f, time);
    }
}
