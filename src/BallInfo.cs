/*
 * Shows one ball skin entry in the skin list and handles taps on it. BallObj holds the entry's
 * data. CreateSkinList builds each BallInfo and calls SetInfo, which shows the sprite and lock
 * overlay and adds the click handler. Selection goes through the parent's SetCurSelect, which
 * calls SetNotSelect on the old entry and SetSelect on the new one, so only one entry shows its
 * highlight at a time.
 */
using UnityEngine;
using DG.Tweening;

public class BallObj
{
    public string m_sprite;
    public string m_name = "null";
    public bool m_isSelect;
    public bool m_isLock;
    public string m_unlockCondition;
}

public class BallInfo : MonoBehaviour
{
    public GameObject unlock;
    public GameObject lockball;
    public GameObject notlock;
    public GameObject select;

    private CreateSkinList m_ParentCreateSkinList;
    private UIButton m_button;
    public BallObj m_BallObj;
    private bool m_curSelectState;

    void Awake()
    {
        // The child paths must exist under this object, or Find returns null and gameObject
        // throws. The select highlight sits under the unlock child, so it only shows while unlock
        // is active.
        unlock = transform.Find("unlock").gameObject;
        lockball = transform.Find("lock").gameObject;
        notlock = transform.Find("notlock").gameObject;
        select = transform.Find("unlock/Sprite").gameObject;
        m_button = transform.GetComponent<UIButton>();
        m_BallObj = new BallObj();
        // Every visual starts hidden, so an entry shows nothing until SetInfo runs.
        unlock.SetActive(false);
        lockball.SetActive(false);
        notlock.SetActive(false);
        select.SetActive(false);
    }

    public void SetInfo(BallObj ball,CreateSkinList parentCreateSkinList)
    {
        this.m_BallObj = ball;
        this.unlock.GetComponent<UISprite>().spriteName = ball.m_sprite;
        this.unlock.GetComponent<UISprite>().MakePixelPerfect();
        // The parent calls SetCurSelect again, which calls SetSelect, and that already sets
        // m_curSelectState to true.
        if (ball.m_isSelect)
        {
            parentCreateSkinList.SetCurSelect(this);
            m_curSelectState = true;
        }
        this.unlock.SetActive(true);
        if (ball.m_isLock)
        {
            this.lockball.SetActive(true);
        }
        else
        {
            this.lockball.SetActive(false);
        }
        m_ParentCreateSkinList = parentCreateSkinList;
        // The lambda captures the ball passed in here, so the lock check reads that object's
        // m_isLock when the tap happens. Locked entries and a tap on the already selected entry
        // both open SkinLockPanel. A tap on any other unlocked entry only moves the selection.
        m_button.onClick.Add(new EventDelegate(() => {
            if (ball.m_isLock)
            {
                SkinLockPanel.m_instance.SetInfo(m_BallObj);
            }
            else
            {
                if (m_ParentCreateSkinList.m_curSelectBallSkin == this)
                {
                    SkinLockPanel.m_instance.SetInfo(m_BallObj);
                }
                else
                {
                    m_ParentCreateSkinList.SetCurSelect(this);
                }
            }
        }));
    }

    public void SetSelect()
    {
        // The flag keeps repeated calls from touching the highlight again, and SetNotSelect does
        // the same the other way.
        if (!m_curSelectState)
        {
            this.select.SetActive(true);
            this.m_curSelectState = true;
        }
    }

    public void SetNotSelect()
    {
        if (m_curSelectState)
        {
            this.select.SetActive(false);
            this.m_curSelectState = false;
        }
    }
}
