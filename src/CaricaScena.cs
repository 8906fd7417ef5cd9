/*
 * Plays a timed splash sequence measured from Start with Cambio seconds, 2 by default. At Cambio
 * the logo is hidden and the table appears with icoTex. At 2×Cambio the table texture becomes
 * tavoloTex and Loading appears. One second later the "Start" scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class CaricaScena : MonoBehaviour
{
	public float Cambio;
	public GameObject Tavolo;
	public GameObject Logo;
	public Texture icoTex;
	public Texture tavoloTex;
	public GameObject Loading;
	private float nextFire;
	
	public CaricaScena()
	{
		Cambio = 2f;
	}
	
	public virtual void Start()
	{
		nextFire = Time.time + Cambio;
	}
	
	public virtual void Update()
	{
		// All three conditions stay true once reached, so each frame reapplies icoTex and the
		// later block then overrides it.
		if (Time.time > nextFire)
		{
			Logo.SetActive(false);
			Tavolo.SetActive(true);
			Tavolo.renderer.material.mainTexture = icoTex;
		}
		if (Time.time > nextFire + Cambio)
		{
			Tavolo.renderer.material.mainTexture = tavoloTex;
			Loading.SetActive(true);
		}
		if (Time.time > nextFire + Cambio + 1)
			Application.LoadLevel("Start");
	}
	
	public virtual void Main()
	{
	}
}
