/*
 * Trigger that hands a ball tagged Sphere to its board jump once, passing the ball's height above
 * the camera, then disables its own collider so later contacts are ignored.
 */
using UnityEngine;

public class JumpDie : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Sphere")
        {
            BallJump _ball = other.transform.GetComponent<BallJump>();
            if (_ball != null)
            {
                float _localY = other.transform.position.y - JumpController.GetInstance.myCameraMove.transform.position.y;
                _ball.JumpToBoard(_localY);

                GetComponent<Collider>().enabled = false;
            }

        }
    }
}
