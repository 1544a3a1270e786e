/*
 * Detaches from its parent 2.5 seconds after each enable; disabling first cancels this.
 */
using UnityEngine;

public class ZhagaiCollapse : MonoBehaviour {

    void OnEnable()
    {
        Invoke("SetParentNull", 2.5f);
    }

    void OnDisable()
    {
        CancelInvoke("SetParentNull");
    }

    void SetParentNull()
    {
        transform.SetParent(null);
    }

}
