/*
 * Drives the main menu's New, Continue and Instructions buttons from touches hit-tested on the
 * camera's GUILayer. A stored "Player Score" counts as a saved game when it differs from
 * PuntiPartenza, is not 0 and is at most 1000000. When a save exists, Start shows the Continue
 * button. New then raises Msg2, and OnGUI opens a confirmation window whose buttons either reset
 * the score and load "Livelli" or go back to the menu. Continue loads the scene stored under
 * "Scena", or "scena" if none is stored.
 */
using System;
using UnityEngine;

[Serializable]
public class CaricaLivelli : MonoBehaviour
{
	public AudioSource effetti;
	public AudioClip PressButton;
	public GUITexture BottoneNew;
	public GUITexture BottoneContinue;
	public GUITexture BottoneIstruzioni;
	public Font carattereUsato;
	public int PuntiPartenza;
	public GameObject Bottoni;
	/// <summary>
	/// Blocks repeat triggers while a finger stays on a button; cleared when a touch ends.
	/// </summary>
	private bool Press;
	private GUILayer test;
	private int TotInizio;
	private float destra;
	private float larghezza;
	private float sopra;
	private float altezza;
	public bool Msg2;
	
	public virtual void Start()
	{
		TotInizio = PlayerPrefs.GetInt("Player Score");
		// Example: with PuntiPartenza 500, a stored 500 or 0 hides Continue, while a stored 1200
		// shows it.
		if (TotInizio != PuntiPartenza && TotInizio != 0 && TotInizio <= 1000000)
			BottoneContinue.gameObject.SetActive(true);
		Msg2 = false;
		// Integer division runs before the float assignment. At 800x600 this gives destra 40,
		// larghezza 720, sopra 120 and altezza 85, and the window sits at y 240.
		destra = Screen.width / 20;
		larghezza = Screen.width - Screen.width / 20 * 2;
		sopra = Screen.height / 5;
		altezza = Screen.height / 7;
	}
	
	public virtual void Update()
	{
		foreach (Touch ua in Input.touches)
		{
			if (ua.phase == TouchPhase.Stationary && !Press && test.HitTest(ua.position))
			{
				Press = true;
				string pressed = test.HitTest(ua.position).name;
				if (pressed == BottoneNew.name)
				{
					effetti.clip = PressButton;
					effetti.Play();
					// Overwriting an existing save needs confirmation, so New only raises Msg2
					// here instead of resetting the score.
					if (TotInizio != PuntiPartenza && TotInizio != 0 && TotInizio <= 1000000)
					{
						Msg2 = true;
					}
					else
					{
						PlayerPrefs.SetInt("Player Score", PuntiPartenza);
						Application.LoadLevel("Livelli");
					}
				}
				else if (pressed == BottoneContinue.name)
				{
					effetti.clip = PressButton;
					effetti.Play();
					string caricaScena = PlayerPrefs.GetString("Scena", "scena");
					Application.LoadLevel(caricaScena);
				}
				else if (pressed == BottoneIstruzioni.name)
				{
					effetti.clip = PressButton;
					effetti.Play();
					Application.LoadLevel("Training");
				}
			}
			else if (ua.phase == TouchPhase.Ended)
				Press = false;
		}
	}
	
	public virtual void OnGUI()
	{
		if (Msg2)
		{
			GUI.skin.window.font = carattereUsato;
			Rect rect = new Rect(destra, sopra * 2, larghezza, altezza);
			rect = GUILayout.Window(0, rect, DoMyWindow2, "THERE IS ALREADY A SAVED GAME DO YOU WANT CREATE A NEW GAME ?");
		}
	}
	
	public virtual void DoMyWindow2(int windowID)
	{
		// Hides the menu buttons on every window draw so touches cannot reach them behind the
		// dialog; RETURN shows them again.
		Bottoni.SetActive(false);
		if (GUILayout.Button("CREATE NEW", GUILayout.Width(larghezza), GUILayout.Height(altezza)))
		{
			PlayerPrefs.SetInt("Player Score", PuntiPartenza);
			Application.LoadLevel("Livelli");
		}
		if (GUILayout.Button("RETURN", GUILayout.Width(larghezza), GUILayout.Height(altezza)))
		{
			Bottoni.SetActive(true);
			Msg2 = false;
		}
	}
	
	public virtual void Main()
	{
		test = (GUILayer)Camera.main.GetComponent(typeof(GUILayer));
	}
}
