/*
 * One row of the score panel's leaderboard: Awake finds its child labels and the two icon objects,
 * Init shows a placeholder row with score 0, and SetMyItem fills it from a rank entry.
 */
using UnityEngine;


public class RankItem : MonoBehaviour
{
    private UILabel index_t;
    private UILabel nickName_t;
    private UILabel score_t;
    private UISprite icon_sprite;
    private GameObject manSprite;
    private GameObject  womanSprite;
    private Transform myTransform;

    void Awake()
    {
        myTransform = transform;//注意这里的transform的含义是RankItem依附的物体的transform.
        // Child paths must match the row prefab; a missing child makes Find return null and the
        // GetComponent call throw.
        index_t = myTransform.Find("index").GetComponent<UILabel>();
        nickName_t = myTransform.Find("nickName").GetComponent<UILabel>();
        score_t = myTransform.Find("score").GetComponent<UILabel>();
        manSprite = myTransform.Find("icon/icon_m").gameObject;
        womanSprite = myTransform.Find("icon/icon_w").gameObject; 
    }

    public void SetMyItem(welvabex.GameRankUserInfo _info,int _index)
    {
        // Ranks are shown 1-based, so index 0 reads 1.
        index_t.text = (_index+1).ToString();
        nickName_t.text = _info.user_name;
        score_t.text = _info.score;
        // head_id 0 shows the man icon and any other value the woman icon.
        manSprite.SetActive(_info.head_id == "0");
        womanSprite.SetActive(_info.head_id != "0");
    }
    
   

    public void Init(int _index)                                                    //这个函数在排行榜中用来初始化每一项的信息
    {
        index_t.text = (_index + 1).ToString();
        score_t.text = "0";
        manSprite.SetActive(true);
        womanSprite.SetActive(false);
    }
}
