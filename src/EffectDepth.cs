/*
 * Keeps child renderers drawn just above an NGUI widget. Each frame AdjustRQ reads the render
 * queue of the target widget's draw call and, only when it has changed, sets every child
 * renderer's material, including inactive ones, to that queue plus one. For example, a queue of
 * 3000 becomes 3001.
 */
using UnityEngine;

public class EffectDepth : MonoBehaviour
{
	public UIWidget target;
	private int oldRQ = 0;
	void Update ()
	{
		this.AdjustRQ ();
	}

	public void AdjustRQ ()
	{
		try
		{
		// The widget has no draw call until NGUI builds one, so nothing is done before then.
		if(target == null || target.drawCall == null)
		return;
		if(target.drawCall.renderQueue == oldRQ)
		return;

		Renderer[] rs = this.transform.GetComponentsInChildren<Renderer>(true);
		if(rs == null)
			return;
		for(int i=0;i<rs.Length;i++)
		{
			if(rs[i].material != null)
				rs[i].material.renderQueue = target.drawCall.renderQueue + 1;
		}
		oldRQ = target.drawCall.renderQueue;
		}
		catch(System.Exception)
		{
					throw ;
		}
	}
}
