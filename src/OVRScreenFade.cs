/*
 * A full-screen fade mask used between screens. The version of Show that takes a callback fades
 * the mask from faint to opaque over 0.8 seconds, blocks input with its collider, runs the
 * callback while the screen is covered, and then fades out over 1 second after 0.2 seconds. The
 * version without a callback starts opaque and fades out after 1 second. Update turns the collider
 * off once the alpha drops below 0.4, so input comes back partway through the fade-out. Initialize
 * must run before Show so the collider is found.
 */
using UnityEngine;
using DG.Tweening;

public class OVRScreenFade : UIBase
{
    public UISprite m_camerMask;
    private bool show;
    private Collider myCollider;

    public override void RegistEvent()
    {
    }

    public override void UnRegistEvent()
    {
    }

    public override void Initialize()
    {
        myCollider = transform.Find("CameraMask").GetComponent<Collider>();
    }

    void Update()
    {
        if (show)
        {
            if (m_camerMask.color.a < 0.4f)
            {
                myCollider.enabled = false;
                show = false;
            }
        }
    }

    public override void Show(bool isResident, ShowCB showCB)
    {
        base.Show(isResident, showCB);
        m_camerMask = transform.Find("CameraMask").GetComponent<UISprite>();
        m_camerMask.color = new Color(1, 1, 1, 0.1f);
        DOTween.To(() => {
            return m_camerMask.color;
        }, value => {
            m_camerMask.color = value;
        }, new Color(1, 1, 1, 1), 0.8f).onComplete += () => {
            show = true;
            m_camerMask.color = new Color(1, 1, 1, 1);
            // The collider blocks UI input, and the show flag lets Update turn it off again during
            // the fade-out.
            myCollider.enabled = true;
            showCB.Invoke();
            DOTween.To(() => {
                return m_camerMask.color;
            }, value => {
                m_camerMask.color = value;
            }, new Color(1, 1, 1, 0), 1f).SetDelay(0.2f);
        };
    }

    public override void Show(bool isResident)
    {
        base.Show(isResident);
        m_camerMask = transform.Find("CameraMask").GetComponent<UISprite>();
        m_camerMask.color = new Color(1, 1, 1, 1);
        myCollider.enabled = true;
        show = true;
        DOTween.To(() => {
            return m_camerMask.color;
        }, value => {
            m_camerMask.color = value;
        }, new Color(1, 1, 1, 0), 1f).SetDelay(1f);
    }

    public override void UnInitialize()
    {
    }
}
