/*
 * Gives this object a random orientation on every touch, unless the PauseMenu found on ObjScript
 * reports pause, menu or message state.
 */
using System;
using UnityEngine;

[Serializable]
public class Core : MonoBehaviour
{
	public GameObject ObjScript;
	public PauseMenu MenuScript;
	
	public virtual void Start()
	{
		MenuScript = (PauseMenu)ObjScript.GetComponent("PauseMenu");
	}
	
	public virtual void Update()
	{
		foreach (Touch ua in Input.touches)
		{
			if (!MenuScript.pauseEnabled && !MenuScript.MenuCol && !MenuScript.Msg2)
			{
				transform.eulerAngles = Vector3.zero;
				// Range(0, 4) on ints returns 0 to 3, so each axis turns 0, 90, 180 or 270
				// degrees; rotation resets first, so turns never pile up.
				int numero = UnityEngine.Random.Range(0, 4);
				numero = numero * 90;
				transform.Rotate(Vector3.up, numero);
				numero = UnityEngine.Random.Range(0, 4);
				numero = numero * 90;
				transform.Rotate(Vector3.forward, numero);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
