/*
 * Builds the skin selection grid for either the rush or the jump game from a RushSkinConfig asset.
 * Start loads the config, and for each skin name it asks GameControl which skin is current and
 * whether the skin is owned, then clones the hidden "BallClone" template under "UIGrid" and gives
 * it a BallInfo. SetCurSelect is the one place that changes the highlighted entry. BallInfo calls
 * it back when an entry is tapped.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateSkinList : MonoBehaviour
{
    public Game m_game;
    public string m_name;

    public enum Game
    {
        rush,jump
    }
    private RushSkinConfig m_RushSkinConfig;
    public string m_SkillPath;
    public GameObject m_ins;
    public Transform parent;
    public List<BallInfo> m_ballInfo = new List<BallInfo>();
    public BallInfo m_curSelectBallSkin;

    void Start()
    {
        m_ins = transform.Find("BallClone").gameObject;
        parent = transform.Find("UIGrid");
        // The asset is loaded from Resources/DataConfig/ followed by m_name. If it is missing or
        // of another type, the cast gives null and the loop throws.
        m_RushSkinConfig = Resources.Load(@"DataConfig/" + m_name) as RushSkinConfig;
        for (int i = 0; i < m_RushSkinConfig.m_SkinNameList.Count; i++)
        {
            bool isSelect = false;
            bool isLock = false;
            string condition = null;
            if (m_game == Game.rush)
            {
               // The stored skin name must contain an underscore, because only the part after the
               // first underscore is compared with the config name.
               isSelect = GameControl.GetInstance.GetRushSkinName(GameControl.GetInstance.m_rushSkinID).Split('_')[1] == m_RushSkinConfig.m_SkinNameList[i].name;
               // A skin counts as locked when the owned goods count for its ID is zero.
               isLock = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.GetInstance.GetRushSkinID(m_RushSkinConfig.m_SkinNameList[i].name)) == 0;
                condition = GameControl.GetInstance.GetRushSkinCondition(m_RushSkinConfig.m_SkinNameList[i].name);
            }else
            {
                isSelect = GameControl.GetInstance.GetJumpSkinName(GameControl.GetInstance.m_lxtySkinID).Split('_')[1] == m_RushSkinConfig.m_SkinNameList[i].name;
                isLock = welvabex.WelvaBexRank.getSelfGoods(AppStart.tdqq, GameControl.GetInstance.GetJumpSkinID(m_RushSkinConfig.m_SkinNameList[i].name)) == 0;
                condition = GameControl.GetInstance.GetJumpSkinCondition(m_RushSkinConfig.m_SkinNameList[i].name);
            }
            // The sprite name is the game enum, the skin name and "_tex". For example, the rush
            // game with a skin named red gives "rush_red_tex".
            BallObj ballObj = new BallObj() { m_sprite = string.Format("{0}_{1}_tex",m_game.ToString(),m_RushSkinConfig.m_SkinNameList[i].name),
                m_name = m_RushSkinConfig.m_SkinNameList[i].name,
                m_isSelect = false,
                m_isLock = isLock,
                m_unlockCondition = condition};
            GameObject ins = GameObject.Instantiate(m_ins, parent);
            ins.SetActive(true);
            BallInfo ballInfo = ins.AddComponent<BallInfo>();
            ballInfo.SetInfo(ballObj,this);
            if (isSelect)
            {
                SetCurSelect(ballInfo);
            }
        }
    }

    public void SetCurSelect(BallInfo ballInfo)
    {
        // The old entry is cleared before the new one is set, so only one highlight shows. Picking
        // the same entry again leaves it selected.
        if (m_curSelectBallSkin != null)
        {
            m_curSelectBallSkin.SetNotSelect();
        }
        m_curSelectBallSkin = ballInfo;
        m_curSelectBallSkin.SetSelect();
    }
}
