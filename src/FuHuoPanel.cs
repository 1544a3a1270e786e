/// <summary>
/// Yes/no dialog whose button actions come from the caller. Show looks up both buttons and adds
/// args[0] to yes and args[1] to no, so args must hold two EventDelegate.Callback values. OnDisable
/// clears both click lists so the next Show does not stack old handlers.
/// </summary>
public class FuHuoPanel : UIBase
{
    public UIButton m_yesBtn;
    public UIButton m_noBtn;

    public override void Initialize()
    {
    }


    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB,args);
        this.m_yesBtn = base.transform.Find("Rankback/YesButton").GetComponent<UIButton>();
        this.m_noBtn = base.transform.Find("Rankback/NoButton").GetComponent<UIButton>();
        this.m_yesBtn.onClick.Add(new EventDelegate((EventDelegate.Callback)args[0]));
        this.m_noBtn.onClick.Add(new EventDelegate((EventDelegate.Callback)args[1]));
    }

    private void OnDisable()
    {
        this.m_yesBtn.onClick.Clear();
        this.m_noBtn.onClick.Clear();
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
