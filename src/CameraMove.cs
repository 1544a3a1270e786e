/*
 * Moves the camera rig upward behind the ball. Each FixedUpdate drifts it up by Camspeed and,
 * while following is allowed, also lerps its height toward the ball, faster when the ball is far
 * above. The game ends if the ball falls more than diedistance below the camera. Follow is toggled
 * from outside, and Awake registers the rig with JumpController.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public float Camspeed;              //  世界坐标水平速度
    private float speed = 0.4f;          //  每帧插值计算的速度
    public Transform objectToFollow;
    private float difference;           //  小球和相机的坐标插值
    private float startFollowDistance = 3;  // 开始跟随小球的运动
    private float diedistance = 3;          // 和小球相差的位置，大于死亡
    private bool startMove;                 // 相机运动状态

    private float jumpBoardFollowSpeed = 4;  // 跳跳板的跟随速度
    private float normalFollowSpeed = 0.4f; // 正常的速度

    private bool moveAble = true;       // 相机是否移动，默认 true
    private bool cylinderParent;        // 圆柱体的父节点

    private Transform myTransform;

    void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.myCameraMove = this;
        myTransform = transform;
    }

    void FixedUpdate()
    {
        // 死亡状态不执行后续
        if (CSharpSingleton<JumpController>.GetInstance.IsDie)
        {
            return;
        }

        // 坐标插值
        transform.Translate(Vector3.up * Time.deltaTime * Camspeed);
        // 是否允许执行脚本后续
        if (!moveAble)
        {
            return;
        }

        difference = objectToFollow.position.y - transform.position.y;
        // Between 2 and 3 units above, the previous speed is kept. With speed 0.4 and a 0.02 s
        // step, t is 0.008, so the camera closes 0.8% of the gap per step; beyond 3 units it
        // closes 8%.
        if (difference > 3)
        {
            speed = jumpBoardFollowSpeed;
        }
        else if (difference < 2)
        {
            speed = normalFollowSpeed;
        }
        float t = speed * Time.deltaTime;
        var newPos = transform.position;
        newPos.y = Mathf.Lerp(transform.position.y, objectToFollow.position.y, t);
        transform.position = newPos;

        // 小球和相机之间的距离 如果小于一定值则让小球和相机距离不再变化
        if (difference < 0.1f)
        {
            startMove = false;
        }
        // 小球和镜头相差距离过大之后死亡
        if (difference < -1 * diedistance && !CSharpSingleton<JumpController>.GetInstance.IsDie)
        {
            CSharpSingleton<JumpController>.GetInstance.GameEnd();
        }
    }

    void LateUpdate()
    {
        // 圆柱体的父节点是相机
        if (cylinderParent == false)
        {
            // The cylinder is reparented once the camera's local height passes -13.9, and from
            // then on it moves with the camera.
            if (myTransform.localPosition.y > -13.9)
            {
                CSharpSingleton<JumpController>.GetInstance.Cylinder.SetParent(myTransform);
                cylinderParent = true;
            }
        }
    }

    // 相机跟随 _active:true 跟随 false 不跟随
    public void Follow(bool _active)
    {
        moveAble = _active;
    }
}
