/*
 * Builds a weekly leaderboard panel for one of two modes chosen by m_modeid. Start fetches the
 * ranking list and creates up to 15 row objects from a template for an NGUI UIWrapContent to
 * recycle. Each recycled row goes through OnUpdateItem into RanjLineInfo.SetInfo. Start and Show
 * both fill the "Self" row with the local user's rank, score and name. When the rank is -1, they
 * fall back to the user's own score and a not-ranked label. Show repeats only that self-row step,
 * refreshing it without rebuilding the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class RankInfo : MonoBehaviour
{
    public enum ModeID
    {
        gundong = 0,
        tiaodong = 1
    }

    public GameObject m_inst;
    public GameObject m_self;

    /// <summary>
    /// Selects which of two AppStart mode identifiers is queried; the resolved string is kept in
    /// modeID.
    /// </summary>
    public ModeID m_modeid;

    public string modeID;

    public UIWrapContent m_UIWrapContent;
    private List<welvabex.GameRankUserInfo> m_GameRankUserInfos = new List<welvabex.GameRankUserInfo>();

	private void Awake () {
	    
	    
	}

    void Start()
    {

        if(m_modeid == ModeID.gundong)
        {
            modeID = AppStart.tdqq_gdqq;
        }
        else
        {
            modeID = AppStart.tdqq_lxty;
        }
        

        m_self = transform.Find("Self").gameObject;

        m_GameRankUserInfos = welvabex.WelvaBexRank.getRankInfo(modeID, "week");
        
        // Kept off while rows and index bounds are set up and re-enabled only after; when no data
        // comes back it stays off.
        m_UIWrapContent.enabled = false;
        if (m_GameRankUserInfos!=null)
        {
            m_inst = transform.Find("Tab/Ins").gameObject;

            UIGrid grid = gameObject.GetComponentInChildren<UIGrid>();
            // Capped at 15 pooled rows: 40 entries create 15 recycled rows, while 6 entries create
            // 6.
            int num = m_GameRankUserInfos.Count < 15 ? m_GameRankUserInfos.Count : 15;
            for (int i = 0; i < num; i++)
            {
                GameObject go = GameObject.Instantiate(m_inst, grid.transform);
                go.name = i.ToString();
                go.SetActive(true);
            }



            if (m_UIWrapContent.onInitializeItem == null)
            {
                // Assigned only when no handler exists, so a callback set elsewhere is kept.
                m_UIWrapContent.onInitializeItem = OnUpdateItem;
            }
            if (m_GameRankUserInfos.Count > 1)
            {
                // Indices run from -(Count-1) to 0 and OnUpdateItem takes the absolute value: with
                // 20 entries the range is -19..0 and realIndex -7 shows entry 7.
                m_UIWrapContent.minIndex = -(m_GameRankUserInfos.Count - 1);
                m_UIWrapContent.maxIndex = 0;
            }
            else
            {
                // With one entry this gives minIndex 0 and maxIndex -1; an empty list gives
                // minIndex 1.
                m_UIWrapContent.minIndex = -(m_GameRankUserInfos.Count - 1);
                m_UIWrapContent.maxIndex = -1;
            }

            m_UIWrapContent.enabled = true;


        }
        else
        {
            Debug.LogError(m_modeid+"  获取排行榜数据为空！");
        }
        
           

        
        int selfRankId = welvabex.WelvaBexRank.getSelfRankId(modeID, "week");
        string selfRankScore = welvabex.WelvaBexRank.getSelfRankScore(modeID, "week");
        welvabex.GameUserInfo trueGameUserInfo = welvabex.WelvaBexRank.getSelfInfo(AppStart.tdqq);
        

        // -1 marks a user who is not on the weekly board.
        if (selfRankId != -1)
        {
            m_self.GetComponent<RanjLineInfo>().SetInfo(
                new welvabex.GameRankUserInfo()
                {
                    rank_id = selfRankId,
                    user_name = trueGameUserInfo.user_name,
                    score = selfRankScore,
                    head_id = trueGameUserInfo.head_id


                });
        }
        else
        {
            // rank_id -1 sends the row to the generic badge, and the extra text then replaces the
            // "-1" number.
            m_self.GetComponent<RanjLineInfo>().SetInfo(
                new welvabex.GameRankUserInfo()
                {
                    rank_id = selfRankId,
                    user_name = trueGameUserInfo.user_name,
                    score = trueGameUserInfo.score,
                    head_id = trueGameUserInfo.head_id

                },
                "未上榜");
        }
    }

    /// <summary>
    /// AppStart中调用    
    /// </summary>
    public void Show()
    {
        if (m_modeid == ModeID.gundong)
        {
            modeID = AppStart.tdqq_gdqq;
        }
        else
        {
            modeID = AppStart.tdqq_lxty;
        }


        m_self = transform.Find("Self").gameObject;

        int selfRankId = welvabex.WelvaBexRank.getSelfRankId(modeID, "week");
        string selfRankScore = welvabex.WelvaBexRank.getSelfRankScore(modeID, "week");
        welvabex.GameUserInfo trueGameUserInfo = welvabex.WelvaBexRank.getSelfInfo(AppStart.tdqq);
        

        if (selfRankId != -1)
        {
            m_self.GetComponent<RanjLineInfo>().SetInfo(new welvabex.GameRankUserInfo()
            {
                rank_id = selfRankId,
                user_name = trueGameUserInfo.user_name,
                score = selfRankScore,
                head_id = trueGameUserInfo.head_id

            });
        }
        else
        {
            m_self.GetComponent<RanjLineInfo>().SetInfo(new welvabex.GameRankUserInfo()
            {
                rank_id = selfRankId,
                user_name = trueGameUserInfo.user_name,
                score = trueGameUserInfo.score,
                head_id = trueGameUserInfo.head_id
            },
                "未上榜");
        }
        

    }

    /// <summary>
    /// 每次UIWrapContent组件重置转换时候更新数据
    /// </summary>
    /// <param name="go"></param>
    /// <param name="index"></param>
    /// <param name="realIndex"></param>
    public void OnUpdateItem(GameObject go, int index, int realIndex)
    {
        // Maps a non-positive realIndex to a list position, so the list must be loaded, as in
        // Start, before the wrap content calls this.
        go.GetComponent<RanjLineInfo>().SetInfo( m_GameRankUserInfos[Mathf.Abs(realIndex)]);
    }
 
}
