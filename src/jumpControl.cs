/*
 * Calls GameControl's ReStartLxty when the object it sits on awakes.
 */
using UnityEngine;
using welvabex;

public class jumpControl : MonoBehaviour
{
	void Awake()
	{
		GameControl.GetInstance.ReStartLxty();
	}
}
