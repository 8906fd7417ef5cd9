using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	public Font pauseMenuFont;
	
	public GUITexture PauseButton;
	public GUIText Testo;
	
	public bool pauseEnabled;
	public bool MenuCol;
	
	public Core2 Core2Script;
	
	private bool Press;
	
	//Per il messagge Quit
	private float destra = 0;
	private float larghezza = 0;
	private float sopra = 0;
	private float altezza = 0;
	public bool Msg2 = false;
	//---------------------

	private bool showGraphicsDropDown = false;
	 
	public virtual void Start()
	{
		// Font size is a tenth of the screen height, so 1080 px gives 108.
		Testo.fontSize = Screen.height/10;
		
		pauseEnabled = false;
		MenuCol = false;
		Msg2 = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		
		//Per il messagge Quit
		destra = Screen.width/20;
    	// Leaves a margin of a twentieth of the width on each side; integer division, so 1920 px
    	// gives destra 96 and larghezza 1728.
    	larghezza = Screen.width - Screen.width/20*2;

    	// On a 1080 px screen, sopra is 216 and altezza is 154 (integer division); buttons stack
    	// at multiples of sopra.
    	sopra = Screen.height/5;
    	altezza = Screen.height/7;
		//---------------------
	}

	public virtual void  Update()
	{
		foreach (Touch ua in Input.touches)  
		{
			
		    if(ua.phase == TouchPhase.Began)
		    {
		    	// Press latches after one hit, so only one button press is handled until a touch
		    	// ends.
		    	if(PauseButton.HitTest(ua.position) && !Press)
		    	{
		    		Press = true;
		    		Core2Script.effetti.clip = Core2Script.PressButton;
			        Core2Script.effetti.Play();
		    		
		    		// In training mode the button plays its sound but never pauses.
		    		if (!Core2Script.Training)
		    		{
		    			if (pauseEnabled == true)
		    			{
		    				Resume();
		    			}
						//Pausa il gioco
					    else if (pauseEnabled == false)
				    	{
				    		pauseEnabled = true;
				    		AudioListener.volume = 0;
							
							
							// Stops time-scaled updates; together with the muted listener this is
							// the paused state that Resume undoes.
							Time.timeScale = 0;
				    		Input.ResetInputAxes();
				    	}
		    		}
		    	}
		    	
		    }

		    // Any touch that ends releases the latch.
		    if(ua.phase == TouchPhase.Ended)
		    {
		    	if(Press)
		    	{
		    		Press = false;
		    	}
		    	
		    }
		}
	}
	
	public virtual void OnGUI ()
	{
		//Menu di pausa
	    if (Input.GetKey(KeyCode.Escape))
	    {
	    	Msg2 = true;
	    }

	    //Per il messagge Quit
	    if (Msg2)
	    {
	    	Rect windowRect2 = new Rect(destra, sopra*2, larghezza, altezza);
	        windowRect2 = GUILayout.Window(0, windowRect2, DoMyWindow2, "QUIT THE GAME?");
	    }
	    //---------------------
	    
	    //Supporto per i font personalizzati
        GUI.skin.window.font = pauseMenuFont;
       
        GUI.skin.button.font = pauseMenuFont;
        // Button text is a twentieth of the screen height, so 1080 px gives 54.
        GUI.skin.button.fontSize = Screen.height/20;
         
        if (pauseEnabled == true)
        {
        	//Resume
	    	if (GUI.Button(new Rect(destra, sopra, larghezza, altezza), "RESUME"))
	        {
	            Resume();
	        }
	        
	        //Carica la scena di start
	        if (GUI.Button(new Rect(destra, sopra*2, larghezza, altezza), "START MENU"))
	        {
	        	pauseEnabled = false;
	        	// Time.timeScale is global and survives a scene load, so it is restored before
	        	// loading or the Start scene would begin frozen.
	        	Resume();
	            Application.LoadLevel("Start");
	        }
	        
	        //Esce deal gioco
	        if (GUI.Button(new Rect(destra, sopra*3, larghezza, altezza), "QUIT"))
	        {
	        	Application.Quit();
	        }
        }
    }
    
	public virtual void Resume ()
	{
		//Riprende la partita
		pauseEnabled = false;
		MenuCol = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}
	
	//Quando i'applicazione viene messa in pausa
	public virtual void  OnApplicationPause (bool pauseStatus)
	{
	    // The flag follows the system pause; a pause the player made (time stopped, sound off)
	    // stays on when the app returns, so its menu shows again.
	    pauseEnabled = pauseStatus || Time.timeScale == 0;
	}
	
	/// <summary>
	/// Window body for the quit prompt, drawn by GUILayout.Window each GUI call while Msg2 is set.
	/// </summary>
	public virtual void DoMyWindow2(int windowID) {
		//Per il messagge Quit
	    if (GUILayout.Button("QUIT",GUILayout.Width(larghezza),GUILayout.Height(altezza)))
	        Application.Quit();
	    if (GUILayout.Button("CANCEL",GUILayout.Width(larghezza),GUILayout.Height(altezza)))
	        Msg2 = false;
	    //---------------------
	}
	
	public virtual void Main()
	{
	}
}
