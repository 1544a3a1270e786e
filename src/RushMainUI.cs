/*
 * HUD for the rush game that shows the player's count of goods 1001 and the running score, and
 * pops word tips at score milestones. Start opens a banner ad and subscribes to UIMAIN_GETMONRY so
 * the count is re-read. RegistEvent subscribes ShowScore to RUSH_ADDSCORE and wires the stop
 * button to RushGameControl.Stop(true). OnDestroy closes banners and removes both listeners.
 */
using UnityEngine;
using welvabex;
using System;
using System.Collections.Generic;

public class RushMainUI : UIBase {
    public UILabel m_DiamondNum;
    public UILabel m_score;
    private UIButton m_stopBtn;
    private Callback m_moneyCallback;

    public List<string> m_TipString;

    public RushMainUI()
    {
        // ShowScore picks one entry with Random.Range(0, 3), so this list must keep at least three
        // entries.
        m_TipString = new List<string>() { "膜拜大神!", "厉害了！", "666！" };
    }
    public override void Initialize()
    {
        m_DiamondNum = transform.Find("Diamond/Label").GetComponent<UILabel>();
        m_score = transform.Find("Score").GetComponent<UILabel>();
        m_stopBtn = transform.Find("StopBtn").GetComponent<UIButton>();
    }

    public override void Show(bool isResident)
    {
        base.Show(isResident);
        m_DiamondNum.text = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0).ToString();
    }

    public override void Start()
    {
        base.Start();

        // Only a successful banner open is counted as the rush_banner analytics event.
        OpenAdResultCallback result = delegate(bool isSuccess)
        {
            if (isSuccess)
            {
                LyAnalytics.eventNum("rush_banner");
            }
        };
        LyAds.openAd("banner", result);

        // Kept in a field so OnDestroy can remove this exact delegate; a new lambda would not
        // match the one that was added.
        m_moneyCallback = () => {
            m_DiamondNum.text = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0).ToString();
               
        };
        EventCenter.AddListener(EGameEvent.UIMAIN_GETMONRY, m_moneyCallback);
    }

    void OnDestroy()
    {
        LyAds.closeAllBannerAd();
        EventCenter.RemoveListener(EGameEvent.UIMAIN_GETMONRY, m_moneyCallback);
        EventCenter.RemoveListener<int>(EGameEvent.RUSH_ADDSCORE, ShowScore);
    }

    public override void RegistEvent()
    {
        EventCenter.AddListener<int>(EGameEvent.RUSH_ADDSCORE, ShowScore);
        m_stopBtn.onClick.Add(new EventDelegate(() =>
        {
            RushGameControl.instance.Stop(true);
        }));
    }

    public enum RushScoreType
    {
        none,
        score_100,
        score_1000
    }
    /// <summary>
    /// Moves from none to score_100 to score_1000, each step at most once, so each of those two
    /// tips shows at most once per instance.
    /// </summary>
    private RushScoreType m_RushScoreType;

    /// <summary>
    /// Number of 3000-point tips already shown.
    /// </summary>
    private int m_curThousandNum;
    private void ShowScore(int score)
    {
        // Checked first and advances one step per call: a score of 6500 gives 6500 / 3000 = 2, so
        // with the counter at 0 a random tip shows and the counter becomes 1, and the next call
        // shows another. A call that takes this branch skips the checks below.
        if (score / 3000 > m_curThousandNum)
        {
            m_curThousandNum++;
            MonoSingleton<GameControl>.GetInstance.myTip.ShowWordTip(m_TipString[UnityEngine.Random.Range(0, 3)], new Color(248.0f/255, 112.0f / 255, 16.0f / 255));
        }
        else if (score >= 1000)
        {
            // This stage needs score_100 first: if the first score reported is already 1000 or
            // more, the state stays none and neither tip shows.
            if (m_RushScoreType == RushScoreType.score_100)
            {
                m_RushScoreType = RushScoreType.score_1000;
                MonoSingleton<GameControl>.GetInstance.myTip.ShowWordTip("不错嘛!", new Color(248.0f / 255, 112.0f / 255, 16.0f / 255));
            }
        }
        else if (score >= 100)
        {
            if (m_RushScoreType == RushScoreType.none)
            {
                m_RushScoreType = RushScoreType.score_100;
                MonoSingleton<GameControl>.GetInstance.myTip.ShowWordTip("Let's Go!", new Color(248.0f / 255, 112.0f / 255, 16.0f / 255));
            }
        }
        m_score.text = score.ToString();
    }

    public override void UnInitialize()
    {

    }

    void Update()
    {
        // m_score is only assigned in Initialize, hence the null check; the label is switched on
        // once RushGameControl reports that the game is running.
        if (m_score != null && !m_score.gameObject.activeSelf && RushGameControl.instance.IsRun)
        {
            m_score.gameObject.SetActive(true);
        }
    }

    public override void UnRegistEvent()
    {

    }
}
