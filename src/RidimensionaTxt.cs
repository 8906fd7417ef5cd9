using System;
using UnityEngine;

[Serializable]
public class RidimensionaTxt : MonoBehaviour
{
	public float FontPercent; //La grandezza del testo in percentuale

	private GUIText testo; //Il testo da ridimensionare

	public virtual void Start () {
		testo = gameObject.GetComponent<GUIText>();
		// Screen.width/100 truncates first: 1920 px and FontPercent 5 give 19*5 = 95.
		testo.fontSize = (int)(Screen.width/100*FontPercent);
	}

	public virtual void Main()
	{
	}
}
