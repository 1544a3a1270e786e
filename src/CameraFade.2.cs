using UnityEngine;
using FluffyUnderware.Curvy.Controllers;
using Glow11;
using Passer;

public class CameraFade
{
    private GameObject m_objTarget;

    private GameObject m_objCamera;

    private PlayerControl m_PlayerControl;

    float DistancePoint= 109;

    Camera_Glow_control glow1;

    Camera_Glow_control glow2;

    Camera_Glow_control glow3;

    public Vector3 fowardV3 = Vector3.zero;

    public Vector3 upV3 = Vector3.zero;

    public Vector3 angleV3 = Vector3.zero;

    public CameraFade(GameObject camera,GameObject tr, float cameraGlow11_1, float cameraGlow11_2, float cameraGlow11_3)
    {
        m_objCamera = camera;
        m_objTarget = tr;
        m_PlayerControl = m_objTarget.transform.Find("Control").GetComponent<PlayerControl>();
        
        glow1 = m_objCamera.transform.Find("Camera_Glow1").GetComponent<Camera_Glow_control>();
        glow2 = m_objCamera.transform.Find("Camera_Glow2").GetComponent<Camera_Glow_control>();
        glow3 = m_objCamera.transform.Find("Camera_Glow3").GetComponent<Camera_Glow_control>();

        glow1.m_Distance = cameraGlow11_1;
        glow2.m_Distance = cameraGlow11_2;
        glow3.m_Distance = cameraGlow11_3;
    }

    public void SetCameraTr(Vector3 f,Vector3 up,Vector3 angle)
    {
        fowardV3 = f;
        upV3 = up;
        angleV3 = angle;
    }

    public void UpdateCameraPos()
    {
        Vector3 v3 = Vector3.zero;
        if ((int)m_PlayerControl.m_curState == (int)PlayerControl.m_state.left)
        {
            v3 = Quaternion.AngleAxis(90, m_objCamera.transform.up) * m_objCamera.transform.forward;
            v3 = new Vector3(m_objTarget.transform.position.x, m_objTarget.transform.position.y, m_objTarget.transform.position.z) + v3 * DistancePoint;
        }
        
        if ((int)m_PlayerControl.m_curState == (int)PlayerControl.m_state.right)
        {

            v3 = Quaternion.AngleAxis(-90, m_objCamera.transform.up) * m_objCamera.transform.forward;

            v3 = new Vector3(m_objTarget.transform.position.x, m_objTarget.transform.position.y, m_objTarget.transform.position.z) + v3 * DistancePoint;
        }
        if ((int)m_PlayerControl.m_curState == (int)PlayerControl.m_state.up)
        {

            v3 = Quaternion.AngleAxis(180, m_objCamera.transform.up) * m_objCamera.transform.forward;

            v3 = new Vector3(m_objTarget.transform.position.x, m_objTarget.transform.position.y, m_objTarget.transform.position.z) + v3 * DistancePoint;
        }

        if ((int)m_PlayerControl.m_curState == (int)PlayerControl.m_state.down)
        {

            v3 = Quaternion.AngleAxis(0, m_objCamera.transform.up) * m_objCamera.transform.forward;

            v3 = new Vector3(m_objTarget.transform.position.x, m_objTarget.transform.position.y, m_objTarget.transform.position.z) + v3 * DistancePoint;

        }

        m_objCamera.transform.position = Vector3.Lerp(  m_objCamera.transform.position, v3, 0.07f);
        m_objCamera.transform.rotation = Quaternion.Slerp(m_objCamera.transform.rotation, m_objTarget.transform.Find("Control").rotation,0.04f) ;

        if (Vector3.Distance(v3, m_objCamera.transform.position) <1f)
        {
            m_PlayerControl.m_curState = (PlayerControl.m_state)m_PlayerControl.m_NormalDir;
        }
    }

    /// <summary>
    /// 设置反角度摄像机
    /// </summary>
    public void SetCameraTrOppositeDir()
    {
        m_objCamera.transform.Find("Camera").localPosition = new Vector3(0f, fowardV3.y, fowardV3.z);
        m_objCamera.transform.Find("Camera").localEulerAngles = upV3;
        EventDispatcher.TriggerEvent<Transform>("Set_TrueColor", m_objCamera.transform.Find("Camera"));
        m_objCamera.transform.Find("Camera_Glow1/Camera").localEulerAngles = upV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform1", m_objCamera.transform.Find("Camera_Glow1/Camera"));
        m_objCamera.transform.Find("Camera_Glow2/Camera").localEulerAngles = upV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform2", m_objCamera.transform.Find("Camera_Glow2/Camera"));
        m_objCamera.transform.Find("Camera_Glow3/Camera").localEulerAngles = upV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform3", m_objCamera.transform.Find("Camera_Glow3/Camera"));
    }

    /// <summary>
    /// 设置摄像机为z+
    /// </summary>
    public void SetCameraNoramlDir()
    {
        m_objCamera.transform.Find("Camera").localPosition = new Vector3(0f, fowardV3.y, -fowardV3.z);
        m_objCamera.transform.Find("Camera").localEulerAngles = angleV3;
        EventDispatcher.TriggerEvent<Transform>("Set_TrueColor", m_objCamera.transform.Find("Camera"));

        m_objCamera.transform.Find("Camera_Glow1/Camera").localEulerAngles = angleV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform1", m_objCamera.transform.Find("Camera_Glow1/Camera"));
        m_objCamera.transform.Find("Camera_Glow2/Camera").localEulerAngles = angleV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform2", m_objCamera.transform.Find("Camera_Glow2/Camera"));
        m_objCamera.transform.Find("Camera_Glow3/Camera").localEulerAngles = angleV3;
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform3", m_objCamera.transform.Find("Camera_Glow3/Camera"));
    }


    //从白点到点
    public void CameraFadeout(float f)
    {
        glow1.m_Distance = f;
        glow2.m_Distance = f;
        glow3.m_Distance = f;
        //设置摄像机颜色为黑色
        EventDispatcher.TriggerEvent<Transform>("Set_FalseColor", m_objCamera.transform.Find("Camera"));
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform", null);
    }

    //点到白点
    public void CameraFadein(float f)
    {
        glow1.m_Distance = f;
        glow2.m_Distance = f;
        glow3.m_Distance = f;
        //设置摄像机颜色为白色
        EventDispatcher.TriggerEvent<Transform>("Set_TrueColor", m_objCamera.transform.Find("Camera"));
        EventDispatcher.TriggerEvent<Transform>("Set_Glow_Transform", m_objCamera.transform.Find("Camera_Glow1").Find("Camera"));
    }
}
