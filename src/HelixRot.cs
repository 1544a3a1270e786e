/*
 * Spins the helix root about Y by rotateSpeed degrees each physics step until death, and registers
 * it as helixParent in Awake.
 */
using UnityEngine;

public class HelixRot : MonoBehaviour {

    private void Awake() {
        JumpController.GetInstance.helixParent = transform;
    }

    void FixedUpdate () {
        if (JumpController.GetInstance.IsDie) {
            return;
        }
        transform.eulerAngles += new Vector3(0, JumpController.GetInstance.rotateSpeed, 0);
    }
}
