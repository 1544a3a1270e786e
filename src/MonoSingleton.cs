/*
 * Lazily supplies one instance of T. GetInstance first looks for an existing T in the loaded
 * scenes; otherwise it adds T to a shared GameObject kept across scene loads. T.Initialize is
 * called every time a new instance is assigned.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour,IInitialize
{
    private static GameObject m_addObj;
    private static T m_instance;
    static readonly string m_addObjName = "MonoSigletonManager";
    public static T GetInstance
    {
        get
        {
            // Unity's null check is also true for a destroyed instance, so a replacement is found
            // or created and initialized again.
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();
                if (m_instance == null)
                {
                    m_addObj = GameObject.Find(m_addObjName);
                    if(m_addObj == null)
                    {
                        m_addObj = new GameObject(m_addObjName);
                        DontDestroyOnLoad(m_addObj);
                    }
                    m_instance = m_addObj.AddComponent<T>();
                }
                m_instance.Initialize();
            }
            return m_instance;
        }
    }

    public virtual void OnDestroy()
    {
        
    }
}
