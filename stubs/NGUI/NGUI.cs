// Stand-in for NGUI (Tasharen's UI kit): the asset-store package can't be had here and nothing is
// drawn, so widgets only keep their values (text, sprite name, colour, toggle/input/slider values)
// for the scripts and the player to read. Clicks come from the player: it calls OnClick(), the name
// of the message NGUI's UICamera sends on a tap. Only the members the scripts and the player use.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One listener in an NGUI event list (UIButton.onClick, UIToggle.onChange, ...).</summary>
public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }

    /// <summary>Runs every listener; a listener may change the list while it runs (as in NGUI).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
            }
        }
    }
}

/// <summary>A batched draw call of a panel; nothing is batched here, so widgets never have one.</summary>
public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
}

public class UIWidget : MonoBehaviour
{
    [SerializeField] protected Color mColor = new Color(1f, 1f, 1f, 1f);
    [SerializeField] protected int mWidth = 100;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    /// <summary>Always null: no panel batches widgets into draw calls here.</summary>
    public UIDrawCall drawCall
    {
        get { return null; }
    }

    /// <summary>No atlas or font sizes are known here, so the size stays as it is.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    [SerializeField] private string mText = "";
    [SerializeField] private int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }
}

public class UISprite : UIWidget
{
    [SerializeField] private string mSpriteName = "";

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

public class UITexture : UIWidget
{
    [SerializeField] private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>A tap on the button: runs onClick if the button is enabled and its object active.</summary>
    public void OnClick()
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIToggle : MonoBehaviour
{
    /// <summary>Toggles sharing a non-zero group are exclusive: turning one on turns the others off.</summary>
    public int group = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] private bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value)
            {
                return;
            }
            mIsActive = value;
            // Only a live toggle (enabled, in the scene) switches its group: not a prefab being loaded.
            if (value && group != 0 && isActiveAndEnabled)
            {
                foreach (UIToggle other in FindObjectsOfType<UIToggle>())
                {
                    if (other != this && other.group == group && other.enabled)
                    {
                        other.value = false;
                    }
                }
            }
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>A tap on the toggle: one in a group turns on, one without a group flips.</summary>
    public void OnClick()
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            value = group != 0 ? true : !value;
        }
    }
}

public class UIInput : MonoBehaviour
{
    [SerializeField] private string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }
}

public class UISlider : MonoBehaviour
{
    [SerializeField] private float mValue = 1f;

    /// <summary>Kept within 0..1, as NGUI's.</summary>
    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}

/// <summary>Lays out its children in NGUI; here it only marks the parent of list items.</summary>
public class UIGrid : MonoBehaviour
{
}

/// <summary>
/// A recycled scroll list. When enabled it asks for each child's content: child i stands at row -i
/// (rows go down). Like NGUI's first fill of the items in view, this fill ignores [minIndex, maxIndex]:
/// NGUI's bounds limit only items that wrap later, and nothing wraps here.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int minIndex = 0;
    public int maxIndex = 0;
    [NonSerialized] public OnInitializeItem onInitializeItem;

    private void OnEnable()
    {
        WrapContent();
    }

    private void WrapContent()
    {
        if (onInitializeItem == null)
        {
            return;
        }
        for (int i = 0; i < transform.childCount; ++i)
        {
            onInitializeItem(transform.GetChild(i).gameObject, i, -i);
        }
    }
}

/// <summary>Sends touches to the UI. The player sets hoveredObject to the UI object under its press.</summary>
public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;

    /// <summary>True while a press is on a UI object.</summary>
    public static bool Raycast(Vector3 inPos)
    {
        return hoveredObject != null;
    }
}
