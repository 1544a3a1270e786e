/*
 * Turns its object each physics step around the camera rig's position about the world up axis, by
 * the negative of rotateSpeed, and holds still while IsDie is set.
 */
using UnityEngine;


public class effectsMove : MonoBehaviour
{

    private GameObject Cyl;//求一个圆柱体，让他绕着这个轴围绕
    void Start()
    {
        Cyl = GameObject.Find("CameraMove"); //得到一个name为CameraMove的对象
    }

    void FixedUpdate()
    {
		if(JumpController.GetInstance.IsDie)
		{
			return;
		}
      
        transform.RotateAround(JumpController.GetInstance.myCameraMove.transform.position, Vector3.up, -1 * JumpController.GetInstance.rotateSpeed);   //得到当前木桩的帧行速度
        //反方向旋转
    }
}
