/*
 * A panel that slides between two positions with a TweenPosition, on both show and hide, taking
 * its positions and duration from args. After a hide animation starts, Update counts time. Once
 * the duration has passed, it deactivates the panel and runs the caller's callback.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 整体的图片移动
/// </summary>
public class UITweenPosPanel : UIBase
{
    private TweenPosition m_tweenPosition;
    private float m_startTime;
    public override void Initialize()
    {
       m_tweenPosition = gameObject.AddComponent<TweenPosition>();
    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB,args);
        // args must hold a Vector3 from, a Vector3 to and a float duration, in that order, or the
        // casts fail.
        this.PlayAnimation((Vector3)args[0], (Vector3)args[1], (float) args[2],true);
    }
    

    private void PlayAnimation(Vector3 from,Vector3 to,float duration,bool isShow)
    {
        this.m_tweenPosition.from = from;
        this.m_tweenPosition.to = to;
        this.m_tweenPosition.duration = duration;
        this.m_delayTime = duration;
        this.m_startTime = 0;
        this.m_tweenPosition.enabled = true;
        this.m_tweenPosition.ResetToBeginning();
        if (!isShow)
        {
            // Hide() here resolves to the base Hide(HideCB, float) with its defaults, not to the
            // override below, so it deactivates the panel without restarting the animation.
            m_hideCB = () =>
            {
                this.Hide();
            };
        }
        else
        {
            m_hideCB = null;
        }
    }

    public override void Hide(HideCB hideCB, float delayTime, params object[] args)
    {
        this.PlayAnimation((Vector3) args[0], (Vector3) args[1], (float) args[2],false);
        // The caller's callback is appended after the deactivating one, so it runs once the panel
        // is hidden, after the full duration.
        m_hideCB += hideCB;
    }

    public virtual void Update()
    {
        if (m_hideCB != null)
        {
            m_startTime += Time.deltaTime;

            if (m_startTime >= m_delayTime)
            {
                m_hideCB();
                m_hideCB = null;
                m_startTime = 0;
            }
        }
    }

    public override void RegistEvent()
    {
        
    }

    public override void UnInitialize()
    {

    }

    public override void UnRegistEvent()
    {
        
    }
}
