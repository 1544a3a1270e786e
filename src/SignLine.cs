/*
 * One day on the sign-in strip: it switches between its NotGetDay and GetDay children and plays
 * two effects in a timed sequence when that day is claimed.
 */
using UnityEngine;
using System.Collections;

public class SignLine : MonoBehaviour {
    public SignDate m_SignDate;

    GameObject ZZeffect;

    GameObject QDeffect;

    UISprite QDSprite;

    GameObject GetDay;

    GameObject NotGetDay;

   /// <summary>
   /// Days one to seven, numbered 1–7.
   /// </summary>
   public enum SignDate { One = 1,Two =2,Three =3,Four=4,Five=5,Six=6,Seven=7 };

    /// <summary>
    /// These child paths must exist; the GetDay side starts hidden.
    /// </summary>
    void Awake()
    {
        ZZeffect = transform.Find("GetDay/JewelButton/qiandao").gameObject;
        QDeffect = transform.Find("GetDay/Get/qiandao_2").gameObject;
        
        QDSprite =  transform.Find("GetDay/Get").GetComponent<UISprite>();
        GetDay =  transform.Find("GetDay").gameObject;
        NotGetDay =  transform.Find("NotGetDay").gameObject;
        GetDay.SetActive(false);
    }

    public void SetGet()
    {
        NotGetDay.SetActive(false);
        GetDay.SetActive(true);
        QDSprite.enabled = true;
    }

    public void SetEffectGet()
    {
        StartCoroutine(PlayEffect());
    }

    /// <summary>
    /// Hides the sprite, swaps to GetDay with the first effect after 0.5 s, and turns on the second
    /// effect and the sprite after another 0.5 s.
    /// </summary>
    IEnumerator PlayEffect()
    {
        QDSprite.enabled = false;
        yield return new WaitForSeconds(0.5f);
        NotGetDay.SetActive(false);
        GetDay.SetActive(true);
        QDeffect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        ZZeffect.SetActive(true);
        QDSprite.enabled = true;
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Turns both effects off, so they are not still on when the object is enabled again.
    /// </summary>
    void OnDisable()
    {
        ZZeffect.SetActive(false);
        QDeffect.SetActive(false);
    }


    public void SetEffectNotActivity()
    {
        ZZeffect.SetActive(false);
        QDeffect.SetActive(false);
    }


}
