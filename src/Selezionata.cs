/*
 * A behaviour whose Start, Update and Main have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class Selezionata : MonoBehaviour
{
	public virtual void Start () {

	}

	public virtual void Update () {
	}

	public virtual void Main()
	{
	}
}
