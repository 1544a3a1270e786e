/*
 * Handlers for UI buttons that switch JumpController's gameplay components as a group. MoveSpot
 * disables them and clears controlIsSpot, and MoveStart enables them and clears controlIsStart.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }

    // 场景移动到起始点 ,由ui按钮调用
    public void MoveSpot()
    {
        SomeScriptSetEnable(false);
        CSharpSingleton<JumpController>.GetInstance.controlIsSpot = false;

    }
    // 场景移动到下一个位置，由ui按钮调用
    public void MoveStart()
    {
        SomeScriptSetEnable(true);
        CSharpSingleton<JumpController>.GetInstance.controlIsStart = false;
    }

    // 一些脚本只允许在startstop状态下执行
    private void SomeScriptSetEnable(bool _active)
    {
        // Each referenced component must be assigned on JumpController, or this throws partway
        // through.
        CSharpSingleton<JumpController>.GetInstance.ball.enabled = _active;
        CSharpSingleton<JumpController>.GetInstance.cameraMove.enabled = _active;
        CSharpSingleton<JumpController>.GetInstance.ballJump.enabled = _active;
        CSharpSingleton<JumpController>.GetInstance.helixRot.enabled = _active;
        CSharpSingleton<JumpController>.GetInstance.myCameraMove.enabled = _active;
    }
}
