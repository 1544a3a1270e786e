using UnityEngine;

public class loading : MonoBehaviour
{

    public UITexture m_test;

    // Use this for initialization
    void Start()
    {

        // m_test must carry a TweenAlpha; this object is destroyed when that tween finishes.
        TweenAlpha ta = m_test.GetComponent<TweenAlpha>();
        ta.AddOnFinished(delegate ()
        {
            Destroy(this.gameObject);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
