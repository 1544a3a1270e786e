/*
 * Seven-day sign-in panel. Initialize orders the SignLine children by m_SignDate 1 to 7. Show asks
 * GameSign whether a sign is due, and resets the count when it has reached 7 or
 * getLastAndCurrentIntervalSignDay exceeds 1. SetSign then marks earlier days as collected and
 * signs the next one, granting goods 1001 by day. When no sign is due, the days already signed are
 * only marked. Closing hides the panel, broadcasts UIMAIN_TAB_NOSELECT and clears each line's
 * effect.
 */
using UnityEngine;
using welvabex;
using System.Collections.Generic;

public class SignPanel : UITweenPosPanel {
    private UIButton m_CloseBtn;
    public List<SignLine> m_signeLines = new List<SignLine>();

    public override void Initialize()
    {
        base.Initialize();
        m_CloseBtn = transform.Find("closeBtn").GetComponent<UIButton>();
        SignLine []lines = transform.GetComponentsInChildren<SignLine>();
        // Index j gets the line whose m_SignDate is j + 1. A date with no line is skipped, so the
        // list can hold fewer than 7 and later indices shift down; when two lines share a date,
        // only the first one found is kept.
        for(int j = 0; j < 7; j++)
        {
            for(int i = 0; i < lines.Length; i++)
            {
                if((int)lines[i].m_SignDate == j + 1)
                {
                    m_signeLines.Add(lines[i]); 
                    break;
                }
            }
        }
    }

	// Use this for initialization
    public override void Start()
    {
        base.Start();
    }
    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB, args);
        if (GameSign.isNeedSign(AppStart.tdqq))
        {
            // For example, a count of 7 or an interval of 2 resets the count, and the next day is
            // then computed from the count read after the reset.
            if (GameSign.getSignNum(AppStart.tdqq) >= 7 || GameSign.getLastAndCurrentIntervalSignDay(AppStart.tdqq) > 1)
            {
                GameSign.resetSignNum(AppStart.tdqq);
            }
            // Signs the day after the current count; for example, a count of 3 signs day 4.
            SetSign(GameSign.getSignNum(AppStart.tdqq) + 1, true);
        }
        else
        {
            SetSign(GameSign.getSignNum(AppStart.tdqq), false);
        }
    }

    private void SetSign(int day, bool sign)
    {
        if(sign)
        {
            for (int i = 0; i < m_signeLines.Count; i++)
            {
                if (i + 1 < day)
                {
                    m_signeLines[i].SetGet();
                }
                else
                {
                    // The reward is granted only in the callback and only when retcode is 0. Days
                    // 1 to 7 give 30, 50, 80, 100, 120, 150 and 180 of goods 1001, and any other
                    // day gives nothing.
                    GameSign.sign(AppStart.tdqq, (retcode) => {
                        if (retcode != 0)
                        {
                            return;
                        }
                        switch(day)
                        {
                            case 1: 
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 30, 0);
                                break;
                            case 2:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 50, 0);
                                break;
                            case 3:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 80, 0);
                                break;
                            case 4:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 100, 0);
                                break;
                            case 5:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 120, 0);
                                break;
                            case 6:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 150, 0);
                                break;
                            case 7:
                                WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, 180, 0);
                                break;
                           default:
                                break;
                        }
                        // Read inside the callback, so from a count of 2 onward every successful
                        // sign opens UnLockSkinPanel with "rush" and GameControl.Rush_sphere05.
                        if (GameSign.getSignNum(AppStart.tdqq) >= 2)
                            UIManager.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "rush", GameControl.Rush_sphere05);
                    });
                    // Broadcast as soon as the sign request is made, whatever retcode the callback
                    // later receives.
                    EventCenter.Broadcast(EGameEvent.UIMAIN_GETMONRY);
                    m_signeLines[i].SetEffectGet();
                    // Stops at the first line not yet signed, so each Show signs at most one day.
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_signeLines.Count; i++)
            {
                if (i + 1 <= day)
                {
                    m_signeLines[i].SetGet();
                }
                else
                {
                    // Lines are in day order, so the first line past day ends the marking.
                    break;
                }
            }
        }
    }

    public override void RegistEvent()
    {
        base.RegistEvent();
        m_CloseBtn.onClick.Add(new EventDelegate(() =>
        {
            HideSelf();
            EventCenter.Broadcast(EGameEvent.UIMAIN_TAB_NOSELECT);
            for (int i = 0; i < m_signeLines.Count; i++)
            {
                // Clears the effect on every line each time the panel closes.
                m_signeLines[i].SetEffectNotActivity();
            }
        }));
    }
    
}
