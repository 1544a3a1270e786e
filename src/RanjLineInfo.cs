/*
 * Fills one leaderboard row from a rank entry. It shows one of four rank badges, writes the name
 * and score labels, and picks a male or female avatar. On the first call, child references are
 * looked up by path when they were not set in the inspector.
 */
using UnityEngine;
using System;

public class RanjLineInfo : MonoBehaviour
{
    public GameObject OneRabking;
    public GameObject TwoRabking;
    public GameObject ThreeRabking;
    public GameObject Rabking;
    public UILabel Index;
    public UILabel Name;
    public UILabel Score;


    public GameObject m_man;
    public GameObject m_woman;

    

    public void SetInfo(welvabex.GameRankUserInfo gameRankUserInfo, string text = null)
    {
        // Only OneRabking is tested, so when it is assigned, every other field must be assigned
        // too.
        if (OneRabking == null)
        {
            OneRabking = transform.Find("OneRabking").gameObject;
            TwoRabking = transform.Find("TwoRabking").gameObject;
            ThreeRabking = transform.Find("ThreeRabking").gameObject;
            Rabking = transform.Find("Rabking").gameObject;

            m_man = transform.Find("headPortrait/man").gameObject;
            m_woman = transform.Find("headPortrait/woman").gameObject;

            // The number label sits on the generic badge, so index text is visible only for ranks
            // outside 1 to 3.
            Index = Rabking.GetComponent<UILabel>();
            Name = transform.Find("Name").GetComponent<UILabel>();
            Score = transform.Find("Score").GetComponent<UILabel>();


        }

        

        if (gameRankUserInfo.rank_id== 1)
        {
            OneRabking.SetActive(true);
            TwoRabking.SetActive(false);
            ThreeRabking.SetActive(false);
            Rabking.SetActive(false);
        }
        else if (gameRankUserInfo.rank_id == 2)
        {
            OneRabking.SetActive(false);
            TwoRabking.SetActive(true);
            ThreeRabking.SetActive(false);
            Rabking.SetActive(false);
        }
        else if (gameRankUserInfo.rank_id == 3)
        {
            OneRabking.SetActive(false);
            TwoRabking.SetActive(false);
            ThreeRabking.SetActive(true);
            Rabking.SetActive(false);
        }
        else
        {
            OneRabking.SetActive(false);
            TwoRabking.SetActive(false);
            ThreeRabking.SetActive(false);
            Rabking.SetActive(true);

            Index.text = gameRankUserInfo.rank_id.ToString();
        }

        Name.text = gameRankUserInfo.user_name;
        Score.text = gameRankUserInfo.score;

        if (text != null)
        {
            // Overrides the number: a rank_id of -1 first writes "-1", then the caller's text
            // replaces it.
            Index.text = text;
        }


        
        // Only a trimmed head_id of exactly "0" selects the male avatar; any other value shows the
        // female one.
        if (gameRankUserInfo.head_id.Trim() == "0")
        {
            m_man.SetActive(true);
            m_woman.SetActive(false);
        }
        else
        {
            m_man.SetActive(false);
            m_woman.SetActive(true);
        }
       


    }
}
