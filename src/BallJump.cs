/*
 * Drives the player ball's jumping and its sound feedback. Update measures the ground distance,
 * and LateUpdate uses it to detect landing, which re-enables camera follow and restores two jumps.
 * A mouse press then spends one jump with an upward impulse, plus a coroutine that keeps pushing
 * with fading force while the button is held. Jump boards go around the count through JumpToBoard
 * and JumpByJumpBoard, which zero jumpNum so no mouse jump is left in the air. AddScoreNum counts
 * passes chained within one second and shows tips at two and three; most game state is read from
 * or reported to the shared JumpController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;

public class BallJump : MonoBehaviour
{
    private float JumpPressure = 20; // 开始跳跃时给的力
    private float laterForce = 86;   // 按住后添加的力
    private float jumpBoardForce = 75;// 跳跳板跳的力
    private float minDistance = 0.4f;    // 距离板块的距离小于这个距离时可以跳跃
    private float jumpTime = 0.4f;   // 跳跃的时间
    private int jumpNum = 2;         // 跳跃次数

    // 进入可以跳跳板状态
    public bool SeeJumpboard
    {
        get => seeJumpboard;
    }

    private bool canJump;
    private bool isJump;
    private bool jumpButtonPressed;
    private Rigidbody rig;
    private Vector3 BallPos;            // 球位置
    private RaycastHit hit;
    private Ray ray;
    private Transform myTransform;
    private int DefaultLayer;
    private float distance;             // 球与地面的距离

    private bool setData = false;       // 是否获取了数据

    private AudioSource myAudio;        // 音频源
    private AudioClip jumpClip;         // 跳跃的clip
    private AudioClip diamondClip;       // 踩到钻石的

    // 能进入跳板的判断
    private bool seeJumpboard;          // 能跳板吗

    // 无缝通过的判断
    private int curAddScoreNum;         // 连续通过的次数
    private float addTime = 1;          // 在这个时间内无缝通过
    void Awake()
    {
        CSharpSingleton<JumpController>.GetInstance.Initialize();
        // Sets gravity for the whole physics scene, not only for this ball.
        Physics.gravity = Vector3.down * 40;
        myTransform = transform;
        rig = GetComponent<Rigidbody>();
        DefaultLayer = LayerMask.NameToLayer("Ground");
        myAudio = GetComponent<AudioSource>();
        jumpClip = Resources.Load<AudioClip>("Music/jump");
        diamondClip = Resources.Load<AudioClip>("Music/diamond");
        if (MonoSingleton<GameControl>.GetInstance.m_curLxtySkin != null)
        {
            myTransform.Find("Ballrotate").GetComponent<Renderer>().material = MonoSingleton<GameControl>.GetInstance.m_curLxtySkin;
        }
        else
        {
            Debug.LogWarning("没有选择材质");
        }
    }
    
    // 能跳跳板了
    public void SeeJumpBoard(bool _active)
    {
        seeJumpboard = _active;
    }
    // 在进入跳板的状态下，小球碰到跳板进行跳跃
    public void JumpToBoard(float _force)
    {
        // 跳跃次数发生改变
        jumpNum = 0;
        // Vertical speed is cleared either way. Only a ball rising at most 8 units per second also
        // gets the 20-unit impulse.
        Debug.Log("速度" + rig.velocity.y);

        // 跳板高度远大于小球，小球距离跳板小于一定值的时候不能改变力。只为了解决反弹的现象
        if (rig.velocity.y > 8)
        {
            rig.velocity = Vector3.zero;
        }
        else
        {
            rig.velocity = Vector3.zero;
            rig.AddForce(JumpPressure * Vector3.up * 1, ForceMode.Impulse);
        }
    }

    // 无缝通过的次数计数
    public void AddScoreNum()
    {
        // Each pass cancels the pending reset and schedules a new one addTime seconds later, so
        // passes less than a second apart keep counting. A count of 2 or 3 shows a tip; higher
        // counts show none until the reset.
        CancelInvoke("RestoreAddNum");
        curAddScoreNum++;
        if (curAddScoreNum == 2)
        {
            CSharpSingleton<JumpController>.GetInstance.ShowWordTip(JumpConst.zhangai2);
        }
        if (curAddScoreNum == 3)
        {
            // Integer Random.Range excludes the upper bound, so this picks 0 or 1 with even odds.
            int index = UnityEngine.Random.Range(0, 2);
            if (index == 0)
            {
                CSharpSingleton<JumpController>.GetInstance.ShowWordTip(JumpConst.zhangai31);
            }
            else
            {
                CSharpSingleton<JumpController>.GetInstance.ShowWordTip(JumpConst.zhangai32);
            }
        }

        Invoke("RestoreAddNum", addTime);
    }
    private void RestoreAddNum()
    {
        curAddScoreNum = 0;
    }

     void Update()
    {
        // 小球死亡则不执行后续
        if (CSharpSingleton<JumpController>.GetInstance.IsDie)
        {
            return;
        }
        // If the ray finds nothing on the Ground layer within 1000 units, distance keeps its last
        // value.
        ray = new Ray(myTransform.position, Vector3.down);
        // 获取小球下方 到地面的距离（检测地面的碰撞体Layer）
        if (Physics.Raycast(ray, out hit, 1000, 1 << DefaultLayer))
        {
            distance = myTransform.position.y - hit.point.y;
        }

        // 调整场景背景颜色
        if (Input.GetKeyDown(KeyCode.Space))
        {
            CSharpSingleton<JumpController>.GetInstance.ChangeBackgroundColor();
        }

        // 提示框
        if (Input.GetKeyDown(KeyCode.Q))
        {
            CSharpSingleton<JumpController>.GetInstance.ShowTip(100);
        }
    }

    void LateUpdate()
    {
        // 小球死亡则不执行后续
        if (CSharpSingleton<JumpController>.GetInstance.IsDie)
        {
            return;
        }

        // ui区域不能控制
        if (UICamera.Raycast(Input.mousePosition))
        {
            return;
        }
        // 小球碰到地面
        if (distance < minDistance)
        {
            // 到地面且还没有获取数据   启用相机跟随
            if (canJump != true)
            {
                // Runs once per landing. canJump only goes true here and goes false once the ball
                // is above minDistance, so the follow, the velocity stop and the refill of two
                // jumps are not repeated on every grounded frame.
                CSharpSingleton<JumpController>.GetInstance.CameraFollow(true); // 跟随
                canJump = true;
                rig.velocity = Vector3.zero;
                jumpNum = 2;               // 小球碰到地面的时候再更新数据
            }
        }
        else
        {
            // 没有到地面
            if (canJump == true)
            {
                canJump = false;
            }
        }
        // Input读取输入控制
        if (Input.GetMouseButtonDown(0))
        {
            // The held flag must be set before Jump starts JumpRoutine, because that loop exits at
            // once if the flag is false.
            jumpButtonPressed = true;
            isJump = false;
            Jump();
        }

        if (Input.GetMouseButtonUp(0))
        {
            jumpButtonPressed = false;
        }
    }

    // 踩到钻石
    public void AddDiamond()
    {
        myAudio.PlayOneShot(diamondClip);
    }

    // 开始加分
    public void StartAddScore()
    {
        StartCoroutine(AddScoreWithTime());
    }
    IEnumerator AddScoreWithTime()
    {
        // Loops forever at JumpController.addScoreTime intervals and skips the award while the
        // ball is dead. Each StartAddScore call starts another such loop.
        while (true)
        {
            yield return new WaitForSeconds(CSharpSingleton<JumpController>.GetInstance.addScoreTime);
            if (!CSharpSingleton<JumpController>.GetInstance.IsDie)
            {
                CSharpSingleton<JumpController>.GetInstance.AddScoreWithTime();
            }
        }
    }
    // 游戏结束
    public void GameEnd()
    {
        // Switching kinematic on and off with a zero velocity in between stops the ball before
        // gravity is turned off.
        rig.isKinematic = true;
        rig.velocity = Vector3.zero;
        rig.isKinematic = false;
        // 重力关闭
        rig.useGravity = false;
    }
    // 跳跃 Impulse 即时添加一个力
    private void Jump()
    {
        if (jumpNum <= 0)
        {
            return;
        }
        PlayJumpVoice();
        // 取消摄像机跟随
        CSharpSingleton<JumpController>.GetInstance.CameraFollow(false);

        jumpNum--;
        // setData is false everywhere in this class, so SetKey runs whenever a jump spends the
        // last of the count, for example the second jump after landing.
        if (setData == false && jumpNum == 0)
        {
            CSharpSingleton<JumpController>.GetInstance.ballUI.SetKey();
        }
        // 初始力度
        rig.velocity = Vector3.zero;
        rig.AddForce(Vector3.up * JumpPressure, ForceMode.Impulse);
        isJump = true;
        StartCoroutine(JumpRoutine());
    }

    // 在跳跃的时候 始终添加一个固定的力
    // jumpTime:跳跃的时间  jumpButtonPressed：是否一直按着  laterFord：后续添加的力
    IEnumerator JumpRoutine()
    {
        float timer = 0f;
        while (jumpButtonPressed && timer < jumpTime)
        {
            float proportionCompleted = timer / jumpTime;
            // The extra force fades linearly from laterForce to zero: at 0.2 s of the 0.4 s window
            // it is 43 upward. Releasing the button ends it early.
            Vector3 thisFrameJumpVector = Vector3.Lerp(Vector3.up * laterForce, Vector3.zero, proportionCompleted);
            rig.AddForce(thisFrameJumpVector);
            timer += Time.deltaTime;
            yield return null; 
        }
        isJump = false;
    }

    // 通过跳板跳出去
    public void JumpByJumpBoard()
    {
        SeeJumpBoard(false);
        PlayJumpVoice();
        // No jumps remain after a board launch, so the ball cannot add a mouse jump until it lands
        // again.
        jumpNum = 0;
        rig.isKinematic = true;
        rig.velocity = Vector3.zero;
        rig.isKinematic = false;
        rig.AddForce(Vector3.up * jumpBoardForce, ForceMode.Impulse);
    }

    // 播放跳跃的音效
    private void PlayJumpVoice()
    {
        myAudio.PlayOneShot(jumpClip);
    }
}
