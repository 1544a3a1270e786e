/*
 * Drives the main menu: a start panel with two game-mode buttons and two icon buttons fed by
 * LyGames paths, plus a five-tab bar whose divider lines, icons, scroll bar and dimming mask are
 * animated with NGUI tweens. Awake lays out the tab geometry, Initialize finds the child widgets
 * and attaches tweens, and RegistEvent wires the buttons. Each tab handler switches the page
 * through MainTabPageSwitch, then recomputes line positions into m_lineVecPos. Icon and scroll bar
 * targets are derived from those positions, so the lines must move first. ResetPosition, also
 * fired by the UIMAIN_TAB_NOSELECT event, returns everything to the even, unselected layout.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using welvabex;
using System.Collections;
using System.IO;

public class BackgroundPanel : UIBase
{
    /// <summary>
    /// Runs the base show, then invokes any held m_showCB once and clears it, so the same callback
    /// cannot fire again on a later Show.
    /// </summary>
    public override void Show(bool isResident, ShowCB showCB)
    {
        base.Show(isResident, showCB);
        if (this.m_showCB != null)
        {
            this.m_showCB();
            this.m_showCB = null;
        }
    }

    /// <summary>
    /// Each icon button becomes visible only after its icon has downloaded, and an empty path hides
    /// it at once. Every promo click runs this again, so both icons are fetched anew each time.
    /// </summary>
    private void CheckSDKButtonStatus()
    {
        string promoAppIconPath = LyGames.getPromotAppIconPath();
        string whShareIconPath = LyGames.getWhShareIconPath();
        Debug.Log("PromoIcon Path: " + promoAppIconPath);

        if (!string.IsNullOrEmpty(whShareIconPath))
        {
            this.StartCoroutine(CheckSDKButtonCoroutine(videoShareBtn, whShareIconPath));
        } else {
            Debug.Log("Can't get WhShareIconPath. Won't enable corresponding button.");
            videoShareBtn.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(promoAppIconPath))
        {
            this.StartCoroutine(CheckSDKButtonCoroutine(promoButton, promoAppIconPath));
        }
        else
        {
            Debug.Log("Can't get PromoIconPath. Won't enable corresponding button.");
            promoButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Polls the WWW request each frame until it is done. On an error the request is disposed and
    /// the button keeps whatever state it already had. On success the texture is read before
    /// Dispose, set on the button's UITexture, and the button is activated if it was hidden.
    /// </summary>
    private IEnumerator CheckSDKButtonCoroutine(UIButton button, string url)
    {
        WWW targetFile = new WWW(url);
        yield return new WaitUntil(() => targetFile.isDone);
        if (!string.IsNullOrEmpty(targetFile.error))
        {
            targetFile.Dispose();
            yield break;
        }
        Texture2D iconTexture = targetFile.texture;
        targetFile.Dispose();
        UITexture iconImage = button.GetComponent<UITexture>();
        iconImage.mainTexture = iconTexture;
        if (!button.gameObject.activeInHierarchy)
        {
            button.gameObject.SetActive(true);
            Debug.Log(button.name + " enabled.");
        }
    }

    public override void Initialize()
    {
        this.promoButton = base.transform.Find("StartPanel/promoButton").GetComponent<UIButton>();
        this.videoShareBtn = base.transform.Find("StartPanel/videoShareBtn").GetComponent<UIButton>();
        // Logs the promo launch result under count_cpht as success 1 or 0, then refreshes both
        // icon buttons.
        this.promoButton.onClick.Add(new EventDelegate(delegate ()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (LyGames.openPromotApp())
            {
                dictionary.Add("success", "1");
            }
            else
            {
                dictionary.Add("success", "0");
            }
            LyAnalytics.eventNum("count_cpht", dictionary);

            this.CheckSDKButtonStatus();
        }));


        // Logs the share result under count_whfx; only the failure path shows a toast to the
        // player.
        this.videoShareBtn.onClick.Add(new EventDelegate(delegate ()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (LyGames.openWhShare())
            {
                dictionary.Add("success", "1");
            }
            else
            {
                dictionary.Add("success", "0");
                LyGames.showToast("此功能暂不支持");
            }
            LyAnalytics.eventNum("count_whfx", dictionary);
        }));

        // The animator on the scene object named cover is paused by MaskShow and resumed by
        // MaskHide.
        this.m_mainAnim = GameObject.Find("cover").GetComponent<Animator>();
        this.m_startrollButton = base.transform.Find("StartPanel/startrollButton").GetComponent<UIButton>();
        this.m_startjumpButton = base.transform.Find("StartPanel/startjumpButton").GetComponent<UIButton>();
        this.m_startPanel = base.transform.Find("StartPanel").gameObject;
        this.m_tabSelectMask = base.transform.Find("mask");
        // Tweens are added at runtime and each uses m_durationTime (0.1 s), so every part of the
        // tab bar animates in step.
        this.m_tabSelectMaskAnima = this.m_tabSelectMask.gameObject.AddComponent<TweenAlpha>();
        this.m_tabSelectMaskAnima.duration = this.m_durationTime;
        this.m_uiScrollBarTr = base.transform.Find("TabList/tabbgline/fore");
        this.m_uiScrollBar = this.m_uiScrollBarTr.gameObject.AddComponent<TweenPosition>();
        this.m_signButton = base.transform.Find("TabList/tabButtonList/signButton/icon").GetComponent<UIButton>();
        this.m_rankingButton = base.transform.Find("TabList/tabButtonList/rankingButton/icon").GetComponent<UIButton>();
        this.m_skinButton = base.transform.Find("TabList/tabButtonList/skinButton/icon").GetComponent<UIButton>();
        this.m_helpButton = base.transform.Find("TabList/tabButtonList/helpButton/icon").GetComponent<UIButton>();
        this.m_setButton = base.transform.Find("TabList/tabButtonList/setButton/icon").GetComponent<UIButton>();
        // Both lists use indices 0 to 4 in the order sign, ranking, skin, help, set, which matches
        // tab numbers 1 to 5. The tweens sit on each icon's parent, not on the button.
        this.m_iconPosList = new List<TweenPosition>
        {
            this.m_signButton.transform.parent.gameObject.AddComponent<TweenPosition>(),
            this.m_rankingButton.transform.parent.gameObject.AddComponent<TweenPosition>(),
            this.m_skinButton.transform.parent.gameObject.AddComponent<TweenPosition>(),
            this.m_helpButton.transform.parent.gameObject.AddComponent<TweenPosition>(),
            this.m_setButton.transform.parent.gameObject.AddComponent<TweenPosition>(),
        };
        this.m_iconScaleList = new List<TweenScale>
        {
            this.m_signButton.transform.parent.gameObject.AddComponent<TweenScale>(),
            this.m_rankingButton.transform.parent.gameObject.AddComponent<TweenScale>(),
            this.m_skinButton.transform.parent.gameObject.AddComponent<TweenScale>(),
            this.m_helpButton.transform.parent.gameObject.AddComponent<TweenScale>(),
            this.m_setButton.transform.parent.gameObject.AddComponent<TweenScale>(),
        };
        this.m_uiScrollBar.duration = this.m_durationTime;
        for (int i = 0; i < this.m_iconPosList.Count; i++)
        {
            this.m_iconPosList[i].duration = this.m_durationTime;
            this.m_iconScaleList[i].duration = this.m_durationTime;
        }
        this.m_lineList = new List<Transform>();
        // Finds TabList/lineList/1line through 5line; m_lineList[i] is the right-hand divider of
        // tab i+1.
        for (int i = 1; i <= 5; i++)
        {
            this.m_lineList.Add(base.transform.Find(string.Format("{0}{1}{2}", "TabList/lineList/", i, "line")));
        }
        // Left empty here. InitTabPos fills it with six x-positions: the left edge, then the right
        // end of each of the five lines.
        this.m_lineVecPos = new List<Vector3>(6);
        this.m_money = base.transform.Find("StartPanel/Masonry/Num").GetComponent<UILabel>();
    }

    public override void Awake()
    {
        base.Awake();
        // For a bar 1080 wide the normal spacing is 216 and the left edge is -540. The selected
        // tab is 270 wide, and each of the other four is (1080 - 270) / 4 = 202.5, so one wide tab
        // plus four narrow ones again add up to 1080.
        this.m_width = 1080.0;
        this.m_normalLineSpace = this.m_width / 5.0;
        this.m_leftPosX = -(this.m_width / 2.0);
        this.m_shouldMaxLineSpace = this.m_width * 0.25;
        this.m_shouldMinLineSpace = (this.m_width - this.m_shouldMaxLineSpace) / 4.0;
        this.m_MainTabPageSwitch = new MainTabPageSwitch(new Vector3(-(float)this.m_width, 0f, 0f), new Vector3((float)this.m_width, 0f, 0f));
        // Needs m_lineList and m_uiScrollBarTr from Initialize to exist already, since it reads
        // m_lineList[0] and sizes the scroll bar sprite.
        this.InitTabPos(1);
        // Matched by RemoveListener in OnDestroy.
        EventCenter.AddListener(EGameEvent.UIMAIN_GETMONRY, this.AddMoney);
    }

    public override void Start()
    {
        // Puts the tab bar in its unselected layout, fades out the mask and fills the money label
        // before the base start runs.
        this.ResetPosition();
        base.Start();
        // AutoSign waits half a second, then opens the sign tab if GameSign reports that a sign is
        // due.
        StartCoroutine(AutoSign());
        this.m_money.text = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0).ToString();
        welvabex.LyAnalytics.eventNum("game_main");
        this.CheckSDKButtonStatus();
    }

    /// <summary>
    /// Refreshes the money label whenever the panel becomes active again; m_money must already be
    /// set by Initialize.
    /// </summary>
    private void OnEnable()
    {
        this.m_money.text = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0).ToString();
    }

    private void Update()
    {
        // On Android the back key opens the exit dialog, and the game quits only if its callback
        // confirms.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            OnGameExit();
    }

    public void OnGameExit()
    {
        welvabex.LyGames.openExitGame(delegate (bool isConfirmExit)
        {
            if (isConfirmExit)
            {
                Application.Quit();
            }
        });
    }

    private IEnumerator AutoSign()
    {
        yield return new WaitForSeconds(0.5f);
        if (welvabex.GameSign.isNeedSign(AppStart.tdqq))
        {
            OnsignToggleValueChange();
        }
    }

    /// <summary>
    /// Builds the starting layout with tab index selected. For index 1 the x-positions are -540,
    /// -270, -67.5, 135, 337.5 and 540. It also adds the TweenPosition on each line that
    /// LineMoveAnim later fetches, and sizes the scroll bar to the selected-tab width. It inserts
    /// rather than overwrites, so m_lineVecPos holds its six entries only after this call.
    /// </summary>
    private void InitTabPos(int index)
    {
        Vector3 vector = new Vector3((float)this.m_leftPosX, this.m_lineList[0].localPosition.y, 0f);
        this.m_lineVecPos.Insert(0, vector);
        for (int i = 0; i < this.m_lineList.Count; i++)
        {
            if (i + 1 == index)
            {
                vector += new Vector3((float)this.m_shouldMaxLineSpace, 0f, 0f);
                this.m_lineList[i].localPosition = vector;
                this.m_lineVecPos.Insert(i + 1, vector);
                TweenPosition tweenPosition = this.m_lineList[i].gameObject.AddComponent<TweenPosition>();
                tweenPosition.duration = this.m_durationTime;
            }
            else
            {
                vector += new Vector3((float)this.m_shouldMinLineSpace, 0f, 0f);
                this.m_lineList[i].localPosition = vector;
                this.m_lineVecPos.Insert(i + 1, vector);
                TweenPosition tweenPosition = this.m_lineList[i].gameObject.AddComponent<TweenPosition>();
                tweenPosition.duration = this.m_durationTime;
            }
        }
        this.m_uiScrollBarTr.GetComponent<UISprite>().width = (int)this.m_shouldMaxLineSpace;
    }

    /// <summary>
    /// Returns to the unselected state: lines evenly spaced at -540, -324, -108, 108, 324 and 540,
    /// icons centred between them, every icon back to scale 1, every toggle off and the mask faded
    /// out. m_curTab is kept, so the next tab click compares against the last tab chosen.
    /// </summary>
    private void ResetPosition()
    {
        // Line targets must be written into m_lineVecPos before the icon and scroll bar steps read
        // them.
        this.SetLineMoveAnim(this.m_curTab, true);
        this.SetIconMoveAnim();
        this.SetScrollBarMove(this.m_curTab);
        // Index 0 matches no tab, so every icon returns to scale 1.
        this.SetIconScaleAnim(0);
        this.m_signButton.gameObject.GetComponent<CustomToggle>().SetNotActivity();
        this.m_rankingButton.gameObject.GetComponent<CustomToggle>().SetNotActivity();
        this.m_skinButton.gameObject.GetComponent<CustomToggle>().SetNotActivity();
        this.m_helpButton.gameObject.GetComponent<CustomToggle>().SetNotActivity();
        this.m_setButton.gameObject.GetComponent<CustomToggle>().SetNotActivity();
        this.m_lastTab = null;
        this.MaskHide();
        this.AddMoney();
    }

    private void MaskShow()
    {
        // m_isClickTab records whether the mask is up, so repeated tab clicks do not restart the
        // fade. Showing the mask hides the start panel and pauses the cover animator, and MaskHide
        // undoes both.
        if (!this.m_isClickTab)
        {
            this.m_tabSelectMaskAnima.from = 0f;
            this.m_tabSelectMaskAnima.to = 0.8f;
            this.m_tabSelectMaskAnima.enabled = true;
            this.m_tabSelectMaskAnima.ResetToBeginning();
            this.m_isClickTab = !this.m_isClickTab;
            this.m_startPanel.SetActive(false);
            this.m_mainAnim.enabled = false;
        }
    }

    private void MaskHide()
    {
        if (this.m_isClickTab)
        {
            this.m_tabSelectMaskAnima.from = 0.8f;
            this.m_tabSelectMaskAnima.to = 0f;
            this.m_tabSelectMaskAnima.enabled = true;
            this.m_tabSelectMaskAnima.ResetToBeginning();
            this.m_isClickTab = !this.m_isClickTab;
            this.m_startPanel.SetActive(true);
            this.m_mainAnim.enabled = true;
        }
    }

    /// <summary>
    /// With reset false the selected tab is 270 wide and the others 202.5. With reset true every
    /// tab is 216 wide and index is ignored. Positions accumulate from the left edge, so step i
    /// gives the right end of tab i+1.
    /// </summary>
    private void SetLineMoveAnim(int index, bool reset)
    {
        Vector3 vector = new Vector3((float)this.m_leftPosX, this.m_lineList[0].localPosition.y, 0f);
        for (int i = 0; i < this.m_lineList.Count; i++)
        {
            if (!reset)
            {
                if (i + 1 == index)
                {
                    vector += new Vector3((float)this.m_shouldMaxLineSpace, 0f, 0f);
                }
                else
                {
                    vector += new Vector3((float)this.m_shouldMinLineSpace, 0f, 0f);
                }
            }
            else
            {
                vector += new Vector3((float)this.m_normalLineSpace, 0f, 0f);
            }
            this.LineMoveAnim(vector, i, reset);
        }
    }

    /// <summary>
    /// Tweens one line from its current spot to pos and stores pos at m_lineVecPos[index + 1],
    /// because slot 0 is the fixed left edge. The scroll bar is hidden when hide is true, which is
    /// what the reset path passes.
    /// </summary>
    private void LineMoveAnim(Vector3 pos, int index, bool hide)
    {
        this.m_uiScrollBarTr.gameObject.SetActive(!hide);
        TweenPosition tweenPosition = this.m_lineList[index].GetComponent<TweenPosition>();
        tweenPosition.from = this.m_lineList[index].localPosition;
        tweenPosition.to = pos;
        this.m_lineVecPos[index + 1] = pos;
        tweenPosition.enabled = true;
        tweenPosition.ResetToBeginning();
    }

    /// <summary>
    /// Icon i targets the midpoint of m_lineVecPos[i] and [i+1], the centre of its tab, with y
    /// forced to 0. With tab 1 selected, icon 0 goes to (-540 + -270) / 2 = -405.
    /// </summary>
    private void SetIconMoveAnim()
    {
        for (int i = 0; i < this.m_iconPosList.Count; i++)
        {
            this.m_iconPosList[i].from = this.m_iconPosList[i].transform.localPosition;
            this.m_iconPosList[i].to = (new Vector3(this.m_lineVecPos[i].x, 0f, 0f) + new Vector3(this.m_lineVecPos[i + 1].x, 0f, 0f)) / 2f;
            this.m_iconPosList[i].enabled = true;
            this.m_iconPosList[i].ResetToBeginning();
        }
    }

    /// <summary>
    /// Index is the 1-based tab. Index 0 or less snaps the bar under the first tab without
    /// tweening. Otherwise the bar tweens to the centre of tab index at y -185. For example, with
    /// tab 2 selected its edges are -337.5 and -67.5, so x = -202.5.
    /// </summary>
    private void SetScrollBarMove(int index)
    {
        if (index <= 0)
        {
            this.m_uiScrollBarTr.localPosition = new Vector3((this.m_lineVecPos[0].x + this.m_lineVecPos[1].x) / 2f, -185f, 0f);
            return;
        }
        if (this.m_iconPosList.Count > 0)
        {
            this.m_uiScrollBar.from = this.m_uiScrollBar.transform.localPosition;
            this.m_uiScrollBar.to = new Vector3((this.m_lineVecPos[index - 1].x + this.m_lineVecPos[index].x) / 2f, -185f, 0f);
            this.m_uiScrollBar.enabled = true;
            this.m_uiScrollBar.ResetToBeginning();
        }
    }

    /// <summary>
    /// Index is 1-based: the matching icon grows to m_largeScale (1.2) and all others go back to 1.
    /// </summary>
    private void SetIconScaleAnim(int index)
    {
        for (int i = 0; i < this.m_iconScaleList.Count; i++)
        {
            this.m_iconScaleList[i].from = this.m_iconScaleList[i].transform.localScale;
            if (i + 1 == index)
            {
                this.m_iconScaleList[i].to = this.m_largeScale;
            }
            else
            {
                this.m_iconScaleList[i].to = Vector3.one;
            }
            this.m_iconScaleList[i].enabled = true;
            this.m_iconScaleList[i].ResetToBeginning();
        }
    }

    public override void RegistEvent()
    {
        this.m_signButton.onClick.Add(new EventDelegate(this.OnsignToggleValueChange));
        this.m_rankingButton.onClick.Add(new EventDelegate(this.OnrankToggleValueChange));
        this.m_skinButton.onClick.Add(new EventDelegate(this.OnskinToggleValueChange));
        this.m_helpButton.onClick.Add(new EventDelegate(this.OnhelpToggleValueChange));
        this.m_setButton.onClick.Add(new EventDelegate(this.OnsetToggleValueChange));
        // With isOpenSdk set, a banner ad is requested and the mode is logged. Either way the
        // camera mask is shown, and its callback loads JumpyBallScene and destroys all UI.
        this.m_startjumpButton.onClick.Add(new EventDelegate(delegate
        {
            if (AppStart.isOpenSdk)
            {
                welvabex.OpenAdResultCallback callback = delegate (bool isSuccess)
                {
                    if (isSuccess)
                    {
                        LyAnalytics.eventNum("helix_banner");
                    }
                };
                LyAds.openAd("banner", callback);
                welvabex.LyAnalytics.eventNum("count_helix_mode");
            }
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.CameraMask, true, delegate
            {
                   UnityEngine.SceneManagement.SceneManager.LoadScene("JumpyBallScene");
                MonoSingleton<UIManager>.GetInstance.DestroyAll();
            });
        }));
        // This path destroys all UI first, then shows the loading panel with RushScene as its
        // argument.
        this.m_startrollButton.onClick.Add(new EventDelegate(delegate
        {
            if (AppStart.isOpenSdk)
            {
                welvabex.LyAnalytics.eventNum("count_rush_mode");
            }
            MonoSingleton<UIManager>.GetInstance.DestroyAll();
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.LoadingPanel, false, null, "RushScene");
        }));
        // Lets other code return the tab bar to its unselected state; the listener is removed in
        // OnDestroy.
        EventCenter.AddListener(EGameEvent.UIMAIN_TAB_NOSELECT, this.ResetPosition);
    }

    /// <summary>
    /// Every tab handler keeps this order. SwitchPage gets the old page and a flag saying whether
    /// the new tab lies to the right of the current one, and only then are m_curPageEnum and
    /// m_curTab updated. m_curTab only ever holds 1 to 5, so the flag is always false for this
    /// first tab.
    /// </summary>
    public void OnsignToggleValueChange()
    {
        this.m_MainTabPageSwitch.SwitchPage(this.m_curPageEnum, UINameEnum.SignPanel, this.m_durationTime, 1 > this.m_curTab);
        this.m_curPageEnum = UINameEnum.SignPanel;
        this.m_curTab = 1;
        this.SetLineMoveAnim(this.m_curTab, false);
        this.SetIconMoveAnim();
        this.SetIconScaleAnim(this.m_curTab);
        this.SetScrollBarMove(this.m_curTab);
        this.MaskShow();
        this.m_signButton.GetComponent<CustomToggle>().SetActivity();
        // Switches off the previously active toggle, if there is one; m_lastTab is null right
        // after ResetPosition.
        if (this.m_lastTab != null)
        {
            this.m_lastTab.SetNotActivity();
        }
        this.m_lastTab = this.m_signButton.GetComponent<CustomToggle>();
    }

    public void OnrankToggleValueChange()
    {
        this.m_MainTabPageSwitch.SwitchPage(this.m_curPageEnum, UINameEnum.RankingsPanel, this.m_durationTime, 2 > this.m_curTab);
        this.m_curPageEnum = UINameEnum.RankingsPanel;
        this.m_curTab = 2;
        this.SetLineMoveAnim(this.m_curTab, false);
        this.SetIconMoveAnim();
        this.SetIconScaleAnim(this.m_curTab);
        this.SetScrollBarMove(this.m_curTab);
        this.MaskShow();
        this.m_rankingButton.GetComponent<CustomToggle>().SetActivity();
        if (this.m_lastTab != null)
        {
            this.m_lastTab.SetNotActivity();
        }
        this.m_lastTab = this.m_rankingButton.GetComponent<CustomToggle>();
    }

    public void OnskinToggleValueChange()
    {
        this.m_MainTabPageSwitch.SwitchPage(this.m_curPageEnum, UINameEnum.SkinPanel, this.m_durationTime, 3 > this.m_curTab);
        this.m_curPageEnum = UINameEnum.SkinPanel;
        this.m_curTab = 3;
        this.SetLineMoveAnim(this.m_curTab, false);
        this.SetIconMoveAnim();
        this.SetIconScaleAnim(this.m_curTab);
        this.SetScrollBarMove(this.m_curTab);
        this.MaskShow();
        this.m_skinButton.GetComponent<CustomToggle>().SetActivity();
        if (this.m_lastTab != null)
        {
            this.m_lastTab.SetNotActivity();
        }
        this.m_lastTab = this.m_skinButton.GetComponent<CustomToggle>();
    }

    public void OnhelpToggleValueChange()
    {
        this.m_MainTabPageSwitch.SwitchPage(this.m_curPageEnum, UINameEnum.HelpPanel, this.m_durationTime, 4 > this.m_curTab);
        this.m_curPageEnum = UINameEnum.HelpPanel;
        this.m_curTab = 4;
        this.SetLineMoveAnim(this.m_curTab, false);
        this.SetIconMoveAnim();
        this.SetIconScaleAnim(this.m_curTab);
        this.SetScrollBarMove(this.m_curTab);
        this.MaskShow();
        this.m_helpButton.GetComponent<CustomToggle>().SetActivity();
        if (this.m_lastTab != null)
        {
            this.m_lastTab.SetNotActivity();
        }
        this.m_lastTab = this.m_helpButton.GetComponent<CustomToggle>();
    }

    public void OnsetToggleValueChange()
    {
        // 5 > m_curTab is false only when the settings tab is already current.
        this.m_MainTabPageSwitch.SwitchPage(this.m_curPageEnum, UINameEnum.SettingPanel, this.m_durationTime, 5 > this.m_curTab);
        this.m_curPageEnum = UINameEnum.SettingPanel;
        this.m_curTab = 5;
        this.SetLineMoveAnim(this.m_curTab, false);
        this.SetIconMoveAnim();
        this.SetIconScaleAnim(this.m_curTab);
        this.SetScrollBarMove(this.m_curTab);
        this.MaskShow();
        this.m_setButton.GetComponent<CustomToggle>().SetActivity();
        if (this.m_lastTab != null)
        {
            this.m_lastTab.SetNotActivity();
        }
        this.m_lastTab = this.m_setButton.GetComponent<CustomToggle>();
    }

    private void OnDestroy()
    {
        // Removes the listeners added in RegistEvent and Awake; UnRegistEvent is left empty.
        EventCenter.RemoveListener(EGameEvent.UIMAIN_TAB_NOSELECT, this.ResetPosition);
        EventCenter.RemoveListener(EGameEvent.UIMAIN_GETMONRY, this.AddMoney);
    }

    private void AddMoney()
    {
        // Shows the value getSelfGoods returns for AppStart.tdqq with 1001 and a default of 0.
        this.m_money.text = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0).ToString();
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }

    private UILabel m_money;
    private UIButton videoShareBtn;
    private UIButton promoButton;
    private Transform m_uiScrollBarTr;
    private TweenPosition m_uiScrollBar;
    private UIButton m_signButton;
    private UIButton m_rankingButton;
    private UIButton m_skinButton;
    private UIButton m_helpButton;
    private UIButton m_setButton;
    private UIButton m_startrollButton;
    private UIButton m_startjumpButton;
    private Transform m_tabSelectMask;
    private TweenAlpha m_tabSelectMaskAnima;
    private GameObject m_startPanel;
    private List<Transform> m_lineList;
    /// <summary>
    /// Six x-positions shared by the line, icon and scroll bar steps; see InitTabPos.
    /// </summary>
    private List<Vector3> m_lineVecPos;
    private List<TweenPosition> m_iconPosList;
    private List<TweenScale> m_iconScaleList;
    private Animator m_mainAnim;
    private double m_width;
    private double m_leftPosX;
    private double m_normalLineSpace;
    private double m_shouldMaxLineSpace;
    private double m_shouldMinLineSpace;
    private float m_durationTime = 0.1f;
    private Vector3 m_largeScale = new Vector3(1.2f, 1.2f, 1.2f);
    /// <summary>
    /// Starts true so the first MaskHide runs its fade-out.
    /// </summary>
    private bool m_isClickTab = true;
    private CustomToggle m_lastTab;
    /// <summary>
    /// The selected tab, 1-based, from 1 to 5.
    /// </summary>
    private int m_curTab = 1;
    private MainTabPageSwitch m_MainTabPageSwitch;
    private UINameEnum m_curPageEnum;
}
