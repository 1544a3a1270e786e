/*
 * Logo screen that loads the Textures/loading resource into the first child UITexture on Start.
 * When shown with arguments, it waits the number of seconds given in args[0] and then invokes the
 * show callback.
 */
using UnityEngine;
using System.Collections;

public class LogoPanel : UIBase {
    private UITexture m_LogoTex;
    private string m_logoPath;

    public override void Initialize()
    {
        m_LogoTex = transform.GetComponentInChildren<UITexture>();
        m_logoPath = "Textures/loading";
    }

    public override void Start()
    {
        base.Start();
        m_LogoTex.mainTexture = Resources.Load<Texture>(m_logoPath);
    }

    public override void RegistEvent()
    {

    }

    public override void Show(bool isResident)
    {
        base.Show(isResident);
        
    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB, args);
        // args[0] must be a boxed float; an int or a missing argument throws at this unboxing
        // cast.
        float time = (float)args[0];
        StartCoroutine(show(time));
    }

    private IEnumerator show(float time)
    {
        yield return new WaitForSeconds(time);
        // Invokes the callback stored in m_showCB; for example args[0] = 2f calls it about two
        // seconds after Show.
        this.m_showCB();
    }

    public override void UnInitialize()
    {
        
    }

    public override void UnRegistEvent()
    {
        
    }
	
}
