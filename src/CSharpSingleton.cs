/// <summary>
/// 非MonoBehaviour单例
/// </summary>
public class CSharpSingleton<T> where T : class, new()
{
    private static T m_instance;

    public static T GetInstance
    {
        get
        {
            // Made on first read with T's parameterless constructor; each closed type T keeps its
            // own static m_instance.
            if (m_instance == null)
            {
                m_instance = new T();
            }
            return m_instance;
        }
    }
}
