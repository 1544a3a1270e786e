/*
 * Orbits this object about the world up axis through the cylinder position captured in Start, at
 * 100 degrees per second, pausing while the player is dead.
 */
using UnityEngine;

public class CollapseItem : MonoBehaviour {

    Vector3 center;

    float rotateSpeed = 100f;
    float moveSpeed = 0.1f;
    float addMoveSpeed = 3f;

    void Start () {
        moveSpeed = 0.2f;
        addMoveSpeed = 1f;
        center = JumpController.GetInstance.Cylinder.position;
    }
    
    void FixedUpdate () {
        if (JumpController.GetInstance.IsDie) {
            return;
        }
        // Only the sign of the controller's rotateSpeed matters here; zero or negative turns the
        // orbit the other way.
        if (JumpController.GetInstance.rotateSpeed > 0) {
            transform.RotateAround(center, Vector3.up, rotateSpeed * Time.deltaTime);
            
        }
        else {
            transform.RotateAround(center, Vector3.up, -rotateSpeed * Time.deltaTime);
        }
    }
}
