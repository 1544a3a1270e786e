/*
 * Handles what the player's trigger touches. A "Barrier" hit ends the game, or switches lanes when
 * m_AutoChangeDir is set. A "diamond" hit plays a sound, spawns an effect that is destroyed after
 * one second, recycles the diamond through DiamondControl, adds one of goods ID 1001 and
 * broadcasts UIMAIN_GETMONRY.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PlayerDetection : MonoBehaviour
{
    public bool m_AutoChangeDir;
    public GameObject m_eatDiamondEffect;

    void Awake()
    {
        // The effect prefab is loaded once here and copied for each pickup.
        m_eatDiamondEffect = Resources.Load(@"Prefabs/Road/eatEffect") as GameObject;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Barrier")
        {
            if (!m_AutoChangeDir)
            {
                RushGameControl.instance.GameOver();
            }
            else
            {
                RushGameControl.instance.m_playerControl.OnClickDir();
            }
        }
        if(other.tag == "diamond")
        {
            Music.m_instance.PlayZS();
            GameObject effect = GameObject.Instantiate(m_eatDiamondEffect);
            effect.transform.position = other.transform.position;
            // The collider sits two levels below the diamond object that DiamondControl tracks, so
            // its grandparent is recycled.
            GameObject go = other.transform.parent.parent.gameObject;
            DiamondControl.Instance.SetUnActivity(go);
            welvabex.WelvaBexRank.addSelfGoods(AppStart.tdqq,1001,1,0);
            EventCenter.Broadcast(EGameEvent.UIMAIN_GETMONRY);
            Destroy(effect,1);
        }
    }

    private void OnTriggerStay(Collider other)
    {
      
    }

    private void OnTriggerExit(Collider other)
    {
      
    }
}
