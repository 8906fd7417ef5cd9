/*
 * Runs a touch tutorial in which a pointing hand (this object's transform) bobs above the next
 * control to tap, while instructions appear in Core2Script.Vincita. Each touch is hit-tested
 * against the main camera's GUILayer. The step reached is read from where the hand sits (its x
 * compared with the stored positions) and sometimes from the current instruction text. The order
 * is Start, a card, the bet multiplier, the bet, Continue, a 4-second wait, the points table
 * twice, then Options, which loads the Start scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Training : MonoBehaviour
{
	public AudioSource effetti;
	public AudioClip Error;

	public Vector3 PosizioneStart;
	public Vector3 PosizioneCarte;
	public Vector3 PosizioneXPuntata;
	public Vector3 PosizionePuntata;
	public Vector3 PosizioneScala;
	public Vector3 PosizioneOpzioni;

	public GUITexture Mano;
	/// <summary>
	/// Vertical speed of the bob in units per second; at 0.10 over the 0.15 rise in MovimentoMano,
	/// each leg takes 1.5 seconds.
	/// </summary>
	public float VelocitaMano = 0.10f;
	public GUITexture StartGui;
	public GUITexture XPuntata;

	public GUIText TestoPunta;
	public GUITexture Punta;
	public GUITexture Scala;
	public GUITexture Opzioni;



	public GameObject ObjScript;
	public Core2 Core2Script;
	/// <summary>
	/// True while the hand is moving back down toward Bottom.
	/// </summary>
	private bool Ritorna;
	private bool ContineClick;


	/// <summary>
	/// Lets only one touch act until a touch ends.
	/// </summary>
	private bool Press = false;

	private GUILayer test;

	private float Top;
	private float Bottom;
	private float nextStep = 0.0f;

	public virtual void Start () {
	// Replaces any Core2 set in the Inspector with the one on ObjScript, looked up by type name.
	Core2Script = (Core2)ObjScript.GetComponent("Core2");
	Bottom = PosizioneStart.y;
	Core2Script.Vincita.gameObject.SetActive(true);
	Core2Script.Vincita.color = Color.blue;
	Core2Script.Vincita.text = "CLICK ON PLAY";
	}

	public virtual void Update () {
	MovimentoMano(Bottom);
	// After Continue the hand stays hidden until nextStep, then reappears at the points table.
	if(ContineClick && Time.time > nextStep)
	{
	transform.position = PosizioneScala;
	Bottom = PosizioneScala.y;
	Mano.enabled = true;
	Core2Script.Vincita.color = Color.blue;
	Core2Script.Vincita.text = "CLICK FOR TO SEE THE POINTS TAB";
	ContineClick = false;
	}else if(!ContineClick)
	{
	Core2Script.Vincita.gameObject.SetActive(true);
	}

	    foreach (Touch ua in Input.touches)  
		   {
		        if(ua.phase == TouchPhase.Began)
		        {
			        if(test.HitTest(ua.position) != null && !Press)
			        {
						// TestoPunta must hold an integer; otherwise int.Parse throws, ending this
						// Update before the hit is handled.
						int punto = int.Parse(TestoPunta.text);
				        Core2Script.Vincita.color = Color.blue;
				        Press = true;
				        string pressed = test.HitTest(ua.position).name;
				        if(pressed == StartGui.name && Core2Script.Bottone.tag == "Start")
				        {
					        // The hand's x shows the current step, so Start advances only when the
					        // hand is pointing at it.
					        if(transform.position.x == PosizioneStart.x)
					        {
						        transform.position = PosizioneCarte;
						        Bottom = PosizioneCarte.y;
						        Core2Script.Vincita.text = "CHOOSE 1 OR MORE WRONG CARDS FOR CHANGE IT";
					        }else
					        {
					        Core2Script.Vincita.text = "ERR";
					        }
				        }
				        
				        else if(pressed == Core2Script.CartePlayer[0].name || 
				        pressed == Core2Script.CartePlayer[1].name || 
				        pressed == Core2Script.CartePlayer[2].name|| 
				        pressed == Core2Script.CartePlayer[3].name|| 
				        pressed == Core2Script.CartePlayer[4].name)
				        {
				        	if(Core2Script.Bottone.tag == "Change")
				        	{
						        transform.position = PosizioneXPuntata;
						        Bottom = PosizioneXPuntata.y;
						        Core2Script.Vincita.text = "CHOOSE THE BET MULTIPLICATION";
						    }
				        }
				        
				        else if(pressed == XPuntata.name)
				        {
					        if(transform.position.x == PosizioneXPuntata.x)
					        {
					        // The first tap here only changes the message; later taps use the bet
					        // read from TestoPunta at this touch, e.g. 10 shows the +100 hint and
					        // 1 moves the hand on to the bet control.
					        if(Core2Script.Vincita.text == "CHOOSE THE BET MULTIPLICATION")
					        {
					        	Core2Script.Vincita.text = "CLICK ONE MORE TIME FOR INCREASE";
					        }else
					        {
					        	if(punto == 10)
						        if(transform.position.x == PosizioneXPuntata.x)
						        {
						        	Core2Script.Vincita.text = "CLICK ONE MORE TIME FOR +100";
						        }
						        
						        if(punto == 100)
						        if(transform.position.x == PosizioneXPuntata.x)
						        {
						        	Core2Script.Vincita.text = "ONE MORE TIME FOR +1000";
						        }
						        
						        if(punto == 1000)
						        if(transform.position.x == PosizioneXPuntata.x)
						        {
						        	Core2Script.Vincita.text = "ONE MORE TIME FOR MAX BET +10000";
						        }
						        
						        if(punto == 10000)
						        if(transform.position.x == PosizioneXPuntata.x)
						        {
						        	Core2Script.Vincita.text = "AND ONE MORE TIME FOR RETURN TO +1";
						        }
						        
						        if(punto == 1)
						        if(transform.position.x == PosizioneXPuntata.x)
						        {
							        transform.position = PosizionePuntata;
							        Bottom = PosizionePuntata.y;
							        Core2Script.Vincita.text = "MAKE YOUR BET";
							    }
						     }
					        }else
					        {
					        	Core2Script.Vincita.text = "FIRST SELECT THE CARDS FOR CHANGE IT";
					        }
				        }
				        
				        else if(pressed == Punta.name)
				        {
					        if(transform.position.x == PosizionePuntata.x)
					        {
						        transform.position = PosizioneStart;
						        Bottom = PosizioneStart.y;
						        Core2Script.Vincita.text = "CLICK ON CONTINUE";
					        }
				        }

				        else if(pressed == StartGui.name && Core2Script.Bottone.tag == "Continue")
				        {
					        if(transform.position.x == PosizioneStart.x)
					        {
					        Mano.enabled = false;
					        // Starts the 4-second pause that Update waits out before the
					        // points-table step.
					        nextStep = Time.time + 4;
					        ContineClick = true;
					        }
				        }
				        
				        else if(pressed == Scala.name)
				        {
					        if(transform.position.x == PosizioneScala.x)
					        {
					        	// The table takes two taps: the first changes the message, the
					        	// second moves the hand to Options.
					        	if(Core2Script.Vincita.text == "CLICK FOR TO SEE THE POINTS TAB")
					        	{
					        		Core2Script.Vincita.text = "RECLICK FOR PRIORITY TAB";
					        	}else
					        	{
						        transform.position = PosizioneOpzioni;
						        Bottom = PosizioneOpzioni.y;
						        Core2Script.Vincita.text = "FINISH! CLICK OPTIONS FOR EXIT";
						        }
					        }
				        }
				        
				        else if(pressed == Opzioni.name)
				        {
				        	Application.LoadLevel("Start");
				        }
				        
				        else if(pressed != Mano.name)
				        {
						effetti.clip = Error;
				        effetti.Play();
				        }
			        }
		        }else if(ua.phase == TouchPhase.Ended)
		        {
		        	if(Press)
		        	{
		        		Press = false;
		        	}
		        }
		   }
	}

	/// <summary>
	/// Moves the hand up from BottomY to BottomY + 0.15, then back down, turning at each end;
	/// Bottom changes when the hand jumps to a new control.
	/// </summary>
	public virtual void MovimentoMano(float BottomY)
	{
	float Top = BottomY+0.15f;
	    if (transform.position.y < Top && !Ritorna)
	    {
	        Vector3 posizione = transform.position;
	        posizione.y = transform.position.y + (Time.deltaTime * VelocitaMano);
	        transform.position = posizione;
	        if (transform.position.y >= Top)
	        {
	            Ritorna = true;
	        }
	    }
	    else if (Ritorna == true)
	    {
	        Vector3 posizione = transform.position;
	        posizione.y = transform.position.y - (Time.deltaTime * VelocitaMano);
	        transform.position = posizione;
	        if (transform.position.y <= BottomY)
	        {
	            Ritorna = false;
	        }
	    }
	}

	public virtual void Main()
	{
	// Update's hit tests go through this GUILayer, so test stays null until Main runs.
	test = Camera.main.GetComponent<GUILayer>();
	}
}
