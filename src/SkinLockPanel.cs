/*
 * Popup showing a ball's sprite, unlock condition and an obtained marker; clicking the mask closes
 * it.
 */
using UnityEngine;

public class SkinLockPanel : MonoBehaviour
{
    public static SkinLockPanel m_instance = null;
    BallObj m_ballObj;

    UIButton m_btn;

    UISprite m_headSprite;

    UILabel m_condition;

    UISprite m_getSprite;

    void Awake()
    {
        // Set in Awake, and the panel hides itself right after, so Awake must run once before
        // SetInfo is called.
        m_instance = this;
        m_headSprite = transform.Find("bg/BallClone/unlock").GetComponent<UISprite>();
        m_condition = transform.Find("bg/GetLabel/Describe").GetComponent<UILabel>();
        m_getSprite = transform.Find("bg/GetLabel/GetSprite").GetComponent<UISprite>();
        
        m_btn = transform.Find("mask").GetComponent<UIButton>();
        m_btn.onClick.Add(new EventDelegate(() => {
            gameObject.SetActive(false);
        }));
        gameObject.SetActive(false);
    }

    public void SetInfo(BallObj ballObj)
    {
        gameObject.SetActive(true);
        m_ballObj = ballObj;
        m_headSprite.spriteName = ballObj.m_sprite;
        // The obtained marker shows only for balls that are not locked.
        m_getSprite.gameObject.SetActive(!ballObj.m_isLock);
        m_condition.text = ballObj.m_unlockCondition;
    }
}
