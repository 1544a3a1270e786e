/*
 * Runs a 3-2-1 countdown with sound before the rush game starts or resumes. Show(bool) waits for a
 * tap on the background before counting, while the callback overload counts at once. Both paths
 * end in CountDown, which holds while RushGameControl.instance.m_stop is set. With no callback
 * held, it starts the game and shows a five-second hint the first time, tracked by the RushXSYD
 * goods value; otherwise it marks the game ready and runs the callback once.
 */
using System.Collections;
using UnityEngine;

public class ClickToStartGamePanel : UIBase
{
    private UIButton m_bgBtn;
    private GameObject m_lab;
    private UILabel m_countdown;
    private GameObject m_countdownAudio;

    public override void Start()
    {
        base.Start();
        // CountDown instantiates this prefab, so Start must run before the first countdown.
        m_countdownAudio = Resources.Load("Prefabs/Road/countdownAudio") as GameObject;
    }

    public override void Show(bool isResident)
    {
        base.Show(isResident);
        // Clearing first keeps repeated shows from stacking handlers. The handler also clears
        // itself, so a second tap cannot start a second countdown.
        this.m_bgBtn.onClick.Clear();
        m_bgBtn.onClick.Add(new EventDelegate(delegate
        {
            m_bgBtn.onClick.Clear();
            m_lab.SetActive(false);
            StartCoroutine(CountDown());
        }));
    }

    public override void Show(bool isResident, ShowCB showCB)
    {
        // If the panel is already visible, no new countdown starts. The callback runs only while
        // the first-time hint is up (m_clickState); otherwise it is dropped.
        if (this.gameObject.activeSelf)
        {
            if (RushGameControl.instance.m_clickState)
            {
                showCB();
            }
            return;
        }
        base.Show(isResident, showCB);
        m_lab.SetActive(false);
        m_bgBtn.onClick.Clear();
        StartCoroutine(CountDown());
    }

    public override void Initialize()
    {
        m_bgBtn = this.transform.Find("bg").GetComponent<UIButton>();
        m_lab = this.transform.Find("Label").gameObject;
        m_countdown = this.transform.Find("CountDown").GetComponent<UILabel>();
        
    }

    /// <summary>
    /// The label starts at 3. Each of three passes waits out any pause, waits one second and then
    /// shows 2, 1 and 0. After one more second the audio object is destroyed. The audio is paused
    /// while m_stop holds and unpaused after each second.
    /// </summary>
    private IEnumerator CountDown()
    {
        int num = 3;
        m_countdown.text = num.ToString();
        m_countdown.gameObject.SetActive(true);
        GameObject temp = Instantiate(m_countdownAudio);
        m_countdown.fontSize = 250;
        for (int i = 0; i < num; i++)
        {
            while (RushGameControl.instance.m_stop)
            {
                temp.GetComponent<AudioSource>().Pause();
                yield return new WaitForEndOfFrame();
            }
            if (!RushGameControl.instance.m_stop)
            {
                yield return new WaitForSeconds(1f);
                temp.GetComponent<AudioSource>().UnPause();
                m_countdown.text = (--num).ToString();
            }

        }
        while (RushGameControl.instance.m_stop)
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        Destroy(temp);
        if (null == m_showCB)
        {
            RushGameControl.instance.StartGame();
            RushGameControl.instance.m_ready = true;
            // A stored value of 1 means the hint was already seen, so the panel just hides.
            if (welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.RushXSYD, 0) == 1)
            {
                m_countdown.gameObject.SetActive(false);
                MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.ClickToStartGamePanel, null);
            }
            else
            {
                RushGameControl.instance.m_clickState = true;
                m_countdown.text = string.Empty;
                yield return new WaitForSeconds(1);
                // The flag is written before the hint appears, so the hint is not shown again once
                // this value is stored.
                welvabex.WelvaBexRank.setSelfGoods(AppStart.tdqq, GameControl.RushXSYD, 1);
                m_countdown.text = "点击屏幕左右移动来躲避障碍物";
                m_countdown.fontSize = 50;
                TweenScale scale = m_countdown.gameObject.AddComponent<TweenScale>();
                scale.from = new Vector3(1, 1, 1);
                scale.to = new Vector3(1.2f, 1.2f, 1.2f);
                scale.style = UITweener.Style.PingPong;
                TweenAlpha alpha = m_countdown.gameObject.AddComponent<TweenAlpha>();
                alpha.from = 1;
                alpha.to = 0.2f;
                alpha.style = UITweener.Style.PingPong;
                yield return new WaitForSeconds(5);
                // Stops the looping tweens and restores full colour and unit scale, so the label
                // starts clean next time.
                scale.enabled = false;
                alpha.enabled = false;
                m_countdown.color = new Color(1, 1,1,1);
                m_countdown.transform.localScale = new Vector3(1,1,1);
                m_countdown.gameObject.SetActive(false);
                RushGameControl.instance.m_clickState = false;
                MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.ClickToStartGamePanel, null);
            }

        }
        else
        {
            m_countdown.gameObject.SetActive(false);
            MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.ClickToStartGamePanel);
            RushGameControl.instance.m_ready = true;
            m_showCB();
            m_showCB = null;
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
