/*
 * Two-tab switcher: each button shows its tab's objects and slides the tab contents horizontally
 * with DOTween, and clicking the tab already shown does nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class TabSelect : MonoBehaviour
{
    public enum CurTab
    {
        one,
        two,
    }

    public UIButton ButtonOne;

    public UIButton ButtonTwo;

    public CurTab m_curTab;

    public TabContent TabOne = new TabContent();

    public TabContent TabTwo = new TabContent();

    void Start()
    {
        // Tab two's content starts parked one width to the left.
        TabTwo.SetAnimation.localPosition = new Vector3(-1080f, 0, 0);

        ButtonOne.onClick.Add(new EventDelegate(() => {
            if(m_curTab == CurTab.one)
            {
                return;
            }
            // Switching to tab one slides it in from +width to 0 and sends tab two from 0 to
            // −width.
            m_curTab = CurTab.one;
            TabOne.SetActivity();
            TabOne.SetActivityAnimation(true);
            TabTwo.SetNoActivity();
            TabTwo.SetNoActivityAnimation(false);
        }));

        ButtonTwo.onClick.Add(new EventDelegate(() => {
            if (m_curTab == CurTab.two)
            {
                return;
            }
            // Switching to tab two sends tab one from 0 to +width and slides tab two in from
            // −width to 0.
            m_curTab = CurTab.two;
            TabOne.SetNoActivity();
            TabOne.SetNoActivityAnimation(true);
            TabTwo.SetActivity();
            TabTwo.SetActivityAnimation(false);
        }));

        TabOne.SetActivity();
        TabTwo.SetNoActivity();
    }
}


[Serializable]
public class TabContent
{
    public List<GameObject> ActivityList = new List<GameObject>();

    public List<GameObject> NoActivityList = new List<GameObject>();

    public Transform SetAnimation;

    public float width = 1080f;

    public void SetActivityAnimation(bool right)
    {
        SetAnimation.localPosition = new Vector3(right? width: -width, 0, 0);
        // A 0.1 s tween of x only; y and z are held at 0.
        DOTween.To(() => { return SetAnimation.localPosition.x; }, value => { SetAnimation.localPosition = new Vector3(value, 0, 0); }, 0, 0.1f);
    }

    public void SetNoActivityAnimation(bool right)
    {
        SetAnimation.localPosition = new Vector3(0, 0, 0);
        DOTween.To(() => { return SetAnimation.localPosition.x; }, value => { SetAnimation.localPosition = new Vector3(value, 0, 0); }, right ? width : -width, 0.1f);
    }

    /// <summary>
    /// Turns on ActivityList and turns off NoActivityList; SetNoActivity does the reverse.
    /// </summary>
    public void SetActivity()
    {
        for(int x = 0;x < ActivityList.Count;x++)
        {
            ActivityList[x].SetActive(true);
        }
        for(int i = 0;i < NoActivityList.Count;i++)
        {
            NoActivityList[i].SetActive(false);
        }
    }

   public void SetNoActivity()
    {
        for (int x = 0; x < ActivityList.Count; x++)
        {
            ActivityList[x].SetActive(false);
        }
        for (int i = 0; i < NoActivityList.Count; i++)
        {
            NoActivityList[i].SetActive(true);
        }
    }
}
