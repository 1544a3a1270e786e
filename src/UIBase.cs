/*
 * Base for panels managed by UIManager. It tracks whether a panel is shown and resident and
 * toggles its GameObject on Show and Hide. Initialize, event registration and any animation are
 * left to subclasses. UIManager sets mGameObject and ThisUINameEnum after instantiating the
 * prefab, so Show and Hide need that step first.
 */
using UnityEngine;

public delegate void ShowCB();
public delegate void HideCB();

/// <summary>
/// Ui基类
/// </summary>
public abstract class UIBase :MonoBehaviour,IInitialize
{
    /// <summary>
    /// 是否常驻
    /// </summary>
    private bool m_isResident;

    /// <summary>
    /// UI对象
    /// </summary>
    private GameObject m_gameObject;

    /// <summary>
    /// 是否显示
    /// </summary>
    private bool m_isShow;

    /// <summary>
    /// UI命名枚举
    /// </summary>
    protected UINameEnum m_thisUINameEnum;

    /// <summary>
    /// 延时关闭
    /// </summary>
    protected float m_delayTime;

    /// <summary>
    /// 显示完成回调函数
    /// </summary>
    protected ShowCB m_showCB;

    /// <summary>
    /// 关闭完成回调函数
    /// </summary>
    protected HideCB m_hideCB;

    /// <summary>
    /// Resident panels survive UIManager.DestroyAll. The flag is overwritten by every Show call
    /// that actually shows the panel.
    /// </summary>
    public bool IsResident
    {
        get { return m_isResident; }
        set { m_isResident = value; }
    }

    public GameObject mGameObject
    {
        set { m_gameObject = value; }
    }

    public bool IsShow
    {
        get { return m_isShow; }
    }

    public UINameEnum ThisUINameEnum
    {
        set { m_thisUINameEnum = value; }
    }

    /// <summary>
    /// For an active prefab, Unity runs Awake during Instantiate, before UIManager assigns
    /// mGameObject and ThisUINameEnum, so Initialize cannot rely on them.
    /// </summary>
    public virtual void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// Events are registered here and unregistered only in DestroySelf, so a hidden panel keeps its
    /// listeners.
    /// </summary>
    public virtual void Start()
    {
        RegistEvent();
    }
    
    /// <summary>
    /// 显示当前UI
    /// </summary>
    public virtual void Show(bool isResident)
    {
        //检测是否已显示，如果已显示，则不执行操作
        if (m_isShow)
        {
            // Repeat calls do nothing, so the resident flag of a panel already on screen stays
            // unchanged.
            return;
        }

        IsResident = isResident;

        m_gameObject.SetActive(true);

        m_isShow = true;

    }

    public virtual void Show(bool isResident,ShowCB showCB)
    {
        Show(isResident);
        // The callback is stored after the panel is shown; this class does not call it.
        m_showCB = showCB;
    }

    public virtual void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        Show(isResident);
        m_showCB = showCB;
    }
    
    /// <summary>
    /// 关闭当前UI
    /// </summary>
    public virtual void Hide(HideCB hideCB = null, float delayTime = 0)
    {
        //检测是否隐藏，如果隐藏，则不执行操作
        if (!m_isShow)
        {
            return;
        }
        if (m_gameObject == null || !m_gameObject.activeSelf)
        {
            Debug.Log(this.GetType() + " is null or is activity false");
            return;
        }
        m_gameObject.SetActive(false);

        m_isShow = false;

        // This class only stores the callback and delay. Subclasses such as UITweenPosPanel read
        // m_hideCB and m_delayTime and run the callback themselves.
        m_hideCB = hideCB;

        m_delayTime = delayTime;
    }

    public virtual void Hide(HideCB hideCB, float delayTime, params object[] args)
    {
        // The base version drops args; overrides can use them as animation parameters.
        Hide(hideCB, delayTime);
    }

    public virtual void DestroySelf()
    {
        UnRegistEvent();
        Destroy(m_gameObject);
    }

    /// <summary>
    /// 主动隐藏
    /// </summary>
    protected virtual void HideSelf()
    {
        // Hides through UIManager, using the enum assigned when the panel was created.
        UIManager.GetInstance.HideUI(m_thisUINameEnum);
    }

    /// <summary>
    /// 播放打开动画
    /// </summary>
    public virtual void PlayShowAnimation()
    {

    }

    /// <summary>
    /// 播放关闭动画
    /// </summary>
    public virtual void PlayHideAnimation()
    {

    }

    public abstract void RegistEvent();
    public abstract void UnRegistEvent();
    public abstract void Initialize();
    public abstract void UnInitialize();

}
