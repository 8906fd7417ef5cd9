/*
 * Spins its object about the vertical axis and, after a delay, loads the scene named in
 * ScenaDaCaricare.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{	
	public Rotate()
	{
		rotazione = 10f;
		TempoScena = 3f;
	}

	public virtual void Start()
	{
		// Turns the delay into an absolute deadline: with the default 3, loading starts 3.2
		// seconds after Start.
		TempoScena = Time.time + TempoScena;
	}
	
	public virtual void Update()
	{
		transform.Rotate(Vector3.up * Time.deltaTime * rotazione);
		
		if(Time.time > TempoScena+0.2f)
		{
			Application.LoadLevel(ScenaDaCaricare);
		}
			
	}
	
	public virtual void Main()
	{
	}
	
	public float rotazione;
	
	public float TempoScena;
	
	public string ScenaDaCaricare;
}
