using System;
using UnityEngine;

[Serializable]
public class Ridimensiona : MonoBehaviour
{
	public float W; //W width, la larghezza in percentuale
	public float H; //H height la lunghezza in percentuale
	public float X; //La posizione sull'asse x in percentuale
	public float Y; //La posizione sull'asse y in percentuale

	public virtual void Start () {
	}

	public virtual void Update () {
	    // Screen.width/100 is integer division, so 1920 gives 19; with X = 50 the result is
	    // 19*50/100 = 9.5.
	    float x = Screen.width/100*X/100 ;
	    float y = Screen.height/100*Y/100 ;
	    
		// transform.position returns a copy, so each change is written back.
		Vector3 posizione = transform.position;
		posizione.x = x;
		transform.position = posizione;
		posizione = transform.position;
		posizione.y = y;
		transform.position = posizione;
		
		// Scale uses the same truncated percent-of-percent as position.
		float pickWidth = Screen.width/100*W/100;
		Vector3 scala = transform.localScale;
		scala.x = pickWidth;
		transform.localScale = scala;
		
		float pickHeight = Screen.height/100*H/100;
		scala = transform.localScale;
		scala.y = pickHeight;
		transform.localScale = scala;
	}

	public virtual void Main()
	{
	}
}
