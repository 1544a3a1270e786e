using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour,IInitialize
{
    private static GameObject m_addObj;
    private static T m_inistace;
    static readonly string m_addObjName = "MonoSigletonManager";
    public static T GetInstance
    {
        get
        {
            if (m_inistace == null)
            {
                m_inistace = FindObjectOfType<T>();
                if (m_inistace == null)
                {
                    m_addObj = GameObject.Find(m_addObjName);
                    if(m_addObj == null)
                    {
                        m_addObj = new GameObject(m_addObjName);
                        DontDestroyOnLoad(m_addObj);
                    }
                    m_inistace = m_addObj.AddComponent<T>();
                }
                m_inistace.Initialize();
            }
            return m_inistace;
        }
    }

    public virtual void OnDestroy()
    {
        
    }
}
