/*
 * Builds one helix ring from the segment children under this object and later collapses it. Start
 * sizes the number of gaps and barriers by the ring's height, recolours the segments, adds barrier
 * triangles and a diamond, and cuts gaps by hiding segments on every ring but the first. A
 * collider tagged Sphere entering the ring's trigger spawns the next ring above it. Collapse hides
 * segments and spawns pooled falling pieces from the "collapse" pool. It runs one segment at a
 * time through CollapseOneItem, which HelixItem calls, or as a timed run through the CollapseOne
 * and CoroutineCollapse coroutines. collapseNum is the cursor all three share.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;
using System.Collections.Generic;
using System.Linq;

public class HelixCreate : MonoBehaviour {

    public Material[] helixMats;
    List<GameObject> Helix = new List<GameObject>();

    Renderer myRender;

    /// <summary>
    /// Loop bounds for CreateInterspace and CreateBarrier, set from the ring's height in Start and
    /// then doubled into whole counts.
    /// </summary>
    float interspaceNum;
    float barrierNum;
    GameObject CameraMove;
    /// <summary>
    /// Segment count cached in Start before any triangle or diamond is parented here. Later
    /// children are appended after the segments, so loops bounded by this value visit only the
    /// original segments.
    /// </summary>
    int childCount;
    int collapseNum;
    /// <summary>
    /// Speed handed to the CameraMove component each time the next ring is spawned.
    /// </summary>
    float CameraMoveSpeed=0.67f;
    /// <summary>
    /// Vertical gap between this ring and the ring CreateNextHelix spawns.
    /// </summary>
    float distance = 5.4f;
    /// <summary>
    /// Seconds the coroutines wait on reaching a JumpBoard segment before destroying this ring.
    /// </summary>
    float JumpBoardTime = 1;

    Transform myTransform;
    SpawnPool spawnPool;
    /// <summary>
    /// Set when a coroutine reaches a JumpBoard segment; it stops the EndCollapseOne call at the
    /// end of that run.
    /// </summary>
    bool seeJumpBoard;
    bool isCollapse;

    /// <summary>
    /// Range of the random height added above a segment when placing the diamond.
    /// </summary>
    float diamondMin_y = 1.3f;
    float diamondMax_y = 2.3f;

    /// <summary>
    /// Last falling piece spawned by CollapseOneItem. Barrier debris spawned there is parented to
    /// whichever piece is current at that moment.
    /// </summary>
    Transform item;

    void Start () {
        spawnPool = PoolManager.Pools["collapse"];
        collapseNum = 0;
        myTransform = transform;
        childCount = transform.childCount;
        // Rings whose name starts with HelixJump are treated as jump-board rings by
        // CreateInterspace.
        if (myTransform.name.StartsWith("HelixJump")) {
            isJumpBoard = true;
        }

        // Candidate segment indices for the diamond. GetRandom removes each pick so it cannot be
        // chosen again.
        diamondIndexs = new List<int>();
        CameraMove = JumpController.GetInstance.myCameraMove.gameObject;
        for (int i = 0; i < transform.childCount; i++) {
            Helix.Add(transform.GetChild(i).gameObject);
            diamondIndexs.Add(i);
        }
        // Number scales these thresholds by the ring's Y scale. With localScale.y of 1, the bounds
        // are 28, 73, 133 and 178, so a ring at y 50 gets interspaceNum 1 and barrierNum 0.5
        // before doubling. A ring at y 0 or below matches no branch and keeps 0 for both.
        if (transform.position.y > 0 && transform.position.y <= Number(10)) {
            interspaceNum = 0.5f;
            barrierNum = 0.5f;
        } else if (transform.position.y > Number(10) && transform.position.y <= Number(25)) {
            interspaceNum = 1;
            barrierNum = 0.5f;
        } else if (transform.position.y > Number(25) && transform.position.y <= Number(45)) {
            interspaceNum = 1;
            barrierNum = 1;
        } else if (transform.position.y > Number(45) && transform.position.y <= Number(60)) {
            interspaceNum = 1.5f;
            barrierNum = 1.5f;
        } else if (transform.position.y > Number(60)) {
            interspaceNum = 2;
            barrierNum = 2;
        }
        // Doubling gives whole loop counts: 0.5 becomes 1, 1 becomes 2, 1.5 becomes 3 and 2
        // becomes 4.
        interspaceNum *= 2;
        barrierNum *= 2;
       
        // Runs before barriers and the diamond are added, while the children are still only the
        // segments.
        ChangeMaterial(JumpController.GetInstance.CurHelixMatIndex);
        CreateBarrier();
        CreateDiamond();

        // The first ring gets barriers and a diamond but no gaps.
        if (JumpController.GetInstance.curHelixNum == 1) {
            return;
        }

        CreateInterspace();
       
    }


    /// <summary>
    /// CreateNextHelix removes the BoxCollider, so this trigger builds the next ring once per ring.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "Sphere") {
            CreateNextHelix();
        }
    }

    public void CreateNextHelix() {
        JumpController.GetInstance.StartScore();
        string path = JumpController.GetInstance.GetPrefabName();
        // The prefab path comes from the controller. The clone is placed distance (5.4) above this
        // ring, at x and z of 0.
        var clone = GameObject.Instantiate(Resources.Load(path), new Vector3(0, transform.position.y + distance, 0), transform.rotation) as GameObject;
        GameObject.Destroy(transform.GetComponent<BoxCollider>());
        // Parented under the rotating helix root with identity local rotation, so its orientation
        // follows the root.
        clone.transform.parent = JumpController.GetInstance.helixParent;
        clone.transform.localRotation = Quaternion.identity;
        JumpController.GetInstance.CalculateHelixCount();
        CameraMove.GetComponent<CameraMove>().Camspeed = CameraMoveSpeed;
        JumpController.GetInstance.ResetExistIndexs();
        JumpController.GetInstance.CheckHelixNum();
        JumpController.GetInstance.HideTip();
    }

    /// <summary>
    /// Maps a level number to a world height: (num - 1) * localScale.y * 3 + 1. Level 1 is
    /// therefore y 1 at any scale.
    /// </summary>
    float Number(float num) {
        return (num - 1) * transform.localScale.y * 3 + 1;
    }

    void CreateInterspace() {

        // Each pass opens a gap by hiding two or three neighbouring segments, and spawns a
        // triangle2 marker at a segment's first child. The controller supplies the segment index.
        for (int i = 0; i < interspaceNum; i++) {
            int index = JumpController.GetInstance.GetRandomNum();

            try {
                // Random.Range with int bounds excludes the top value, so this picks case 0 or
                // case 1.
                switch (Random.Range(0, 2)) {
                    case 0:

                        // Case 0 reads index-1 and index-2, so it needs index 2 or higher. An
                        // out-of-range index throws into the catch below, which only logs and goes
                        // on to the next pass.
                        var clone = GameObject.Instantiate(Resources.Load("Prefabs/Jump/triangle2"), Helix[index-1].transform.GetChild(0).position, Helix[index - 1].transform.GetChild(0).transform.rotation) as GameObject;
                        clone.transform.parent = transform;
                        // On jump-board rings, the three segments are hidden only when the picked
                        // segment has a HelixItem.
                        if (isJumpBoard) {
                            if (Helix[index].GetComponent<HelixItem>() !=null)
                            {
                                Helix[index].gameObject.SetActive(false);
                                Helix[index - 1].gameObject.SetActive(false);
                                Helix[index - 2].gameObject.SetActive(false);
                            }
                            else
                            {
                                
                            }
                        }
                        else {
                            Helix[index].gameObject.SetActive(false);
                            Helix[index - 1].gameObject.SetActive(false);
                            Helix[index - 2].gameObject.SetActive(false);
                        }
                        
                        break;
                    case 1:
                        // Case 1 places the marker at the picked segment itself and hides that
                        // segment and the one before it, so it needs index 1 or higher.
                        var clone2 = GameObject.Instantiate(Resources.Load("Prefabs/Jump/triangle2"), Helix[index].transform.GetChild(0).position, Helix[index].transform.GetChild(0).transform.rotation) as GameObject;
                        clone2.transform.parent = transform;
                        Helix[index].gameObject.SetActive(false);
                        Helix[index - 1].gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception e) {
                Debug.LogWarning("错误" + index + "           " + Helix.Count + "         " + e);
            }
        }
    }


    void CreateBarrier() {

        // Each pass adds triangle and triangle1 clones under one segment, posed at its first
        // child. The extra children push the segment's child count above one, and the collapse
        // methods test childCount > 1 to decide whether to spawn barrier debris.
        for (int i = 0; i < barrierNum; i++) {
            int index = JumpController.GetInstance.GetRandomNum();
            try {
                if (Helix[index].transform.childCount == 0) {
                }
                var clone = GameObject.Instantiate(Resources.Load("Prefabs/Jump/triangle"), Helix[index].transform.GetChild(0).position, Helix[index].transform.GetChild(0).transform.rotation) as GameObject;
                var clone1 = GameObject.Instantiate(Resources.Load("Prefabs/Jump/triangle1"), Helix[index].transform.GetChild(0).position, Helix[index].transform.GetChild(0).transform.rotation) as GameObject;
                clone.transform.parent = Helix[index].transform;
                clone1.transform.parent = Helix[index].transform;
            }
            catch (System.Exception e) {
                Debug.LogWarning("[HelixCreate] 错误  "+index +"     "+Helix.Count + "" +e);
            }
        }
    }


    List<int> diamondIndexs;

    void CreateDiamond() {

        int randomNum = 1;
        float diamondRate = 1;
        // Every band of five rings maps to a rate of 1. The diamond therefore appears unless
        // Random.Range(0f, 1), whose float bounds are inclusive, returns exactly 1.
        switch (JumpController.GetInstance.curHelixNum/5) {
            case 0:
                diamondRate = 1f;
                break;
            case 1:
                diamondRate = 1;
                break;
            case 2:
                diamondRate = 1;
                break;
            case 3:
                diamondRate = 1;
                break;
            case 4:
                diamondRate = 1;
                break;
            case 5:
                diamondRate = 1;
                break;
            case 6:
                diamondRate = 1;
                break;
            case 7:
                diamondRate = 1;
                break;
            case 8:
                diamondRate = 1;
                break;
            case 9:
                diamondRate = 1;
                break;
            default:
                diamondRate = 1;
                break;
        }
        float randomValue = Random.Range(0f, 1);
        if (diamondRate > randomValue) {
            for (int i = 0; i < randomNum; i++) {
                // Draws only from list positions 4 and up. The list starts as 0..childCount-1, so
                // with 20 segments the diamond goes on a segment from 4 to 19.
                int index = GetRandom(4, diamondIndexs.Count);

                var helixItem = myTransform.GetChild(index);
                var pos = helixItem.position;
                // Parented to the ring rather than to the segment, so it does not change any
                // segment's child count.
                var clone = Instantiate(Resources.Load("Prefabs/Jump/Diamond"), new Vector3(pos.x, pos.y + UnityEngine.Random.Range(diamondMin_y, diamondMax_y), pos.z), Quaternion.identity) as GameObject;
                clone.transform.SetParent(myTransform);
            }
        }
    }

    int GetRandom(int min,int max)
    {
        // Int Random.Range excludes max, so the position stays inside the list. The entries are
        // unique, so Remove deletes the value just picked.
        var value = diamondIndexs[Random.Range(min, max)];
        diamondIndexs.Remove(value);
        return value;
    }

    void CheckDestroyHelix() {
        Debug.Log("检测");
    }

    public void StartCollapse() {
    }

    bool isJumpBoard;

    public void ContinueCollapse()
    {
    }

    bool IsDie()
    {
        return JumpController.GetInstance.IsDie;
    }

    /// <summary>
    /// Collapses the segment at sibling index _index at once. It hides the segment, spawns debris
    /// if the segment has barriers, and on even indices spawns a falling piece. Example: with
    /// rotateSpeed &gt; 0 and _index 6, the pieces get a yaw of -54 degrees added to the segment's
    /// rotation; a negative rotateSpeed gives +54.
    /// </summary>
    public  void CollapseOneItem(int _index) {
        collapseNum = _index;
        Vector3 curPos;
        Vector3 curRotation;
        Transform curOne = transform.GetChild(collapseNum);
        curPos = curOne.position;
        curRotation = curOne.rotation.eulerAngles;
        curOne.gameObject.SetActive(false);

        // A count above one is what CreateBarrier's two added triangles produce, and such segments
        // get a triangleCollapse piece.
        if (curOne.childCount > 1) {
            Transform child;
            if (JumpController.GetInstance.rotateSpeed > 0) {
                child = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, -9 * collapseNum, 0)));
            }
            else {
                child = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, 9 * collapseNum, 0)));
            }

            // Scale is reset first because a pooled instance may still carry a mirrored scale from
            // an earlier spawn. If the inner triangleCollapse child then points downward, Z is
            // flipped to -1.
            child.localScale = new Vector3(1, 1, 1);
            var childTrans = child.Find("triangleCollapse");
            if (childTrans.up.y < 0) {
                child.localScale = new Vector3(1, 1, -1);
            }
            // The debris is attached to the current falling piece so it drops with it. On the
            // first call item is still null, and the debris keeps the parent the pool gave it.
            if (item != null) {
                child.SetParent(item);
            }
        }

        // Only even indices spawn a new piece. Debris of the following odd segment attaches to
        // that piece.
        if (collapseNum % 2 == 0) {
            if (JumpController.GetInstance.rotateSpeed > 0) {
                item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, -9 * collapseNum, 0)));
            }
            else {
                item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, 9 * collapseNum, 0)));
            }

            // Any tween still running on the pooled transform is stopped. The piece then falls
            // tarPosY (-5) over moveSpeed (2.5) seconds, easing in quadratically.
            DOTween.Kill(item, false);
            item.DOMoveY(curPos.y + tarPosY, moveSpeed, false).SetEase(Ease.InQuad);
        }
        // Leaves the cursor on the next segment, which is where CoroutineCollapse resumes.
        collapseNum++;
    }

    /// <summary>
    /// Collapses segments from collapseNum onward, one every 0.09 seconds, for at most childCount
    /// passes. Hidden segments are skipped and death stops the run. A JumpBoard segment ends the
    /// run by waiting JumpBoardTime and destroying this ring. The local item shadows the field, so
    /// pieces from CollapseOneItem are not reused here.
    /// </summary>
    IEnumerator CollapseOne() {
        Transform item = null;
        for (int i = 0; i < childCount; i++) {
            if (JumpController.GetInstance.IsDie) {
                isCollapse = false;
                break;
            }

            yield return new WaitForSeconds(0.09f);
            
            // Stops before GetChild when skipped segments have moved the cursor past the last
            // child.
            if (collapseNum >= myTransform.childCount) {
                Debug.LogWarning("不可能进来 数据有误" + collapseNum + "       " + myTransform.childCount);
                break;
            }

            try {
                Transform curOne = transform.GetChild(collapseNum);
                if (!curOne.gameObject.activeSelf) {
                    collapseNum++;
                    continue;
                }
            }
            catch (System.Exception e) {
                Debug.LogWarning("[有错] " + collapseNum + "   " + e);
            }
            Transform curOne1 = transform.GetChild(collapseNum);
            {
                Vector3 curPos;
                Vector3 curRotation;
                curPos = curOne1.position;
                curRotation = curOne1.rotation.eulerAngles;
                if (!curOne1.gameObject.activeSelf) {
                    collapseNum += 1;
                    continue;
                }
                // A jump-board segment ends the collapse: isCollapsing is cleared, then this ring
                // is destroyed.
                if (curOne1.GetComponent<JumpBoard>() != null) {
                    Debug.LogWarning("这是跳板");
                    seeJumpBoard = true;
                    yield return new WaitForSeconds(JumpBoardTime);

                    Debug.Log("销毁");
                    JumpController.GetInstance.isCollapsing = false;

                    Destroy(gameObject);
                    break;
                }

                curOne1.gameObject.SetActive(false);
                if (curOne1.childCount > 1) {
                    Transform child;
                    if (JumpController.GetInstance.rotateSpeed > 0) {
                        child = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, -9 * collapseNum, 0)));
                    }
                    else {
                        child = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, 9 * collapseNum, 0)));
                        child.localScale = new Vector3(1, 1, -1);
                    }
                    if (item != null) {
                        child.SetParent(item);
                    }
                }

                // Piece parity follows the pass counter i, not the segment index, so the pairing
                // shifts when the run starts at an odd collapseNum.
                if (i % 2 == 0) {
                    if (JumpController.GetInstance.rotateSpeed > 0) {
                        item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, -9 * collapseNum, 0)));
                    }
                    else {
                        item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, 9 * collapseNum, 0)));
                    }
                    DOTween.Kill(item, false);
                    item.DOMoveY(curPos.y + tarPosY, moveSpeed, false).SetEase(Ease.InQuad);
                }
                collapseNum += 1;

            }
        }

        // The controller is told the ring finished only if the player is alive and no jump board
        // ended the run.
        if (!JumpController.GetInstance.IsDie && !seeJumpBoard) {
            JumpController.GetInstance.EndCollapseOne();
        }
    }

    /// <summary>
    /// Resumes from collapseNum after 0.3 seconds. Because i starts at collapseNum and both advance
    /// together, i % 2 follows the segment index, as it does in CollapseOneItem.
    /// </summary>
    IEnumerator CoroutineCollapse() {
        Debug.Log("继续坍塌 " + transform.name + "        " + collapseNum + "        " + childCount);
        yield return new WaitForSeconds(0.3f);
        Transform item = null;
        for (int i = collapseNum; i < childCount; i++) {
            if (JumpController.GetInstance.IsDie) {
                isCollapse = false;
                break;
            }

            yield return new WaitForSeconds(0.09f);


            // Unlike CollapseOne, an out-of-range cursor only logs here, and the loop continues
            // until i reaches childCount.
            if (collapseNum >= myTransform.childCount) {
                Debug.LogWarning("数据有误" + collapseNum + "       " + myTransform.childCount);
            }
            else {
            
                try {
                    Transform curOne = transform.GetChild(collapseNum);

                    if (!curOne.gameObject.activeSelf) {
                        collapseNum++;
                        continue;
                    }
                }
                catch (System.Exception e) {
                    Debug.LogWarning("[有错] " + collapseNum + "   " + e);
                }

                Transform curOne1 = transform.GetChild(collapseNum);
                {
                    Vector3 curPos;
                    Vector3 curRotation;

                    curPos = curOne1.position;
                    curRotation = curOne1.rotation.eulerAngles;
                    if (curOne1.GetComponent<JumpBoard>() != null) {
                        Debug.LogWarning("这是跳板");
                        seeJumpBoard = true;
                        yield return new WaitForSeconds(JumpBoardTime);

                        // Destroy takes effect at the end of the frame, so isCollapsing is still
                        // cleared before break ends the coroutine.
                        Destroy(gameObject);
                        JumpController.GetInstance.isCollapsing = false;
                        break;
                    }

                    curOne1.gameObject.SetActive(false);
                    if (curOne1.childCount > 1) {
                        Debug.Log("出现障碍物" + curPos + "    " + curOne1.transform.rotation);
                        Transform child1;
                        if (JumpController.GetInstance.rotateSpeed > 0) {
                            child1 = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, -9 * collapseNum, 0)));
                        }
                        else {
                            child1 = spawnPool.Spawn("triangleCollapse", curPos, Quaternion.Euler(curRotation + new Vector3(1, 9 * collapseNum, 0)));
                            child1.localScale = new Vector3(1, 1, -1);
                        }
                        if (item != null) {
                            child1.SetParent(item);
                        }
                    }

                    if (i % 2 == 0) {
                        if (JumpController.GetInstance.rotateSpeed > 0) {
                            item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, -9 * collapseNum, 0)));
                        }
                        else {
                            item = spawnPool.Spawn("collapse", curPos, Quaternion.Euler(curRotation + new Vector3(0, 9 * collapseNum, 0)));
                        }

                        DOTween.Kill(item, false);
                        item.DOMoveY(curPos.y + tarPosY, moveSpeed, false).SetEase(Ease.InQuad);
                    }
                }
                collapseNum++;
            }
        }
       
        if (!JumpController.GetInstance.IsDie && !seeJumpBoard) {
            JumpController.GetInstance.EndCollapseOne();
        }
    }

    /// <summary>
    /// How far each falling piece drops, measured from its segment's height.
    /// </summary>
    float tarPosY=-5f;
    /// <summary>
    /// Duration in seconds of that drop; CollapseOneItem and both coroutines read this field.
    /// </summary>
    float moveSpeed = 2.5f;

    /// <summary>
    /// Gives helixMats[_index] to each of the first childCount children that has a Renderer. _index
    /// must be inside helixMats.
    /// </summary>
    public void ChangeMaterial(int _index) {
        for (int i = 0; i < childCount; i++) {
            myRender = myTransform.GetChild(i).GetComponent<Renderer>();
            if (myRender != null) {
                myRender.material = helixMats[_index];
            }
        }
    }
}
