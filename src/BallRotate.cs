/*
 * Spins the ball's visual at 240 degrees per second about its y axis, forward when rotateSpeed is
 * positive and backward otherwise, including at zero.
 */
using UnityEngine;
using DG.Tweening;

public class BallRotate : MonoBehaviour
{
    private float speed = 240;

    void Update()
    {
        // 小球旋转
        if (CSharpSingleton<JumpController>.GetInstance.rotateSpeed > 0)
        {
            transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
        }
        else
        {
            transform.Rotate(new Vector3(0, -1 * speed * Time.deltaTime, 0));
        }
    }
}
