/*
 * Collapses this segment some time after the ball lands on it. Each frame JudgeCollapse checks
 * that the ball is less than 2.2 units above it, with larger x and z no more than 0.2 behind. The
 * first such hit starts a collapse timer and, unless the controller is already dropped, a drop
 * timer. When the collapse timer runs out, the segment reports its height to the controller and
 * asks the HelixCreate on its parent to collapse it by sibling index.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

public class HelixItem : MonoBehaviour {

    Transform myTransform;
    Vector3 myPos;
    Vector3 ballPos;

    bool collapse;
    bool setCollapse;
    SpawnPool spawnPool;

    int collapseNum;
    bool droped;
	void Start () {
        myTransform = transform;
    }
    void Update () {
        JudgeCollapse();
    }

    float cha;

    void JudgeCollapse() {
        if (JumpController.GetInstance.IsDie) {
            return;
        }
        // setCollapse makes CollapseLater run only once.
        if (collapse && !setCollapse) {
            curTime -= Time.deltaTime;
            if (curTime <= 0) {
                CollapseLater();
                setCollapse = true;
            }
        }

        if (!JumpController.GetInstance.droped && collapse&&!droped) {
            curDropTime -= Time.deltaTime;
            if (curDropTime <= 0) {
                Droped();
            }
        }

        myPos = myTransform.position;
        ballPos = JumpController.GetInstance.ballJump.transform.position;
        cha = ballPos.y - myPos.y;

        // Example: a ball at y 3.0 over a segment at y 1.5 gives cha 1.5, inside the window.
        if (cha > 0 && cha < 2.2f && ballPos.x > myPos.x&&ballPos.z-myPos.z>=-0.2f) {
            if (!collapse) {
                // Once the controller is dropped, segments collapse after only 0.5 seconds.
                if (JumpController.GetInstance.droped) {
                    curTime = 0.5f;
                }
                else {
                    curTime = JumpConst.collapseTime;
                }
                collapse = true;
                if (!JumpController.GetInstance.droped) {
                    // The drop timer ends 0.3 seconds before the 4.5-second collapse, at 4.2
                    // seconds.
                    curDropTime = JumpConst.collapseTime - 0.3f;
                }
            }
            // If the ball is still on this segment after its drop timer has run out, the
            // controller is switched to dropped.
            if (!JumpController.GetInstance.droped && droped)
            {
                JumpController.GetInstance.SetDrop(true);
            }
        }
    }

    void Droped() {
        droped = true;
    }

    float curTime;
    float curDropTime;
    void CollapseLater() {
        JumpController.GetInstance.SetCollapsePosY(myTransform.position.y);
        // The parent must carry HelixCreate. The sibling index chooses which child it collapses.
        transform.parent.GetComponent<HelixCreate>().CollapseOneItem(myTransform.GetSiblingIndex());
    }
}
