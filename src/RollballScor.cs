/*
 * Shows the end-of-run panel: Show looks up its labels and three rank rows, wires the replay and
 * return callbacks and, with the SDK on, submits the score and fills the rows from the weekly
 * ranking. It expects args as replay callback, return callback, ranking callback, rank key and
 * score.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class RollballScor : UIBase
{

    // ==================    按钮   ============================
    private UIButton ReplayButton;
    private UIButton ReturnButton;
    private UIButton RankingButton;
    private UISprite m_bg;
    private UILabel curScore;
    private UILabel highScore;
    private RankItem[] ranks;


    private string curGameName;
    private Transform myTransform;

    //初始化
    //注册
    //添加回调函数
    //销毁
    //执行动画
    public override void Initialize()
    {
        m_bg = transform.Find("bg").GetComponent<UISprite>();

    }
    public override void RegistEvent()
    {

    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)  //用于设置动态分数变化
    {
        try
        {
            // The fade runs only when args[3] is a true bool; any other value makes the cast
            // throw, and the catch skips the fade.
            if (args.Length >= 4 && (bool)args[3])
            {
                DOTween.To(() => 0.1f, (value) => { m_bg.color = new Color(1, 1, 1, value); }, 0.8f, 1);
            }
        }
        catch { }
        myTransform = transform;
        curScore = myTransform.Find("ScoreSprite/curScore").GetComponent<UILabel>();
        highScore = myTransform.Find("highScore").GetComponent<UILabel>();
        // Rows start as placeholders, so unfilled ones still show a rank and 0.
        ranks = new RankItem[3];
        for (int i = 0; i < 3; i++)
        {
            ranks[i] = myTransform.Find(string.Format("Rankback/rankItem ({0})", i)).GetComponent<RankItem>();
            ranks[i].Init(i);
        }

        ReplayButton = myTransform.Find("ReplayButton").GetComponent<UIButton>();
        ReturnButton = myTransform.Find("ReturnButton").GetComponent<UIButton>();

        base.Show(isResident, showCB, args);


        // Clearing first keeps repeated Show calls from stacking handlers.
        ReplayButton.onClick.Clear();
        ReplayButton.onClick.Add(new EventDelegate((EventDelegate.Callback)args[0]));
        ReturnButton.onClick.Clear();
        ReturnButton.onClick.Add(new EventDelegate((EventDelegate.Callback)args[1]));

        //设置排行榜
        curGameName = args[3].ToString();
        if (AppStart.isOpenSdk)
        {

            welvabex.WelvaBexRank.submitRankScore(curGameName, args[4].ToString(), SubmitScoreResult);
            List<welvabex.GameRankUserInfo> _infos = welvabex.WelvaBexRank.getRankInfo(curGameName, "week");
            // Fills at most three rows and stops once the list is null or runs out.
            for (int i = 0; i < 3; i++)
            {
                if (_infos == null || _infos.Count == i)
                {
                    Debug.Log("[RollballScor]获取不到排行数据");
                    break;
                }
                SetOneRankItem(_infos[i], i);
            }
            highScore.text = "历史最高分 " + welvabex.WelvaBexRank.getSelfInfo(curGameName).score;
        }
        else
        {
            highScore.text = "历史最高分 0";
        }

        curScore.text = args[4].ToString();
    }

    private void OnDestroy()
    {
        ReplayButton.onClick.Clear();
        ReturnButton.onClick.Clear();
    }

    void SubmitScoreResult(int _result)                          //提交分数的回调判断函数
    {
        // -1 is logged as a network error and other nonzero codes as a failed submit; 0 is not
        // logged.
        if (_result == -1)
        {
            Debug.LogWarning("网络错误");
        }
        else if (_result != 0)
        {
            Debug.Log("提交失败    " + _result);
        }

    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }

    //设置排行榜     显示排行榜中的信息
    public void SetOneRankItem(welvabex.GameRankUserInfo _info,int _index)
    {
        // Null entries are skipped and leave the placeholder in place.
        if (_info == null)
        {
            Debug.Log("[RollballScor]这个对象为空" + _index);
            return;
        }
        ranks[_index].SetMyItem(_info,_index);                                  //按照调用次序设置结束面板上排行榜每一项的显示结果
    }
}
