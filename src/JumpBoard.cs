/*
 * A jump-board segment. When a collider tagged Sphere enters, it moves the camera, background and
 * tip through the controller. If the collider has a BallJump, it calls JumpByJumpBoard, builds the
 * next map and turns off the Jump child's collider. It then recolours the Jump child and disables
 * its own collider, so it triggers only once.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class JumpBoard : MonoBehaviour {

    GameObject HelixParent;
    Transform child;

    float distance = 6;

    void Start () {
        child = transform.Find("Jump");
        HelixParent = GameObject.Find("HelixRot");
    }


    void ChangeColor() {
        Debug.Log("变颜色");
        child.GetComponent<Renderer>().material.color=JumpController.GetInstance.GetJumpBoardColor();
    }


    void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "Sphere") {
            JumpController.GetInstance.CameraFollow(true);
            JumpController.GetInstance.ChangeBackgroundColor();
            JumpController.GetInstance.HideTip();

            var ball = other.transform.GetComponent<BallJump>();
            if (ball != null) {
                ball.JumpByJumpBoard();
                CreateJumpLaterMap();
                var colider = child.GetComponent<Collider>();
                if (colider != null) {
                    colider.enabled = false;
                }
            }

            ChangeColor();
            GetComponent<Collider>().enabled = false;
        }
    }


    void CreateJumpLaterMap()
    {

        JumpController.GetInstance.AddScoreByJumpBoard();
        JumpController.GetInstance.MapReverse();
        JumpController.GetInstance.ChangeBackMusic();

        // Invoke looks up RestoreSpeed by name and calls it 0.3 seconds later.
        Invoke("RestoreSpeed", 0.3f);
        string path = JumpController.GetInstance.GetPrefabName();
        JumpController.GetInstance.CheckHelixNum();
        // The next ring is placed 6 units above, under the object named HelixRot found in Start,
        // with zero local rotation.
        var clone = GameObject.Instantiate(Resources.Load(path), new Vector3(0, transform.position.y + distance, 0), transform.rotation) as GameObject;
        clone.transform.parent = HelixParent.transform;
        clone.transform.localRotation = Quaternion.Euler(Vector3.zero);

        JumpController.GetInstance.CalculateHelixCount();
    }


    void RestoreSpeed() {
        JumpController.GetInstance.RestoreSpeed();
    }
}
