using UnityEngine;
using DG.Tweening;

public class CameraShakeEffect : MonoBehaviour
{
    public void shake()
    {
       Tweener e= this.transform.DOShakePosition(0.4f, 0.3f, 10);
        
    }
}
