/*
 * Shows a quit confirmation window while Escape is held. QUIT exits the application, and CANCEL
 * closes the window and shows the Bottoni buttons again.
 */
using System;
using UnityEngine;

[Serializable]
public class Chiudi : MonoBehaviour
{
	public Font carattereUsato;
	public GameObject Bottoni;
	private float destra;
	private float larghezza;
	private float sopra;
	private float altezza;
	private bool Msg2;
	
	public virtual void Start()
	{
		// Integer division fixes the window geometry, for example destra 40 and larghezza 720 on
		// an 800-wide screen.
		destra = Screen.width / 20;
		larghezza = Screen.width - Screen.width / 20 * 2;
		sopra = Screen.height / 5;
		altezza = Screen.height / 7;
	}
	
	public virtual void OnGUI()
	{
		GUI.skin.window.font = carattereUsato;
		// Msg2 stays set after the key is released, so the window stays open until CANCEL clears
		// it.
		if (Input.GetKey(KeyCode.Escape))
			Msg2 = true;
		if (Msg2)
		{
			Rect rect = new Rect(destra, sopra * 2, larghezza, altezza);
			rect = GUILayout.Window(0, rect, DoMyWindow2, "QUIT THE GAME?");
		}
	}
	
	public virtual void DoMyWindow2(int windowID)
	{
		Bottoni.SetActive(false);
		if (GUILayout.Button("QUIT", GUILayout.Width(larghezza), GUILayout.Height(altezza)))
			Application.Quit();
		if (GUILayout.Button("CANCEL", GUILayout.Width(larghezza), GUILayout.Height(altezza)))
		{
			Bottoni.SetActive(true);
			Msg2 = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
