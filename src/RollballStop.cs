/*
 * In-game HUD: Initialize registers itself as JumpController.ballUI so score updates reach it,
 * finds its labels, shows the best score and the diamond count, and shows the guide tip until
 * SetKey marks it seen. The stop button plays an ad, pauses and mutes the game and opens
 * StopPanel.
 */
using welvabex;
using DG.Tweening;
using UnityEngine;

public class RollballStop : UIBase
{
    public UIButton StopButton;                                                 //左上角按钮
    private GameObject control;
    private UILabel score_t;                                                    //当前得分
    private UILabel highScore_t;                                                //历史最高分
    private UILabel diamond_t;                                                  //钻石数
    private UILabel tip_t;                                                      //提示内容
    private Camera mainCamera;                                                  //本场景唯一摄像头

    #region 临时 

    private string _key = "firstBall";

    #endregion

    public override void Initialize()
    {
        // Until this runs, JumpController only keeps curScore and skips the label.
        JumpController.GetInstance.ballUI = this;
        control = GameObject.Find("Control"); //得到control对象

        score_t = transform.Find("Score").GetComponent<UILabel>();
        highScore_t = transform.Find("TopScore").GetComponent<UILabel>();
        tip_t = transform.Find("Tip").GetComponent<UILabel>();
        diamond_t = transform.Find("Diamond/Label").GetComponent<UILabel>();

        if (AppStart.isOpenSdk)
        {
            // The best score comes from the SDK rank key; without the SDK it reads 0.
            highScore_t.text = "[b]最高分:[-] " + welvabex.WelvaBexRank.getSelfInfo(AppStart.tdqq_lxty).score;
        }
        else
        {
            highScore_t.text = "[b]最高分:[-] 0";
        }

        // A stored count of 0 for LxtyXSYD shows the tip; SetKey stores 1, which stops it showing
        // in later runs.
        if (WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.LxtyXSYD, 0) == 0)
        {
            ShowTip();
        }



        SetDiamond();
    }

    public override void Start()
    {
        base.Start();
        // GetDiamondPos depends on this camera, so it needs Start to have run.
        mainCamera = Camera.main;
    }


    //用于得到指定的位置
    public Vector3 GetDiamondPos()
    {
        // Screen point 40 px from the left and 30 px below the top, turned into world space with z
        // forced to -3.
        Vector3 _targetPos = new Vector3(40f, Screen.height - 30, 0);
        Debug.Log(_targetPos + "         " + mainCamera.ScreenToWorldPoint(_targetPos));
        Vector3 _returnPos = mainCamera.ScreenToWorldPoint(_targetPos);
        return new Vector3(_returnPos.x, _returnPos.y, -3f);
    }


    public override void RegistEvent()
    {
        StopButton.onClick.Clear();                                                 //清楚事件
        StopButton.onClick.Add(new EventDelegate(() =>
        {
            LyAds.openAd(JumpConst.Ad_helix_pause, (isSuccess) =>
            {
                if (isSuccess)
                {
                    //执行广告上报统一放到这里

                    LyAnalytics.eventNum(JumpConst.Umeng_helix_pause);
                }
            });
            // Pausing sets isDie, which stops the helix rotation until StopPanel resumes.
            JumpController.GetInstance.Pause(true);//游戏暂停
            JumpController.GetInstance.SetMusicMute(true);
            MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.StopPanel);
        }));
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }

    #region 设置显示信息

    //设置显示提示 
    public void ShowTip()
    {
        tip_t.gameObject.SetActive(true);
    }

    //隐藏显示提示
    public void HideTip()
    {
        if (tip_t.gameObject.activeSelf)
        {
            tip_t.gameObject.SetActive(false);
        }
    }


    //设置key值
    public void SetKey()
    {
        WelvaBexRank.setSelfGoods(AppStart.tdqq, GameControl.LxtyXSYD, 1);
    }
    //设置得分
    private void OnEnable()
    {
        // Showing the HUD again reads the score from JumpController.
        SetScore(JumpController.GetInstance.curScore);
    }

    //设置得分
    public void SetScore(int _score)
    {
        score_t.text = _score.ToString();
    }

    //设置钻石
    public void SetDiamond()
    {
        // Reads goods id 1001, the same id AddDiamond uses.
        int _value = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0);
        diamond_t.text = _value.ToString();
    } 
    #endregion

}
