/*
 * Turns the ball's physics contacts into game events. Ring triggers add score and extend the pass
 * streak, diamond triggers add a diamond and fly the pickup toward the camera, and solid Triangle
 * or Cube hits end the game. Update also ends the game once the ball drops below the bottom of the
 * screen.
 */
using UnityEngine;
using DG.Tweening;

public class BallTrigger : MonoBehaviour
{
    private GameObject Control;
    private Camera myCamera;    
    private bool isActive = true;

    void Start()
    {
        Control = GameObject.Find("Control");
        myCamera = Camera.main;
    }

    void Update()
    {
        // 检测小球有没有超出屏幕外面
        if ((Time.frameCount % 5 == 0) && (myCamera != null))
        {
            // A screen y below 0 means the ball has fallen under the view. The IsDie test keeps
            // GameEnd from firing again, and the frame check limits the test to every fifth frame.
            if ((myCamera.WorldToScreenPoint(transform.position).y < 0) && !CSharpSingleton<JumpController>.GetInstance.IsDie)
            {
                CSharpSingleton<JumpController>.GetInstance.GameEnd();
            }
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.transform.CompareTag("triangle1"))
        {
            CSharpSingleton<JumpController>.GetInstance.AddScore();
            BallJump ballJump = transform.GetComponent<BallJump>();
            if (ballJump != null)
            {
                ballJump.AddScoreNum();
            }
        }
        else if (collider.transform.CompareTag("triangle2"))
        {
            CSharpSingleton<JumpController>.GetInstance.AddScore();
            BallJump ballJump = transform.GetComponent<BallJump>();
            if (ballJump != null)
            {
                ballJump.AddScoreNum();
            }
        }
        else if (collider.transform.CompareTag("diamond"))
        {
            // 钻石数量增加
            CSharpSingleton<JumpController>.GetInstance.AddDiamond(1);
            Transform curCollider = collider.transform;
            // The collider is disabled first so the moving diamond cannot trigger a second pickup.
            curCollider.GetComponent<Collider>().enabled = false;
            // 和其它环分离出来
            curCollider.SetParent(null);
            // 钻石运动到屏幕上方
            float x = CSharpSingleton<JumpController>.GetInstance.myCameraMove.transform.position.x - 1.6f;
            float y = CSharpSingleton<JumpController>.GetInstance.myCameraMove.transform.position.y + 5.6f;
            // The target is a fixed offset from the camera rig: 1.6 left and 5.6 up, at z -1.68.
            // Once the 0.5 s tween ends, a copy is spawned there as a child of the rig and the
            // flying one is destroyed.
            Vector3 endPos = new Vector3(x, y, -1.68f);
            curCollider.DOMove(endPos, 0.5f).onComplete = () =>
            {
                Instantiate(Resources.Load<GameObject>("Prefabs/Jump/diamond_1"), 
                endPos,Quaternion.identity, CSharpSingleton<JumpController>.GetInstance.myCameraMove.transform);
                Destroy(curCollider.gameObject);
            };
        }
    }
    // 碰到圆柱体或者横条，游戏结束
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.CompareTag("Triangle") || collision.transform.CompareTag("Cube"))
        {
            CSharpSingleton<JumpController>.GetInstance.GameEnd();
        }
    }

    void OnBecameInvisible()
    {
        return;
    }
}
