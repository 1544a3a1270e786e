/*
 * Shakes the camera for a short time. shake starts a coroutine that turns on random jitter for 0.1
 * seconds. During that time Update puts the camera at a random offset within 0.01 units on x and
 * y, at a fixed local z of -10. Afterwards the local position saved in Awake is restored.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 震动摄像机
/// </summary>
public class CameraShakeEffect : MonoBehaviour
{
    private Vector3 cameraPos;
    /// <summary>  
    /// 震动系数  
    /// </summary>  
    float shakeSpeed = 0.01f;
    bool isShake = false;

    void Awake()
    {
        cameraPos = this.transform.localPosition;
    }

    void Update()
    {
        if (isShake)
        {
            Vector2 er = Random.insideUnitCircle * shakeSpeed;
            // z is set to -10 and the saved z is not used, so during the shake the camera sits at
            // that depth.
            transform.localPosition = new Vector3(er.x, er.y, -10);
        }

    }

    /// <summary>
    /// 开始震动
    /// </summary>
    public void shake()
    {
        StartCoroutine(Concussion());
    }
    /// <summary>
    /// 结束震动
    /// </summary>
    IEnumerator Concussion()
    {
        isShake = true;
        // Calls that overlap each restore the saved position when they end. The first to finish
        // turns the shake off.
        yield return new WaitForSeconds(0.1f);
        isShake = false;
        transform.localPosition = cameraPos;
    }
}
