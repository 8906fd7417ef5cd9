/*
 * Runs the level-select screen, unlocking a level button only when its texture name matches that
 * level's tag (L1, L2, L3). Start records in PlayerPrefs key "Scena" which scene to resume, and
 * the main menu's Continue button reads that key back. Update hit-tests each stationary touch
 * against the camera's GUILayer. A matching button plays the press sound and loads its scene; a
 * locked button plays the wrong sound. Main must have filled test before the first touch reaches
 * Update.
 */
using System;
using UnityEngine;

[Serializable]
public class CaricaGioco : MonoBehaviour
{
	public AudioSource effetti;
	public AudioClip PressButton;
	public AudioClip WrongButton;
	public GUITexture[] BottoneLivello;
	private bool Press;
	private GUILayer test;
	
	public virtual void Start()
	{
		// The else-if chain stops at the first match, so if button 0 shows L1, "scena" is saved
		// even when buttons 1 and 2 also match.
		if (BottoneLivello[0].texture.name == "L1")
			PlayerPrefs.SetString("Scena", "scena");
		else if (BottoneLivello[1].texture.name == "L2")
			PlayerPrefs.SetString("Scena", "scena2");
		else if (BottoneLivello[2].texture.name == "L3")
			PlayerPrefs.SetString("Scena", "scena3");
	}
	
	public virtual void Update()
	{
		foreach (Touch ua in Input.touches)
		{
			// Press lets a finger held still fire one action only; it is cleared when any touch
			// reaches Ended.
			if (ua.phase == TouchPhase.Stationary && !Press && test.HitTest(ua.position))
			{
				Press = true;
				string pressed = test.HitTest(ua.position).name;
				if (pressed == BottoneLivello[0].name)
				{
					if (BottoneLivello[0].texture.name == "L1")
					{
						effetti.clip = PressButton;
						effetti.Play();
						Application.LoadLevel("scena");
					}
					else
					{
						effetti.clip = WrongButton;
						effetti.Play();
					}
				}
				else if (pressed == BottoneLivello[1].name)
				{
					if (BottoneLivello[1].texture.name == "L2")
					{
						effetti.clip = PressButton;
						effetti.Play();
						Application.LoadLevel("scena2");
					}
					else
					{
						effetti.clip = WrongButton;
						effetti.Play();
					}
				}
				else if (pressed == BottoneLivello[2].name)
				{
					if (BottoneLivello[2].texture.name == "L3")
					{
						effetti.clip = PressButton;
						effetti.Play();
						Application.LoadLevel("scena3");
					}
					else
					{
						effetti.clip = WrongButton;
						effetti.Play();
					}
				}
			}
			else if (ua.phase == TouchPhase.Ended)
				Press = false;
		}
	}
	
	public virtual void Main()
	{
		test = (GUILayer)Camera.main.GetComponent(typeof(GUILayer));
	}
}
