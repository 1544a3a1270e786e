/*
 * Settings panel for the player's name, sex and the two sliders under MusicSlider and SoundSlider.
 * Initialize finds the controls, loads the slider values from PlayerPrefs, and wires the submit
 * button and the sex toggles. Start then fills in the name and sex from WelvaBexRank.getSelfInfo,
 * or a prefixed random name when it returns null. Submit checks the name, sends a GameUserInfo
 * through WelvaBexRank.submitUserInfo and saves both slider values.
 */
using UnityEngine;
using welvabex;

public class SettingPanel : UITweenPosPanel {
    private UIButton m_CloseBtn;
    private UIButton m_SubmitBtn;
    private UIInput m_Input;
    private UIToggle m_man;
    private GameObject m_manSprite;
    private UIToggle m_woman;
    private GameObject m_womanSprite;
    private UISlider m_yy;
    private UISlider m_yx;
    private GameUserInfo m_GameUserInfo;

    public override void Start()
    {
        base.Start();
        m_GameUserInfo = WelvaBexRank.getSelfInfo(AppStart.tdqq);
        if (m_GameUserInfo != null)
        {
            // Relies on Initialize having already set m_Input and the toggles.
            m_Input.value = m_GameUserInfo.user_name;
            // sex 0 selects the man toggle and any other value selects the woman toggle, which
            // matches how submit encodes the choice.
            if (m_GameUserInfo.sex == 0)
            {
                m_man.value = true;
                m_woman.value = false;
            }
            else
            {
                m_man.value = false;
                m_woman.value = true;
            }
        }
        else
        {
            // Random.Range(int, int) excludes its upper bound, so the suffix is a four-digit
            // number from 1000 to 9999.
            m_Input.value ="游客" + UnityEngine.Random.Range(1000, 10000).ToString();
        }
    }

    public override void Initialize()
    {
        base.Initialize();
        m_CloseBtn = transform.Find("closeBtn").GetComponent<UIButton>();
        m_SubmitBtn = transform.Find("SureBtn").GetComponent<UIButton>();
        m_Input = transform.Find("nameInput").GetComponent<UIInput>();
        m_man = transform.Find("SexSelect/man").GetComponent<UIToggle>();
        m_woman = transform.Find("SexSelect/woman").GetComponent<UIToggle>();
        m_yy = transform.Find("MusicSlider/bg").GetComponent<UISlider>();
        m_yx = transform.Find("SoundSlider/bg").GetComponent<UISlider>();
        m_manSprite = transform.Find("photo/man").gameObject;
        m_womanSprite = transform.Find("photo/woman").gameObject;

        // GetFloat returns 0 for a key that was never saved, so both sliders start at 0 on a first
        // run.
        m_yy.value = PlayerPrefs.GetFloat(AppStart.YY);
        m_yx.value = PlayerPrefs.GetFloat(AppStart.YX);

        m_SubmitBtn.onClick.Add(new EventDelegate(() => {
            // Trim is used only for the empty check; the untrimmed value is what gets checked for
            // bad words and submitted.
            if (m_Input.value.Trim() != string.Empty)
            {
                if (LyGames.isBadWord(m_Input.value))
                {
                    LyGames.showToast("名字中含有敏感字，请重新输入");
                    // Clears the input and returns before anything is submitted or saved.
                    m_Input.value = null;
                    return;
                }
                GameUserInfo info = new GameUserInfo();
                info.user_name = m_Input.value;
                // If man is selected this gives sex 0 and head_id "0"; otherwise it gives 1 and
                // "1".
                info.sex = m_man.value ? 0 : 1;
                info.head_id = m_man.value ? "0" : "1";
                // The result arrives in the callback: only RET_SUCCESS shows a toast, while
                // RET_FAIL and every other code only log.
                WelvaBexRank.submitUserInfo(AppStart.tdqq, info, (retcode) => {
                    if (retcode == WelvaBexRank.SubmitUserInfoCallback_retcode.RET_SUCCESS)
                    {
                        Debug.Log("提交成功");
                        LyGames.showToast("提交成功");
                    }
                    else if (retcode == WelvaBexRank.SubmitUserInfoCallback_retcode.RET_FAIL)
                    {
                        Debug.Log("提交失败");
                    }
                    else
                    {
                        Debug.Log("网络错误");
                    }
                });
                // Saved as soon as the request starts, without waiting for its result, and only on
                // the accepted-name path; closing the panel saves nothing.
                PlayerPrefs.SetFloat(AppStart.YY, m_yy.value);
                PlayerPrefs.SetFloat(AppStart.YX, m_yx.value);
            }
            else
            {
                LyGames.showToast("输入名字为空，请重新输入");
            }
        }));

        // Each handler acts only when its own toggle turns on, so the photo swaps once per
        // selection even though both toggles raise change events.
        m_man.onChange.Add(new EventDelegate(OnManToggle));
        m_woman.onChange.Add(new EventDelegate(OnWomanToggle));
    }

    void OnManToggle()
    {
        if (m_man.value)
        {
            m_womanSprite.SetActive(false);
            m_manSprite.SetActive(true);
        }
    }

    void OnWomanToggle()
    {
        if (m_woman.value)
        {
            m_womanSprite.SetActive(true);
            m_manSprite.SetActive(false);
        }
    }

    public override void RegistEvent()
    {
        base.RegistEvent();
        m_CloseBtn.onClick.Add(new EventDelegate(() =>
        {
            HideSelf();
            EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
        }));
    }
}
