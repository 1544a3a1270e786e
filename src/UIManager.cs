/*
 * Creates, caches and shows UI panels keyed by UINameEnum. Initialize runs from
 * MonoSingleton.GetInstance and builds the empty cache and the table of Resources paths. Init must
 * be called once after that to create the persistent uiroot that panels are parented to. ShowUI
 * loads a prefab on the first request and reuses the cached UIBase afterwards. HideUI, HideAll and
 * DestroyAll act only on cached panels.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器
/// </summary>
public class UIManager : MonoSingleton<UIManager>,IInitialize {

    public void Initialize()
    {
        m_destroyList = new List<UINameEnum>();
        m_uiBaseDic = new Dictionary<UINameEnum, UIBase>();
        // Every enum passed to ShowUI, other than None, needs an entry here, because GetUIBase
        // loads the prefab from this path.
        m_uiBasePath = new Dictionary<UINameEnum, string>()
        {
            {UINameEnum.CameraMask, "Prefabs/UIPerfabs/CameraMask" },
            {UINameEnum.GalveRaLogo, "Prefabs/UIPerfabs/GalveRaLogoPanel" },
            {UINameEnum.BackgroundPanel, "Prefabs/UIPerfabs/BackgroundPanel" },
            {UINameEnum.StartPanel, "Prefabs/UIPerfabs/StartPanel" },
            {UINameEnum.RollballStop, "Prefabs/UIPerfabs/RollballStop" },
            {UINameEnum.TipPanel, "Prefabs/UIPerfabs/TipPanel" },
            {UINameEnum.StopPanel, "Prefabs/UIPerfabs/StopPanel" },
            {UINameEnum.HelpPanel, "Prefabs/UIPerfabs/HelpPanel" },
            {UINameEnum.SettingPanel, "Prefabs/UIPerfabs/SettingPanel" },
            {UINameEnum.SignPanel, "Prefabs/UIPerfabs/SignPanel" },
            {UINameEnum.RankingsPanel, "Prefabs/UIPerfabs/RankingsPanel" },
            {UINameEnum.SkinPanel, "Prefabs/UIPerfabs/SkinPanel" },
            {UINameEnum.RollballScore, "Prefabs/UIPerfabs/RollballScore" },
            {UINameEnum.ClickToStartGamePanel,"Prefabs/UIPerfabs/ClickToStartGamePanel" },
            {UINameEnum.RushMainUI,"Prefabs/UIPerfabs/RushMainUI" },
            {UINameEnum.FuHuoPanel,"Prefabs/UIPerfabs/FuHuoPanel" },
            {UINameEnum.LoadingPanel,"Prefabs/UIPerfabs/LoadingPanel" },
            {UINameEnum.UnLockSkinPanel,"Prefabs/UIPerfabs/UnLockSkinPanel" },
            {UINameEnum.CommentsToUnlockPanel,"Prefabs/UIPerfabs/CommentsToUnlockPanel" },
            {UINameEnum.RushStopPanel,"Prefabs/UIPerfabs/RushStopPanel" }
        };
    }

    /// <summary>
    /// 存放所有已经加载过得UI
    /// </summary>
    private Dictionary<UINameEnum, UIBase> m_uiBaseDic;
    /// <summary>
    /// 存放unibase路径的字典
    /// </summary>
    private Dictionary<UINameEnum, string> m_uiBasePath;

    /// <summary>
    /// 存放需要销毁的uibase
    /// </summary>
    private List<UINameEnum> m_destroyList;


    /// <summary>
    /// ui根节点
    /// </summary>
    private Transform m_uiRoot;
    /// <summary>
    /// 是否已经初始化了
    /// </summary>
    private bool m_init = false;

    /// <summary>
    /// The m_init flag makes repeat calls do nothing, so only one uiroot is ever created.
    /// </summary>
    public void Init()
    {
        if (!m_init)
        {
            var uiroot = Object.Instantiate(Resources.Load("Prefabs/UIPerfabs/uiroot")) as GameObject;
            m_uiRoot = uiroot.transform;
            // DontDestroyOnLoad applies to root objects, so it is called on the instantiated root
            // before m_uiRoot is switched to the Camera child that panels go under.
            DontDestroyOnLoad(m_uiRoot);
            m_uiRoot.position = Vector3.zero;
            m_uiRoot = m_uiRoot.Find("Camera");
            m_init = true;
        }
    }


    /// <summary>
    /// 实例化UI对象
    /// </summary>
    private UIBase GetUIBase(UINameEnum uiNameEnum)
    {
        // Returns the cached panel. On the first request it instantiates the prefab, places it at
        // m_uiRoot's origin with unit scale and caches it. If Init has not run, m_uiRoot is null
        // and the panel stays at the scene root.
        UIBase uiBase = null;
        m_uiBaseDic.TryGetValue(uiNameEnum, out uiBase);
        if (uiBase == null)
        {
            string uiBasePath = null;
            m_uiBasePath.TryGetValue(uiNameEnum, out uiBasePath);
            var go = Object.Instantiate(Resources.Load(uiBasePath)) as GameObject;
            go.transform.SetParent(m_uiRoot);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.zero;
            go.transform.localScale = Vector3.one;
            uiBase = go.GetComponent<UIBase>();
            if (uiBase == null)
            {
                Debug.LogError(uiNameEnum.ToString() + "  未挂载继承UIBase的脚本，请挂载!!!");
            }
            uiBase.mGameObject = go;
            uiBase.ThisUINameEnum = uiNameEnum;
            m_uiBaseDic.Add(uiNameEnum,uiBase);
        }
        return uiBase;
    }

    /// <summary>
    /// Returns null for None. Otherwise it loads the panel if needed and shows it; Show ignores a
    /// panel that is already on screen.
    /// </summary>
    public UIBase ShowUI(UINameEnum uiNameEnum,bool isResident = false)
    {
        if(uiNameEnum == UINameEnum.None)
        {
            return null;
        }
        UIBase uiBase = GetUIBase(uiNameEnum);
        uiBase.Show(isResident);
        return uiBase;
    }

    public UIBase ShowUI(UINameEnum uiNameEnum, bool isResident, ShowCB showCB)
    {
        if (uiNameEnum == UINameEnum.None)
        {
            return null;
        }

        UIBase uiBase = GetUIBase(uiNameEnum);
        uiBase.Show(isResident, showCB);
        return uiBase;
    }

    /// <summary>
    /// Forwards args to the panel's Show; UITweenPosPanel reads from, to and duration from them.
    /// </summary>
    public UIBase ShowUI(UINameEnum uiNameEnum, bool isResident, ShowCB showCB, params object[] args)
    {
        if (uiNameEnum == UINameEnum.None)
        {
            return null;
        }

        UIBase uiBase = GetUIBase(uiNameEnum);
        uiBase.Show(isResident, showCB, args);
        return uiBase;
    }

    /// <summary>
    /// A panel never created through ShowUI is only logged. Because this overload passes no args, a
    /// UITweenPosPanel is deactivated at once instead of animating.
    /// </summary>
    public void HideUI(UINameEnum uiNameEnum, HideCB hideCB = null)
    {
        if (uiNameEnum == UINameEnum.None)
        {
            return;
        }

        UIBase uibase = null;
        m_uiBaseDic.TryGetValue(uiNameEnum, out uibase);
        if (uibase != null)
        {
            uibase.Hide(hideCB);
        }
        else 
        {
            Debug.Log(uiNameEnum + "  is not init path");
        }
    }

    /// <summary>
    /// Passes a zero delay along with the args; UITweenPosPanel ignores the delay and takes its
    /// timing from args[2].
    /// </summary>
    public void HideUI(UINameEnum uiNameEnum, HideCB hideCB, params object[] args)
    {
        if (uiNameEnum == UINameEnum.None)
        {
            return;
        }

        UIBase uibase = null;
        m_uiBaseDic.TryGetValue(uiNameEnum, out uibase);
        if (uibase != null)
        {
            uibase.Hide(hideCB, 0, args);
        }
        else
        {
            Debug.Log(uiNameEnum + "  is not init path");
        }
    }

    /// <summary>
    /// 关闭所有
    /// </summary>
    public void HideAll()
    {
        foreach (KeyValuePair<UINameEnum, UIBase> item in m_uiBaseDic)
        {
            item.Value.Hide();
        }
    }

    /// <summary>
    /// 销毁所有
    /// </summary>
    public void DestroyAll()
    {
        // Keys are collected first and removed after the loop, because removing from a Dictionary
        // while enumerating it throws.
        foreach (KeyValuePair<UINameEnum, UIBase> item in m_uiBaseDic)
        {
            if (!item.Value.IsResident)
            {
                item.Value.DestroySelf();
                m_destroyList.Add(item.Key);
            }
        }

        for (int i = 0; i < m_destroyList.Count; i++)
        {
            m_uiBaseDic.Remove(m_destroyList[i]);
        }
        m_destroyList.Clear();
    }

    /// <summary>
    /// 销毁当前管理所有UIBase对象
    /// </summary>
    public void UnInitialize()
    {
        // Clears the cache only; the panel GameObjects are not destroyed, and later ShowUI calls
        // instantiate new copies.
        m_uiBaseDic.Clear();
    }
}
