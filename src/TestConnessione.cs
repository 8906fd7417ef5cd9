/*
 * Polls Unity's legacy network connection test from OnGUI until a result settles. It then either
 * hides the splash object or opens a window that offers the restart scene or quitting. While
 * doneTesting is false, each OnGUI call runs TestConnection again. Each result sets the status
 * text and decides whether polling stops and whether NAT is needed.
 */
using System;
using UnityEngine;

[Serializable]
public class TestConnessione : MonoBehaviour
{
	//Splash variables
	public GameObject Splash;
	public string RestartSceneName;
	public GUIText Testo;
	//---------------------
	
	//Variabili utilizzate per il test della connessione
	public string shouldEnableNatMessage = "";
	/// <summary>
	/// Once true, OnGUI stops calling TestConnection, so the result and the choice between hiding
	/// the splash and showing the window are final.
	/// </summary>
	public bool doneTesting = false;
	/// <summary>
	/// Marks that the NAT test has been started for a blocked public port; timer then holds its
	/// deadline, 10 seconds later.
	/// </summary>
	public bool probingPublicIP = false;
	public ConnectionTesterStatus connectionTestResult = ConnectionTesterStatus.Undetermined;
	public float timer;
	public bool useNat = false;
	private bool Msg ;
	private bool Msg2 = false;
	private bool SplasnOK = true;
	//---------------------
	
	private int tempo;

	//Per il messagge Quit
	private float destra = 0;
	private float larghezza = 0;
	private float sopra = 0;
	private float altezza = 0;
	//---------------------

	public virtual void Start()
	{
		//Per il messagge Quit
		destra = Screen.width/20;
    	// Screen sizes are integers, so these divisions truncate: a width of 800 gives destra 40
    	// and larghezza 800 - 80 = 720, a margin of one twentieth on each side.
    	larghezza = Screen.width - Screen.width/20*2;

    	sopra = Screen.height/5;
    	altezza = Screen.height/7;
		//---------------------
	}
	
	public virtual void OnGUI ()
	{
	if(!doneTesting)
			{
		TestConnection();
			}

	    //Per il messagge Quit
	    if (Msg)
	    {
	    	// With a screen height of 700, sopra is 140 and altezza is 100, so the window starts
	    	// at y 350 and is 250 tall.
	    	Rect windowRect2 = new Rect(destra, sopra*2.5f, larghezza, altezza*2.5f);
	        windowRect2 = GUILayout.Window(0, windowRect2, DoMyWindow, "A CONNECTION IS REQUIRED");
	    }
	    //---------------------
	}

	public virtual void TestConnection()
	{
		//Inizia e continua il test della connessione
		try
		{
			connectionTestResult = Network.TestConnection();
		}
		catch (Exception)
		{
			Testo.text = "CONNECTION ERRROR!";
			return;
		}
		ConnectionTesterStatus risultato = connectionTestResult;
		if (risultato == ConnectionTesterStatus.Error)
		{
			Testo.text = "CONNECTION ERRROR!";
			doneTesting = true;
		}
		else if (risultato == ConnectionTesterStatus.Undetermined)
		{
			Testo.text = "TRY CONNECTION...";
			doneTesting = false;
		}
		else if (risultato == ConnectionTesterStatus.PublicIPIsConnectable)
		{
			useNat = false;
			doneTesting = true;
		}
		else if (risultato == ConnectionTesterStatus.PublicIPPortBlocked)
		{
			Testo.text = "TRY CONNECTION...";
			useNat = false;
			if (!probingPublicIP)
			{
				// The first pass starts the NAT test and sets a 10-second deadline; if later
				// passes still report a blocked port after that deadline, testing ends with NAT in
				// use.
				connectionTestResult = Network.TestConnectionNAT();
				probingPublicIP = true;
				timer = Time.time + 10;
			}
			else if (Time.time > timer)
			{
				probingPublicIP = false;
				useNat = true;
				doneTesting = true;
			}
		}
		else if (risultato == ConnectionTesterStatus.PublicIPNoServerStarted)
		{
		// This case and the final else leave doneTesting unchanged, so polling continues.
		Testo.text = "ITERNET ERROR!";
		}
		else if (risultato == ConnectionTesterStatus.LimitedNATPunchthroughPortRestricted)
		{
			Testo.text = "TRY CONNECTION...";
			useNat = true;
			doneTesting = true;
		}
		else if (risultato == ConnectionTesterStatus.LimitedNATPunchthroughSymmetric)
		{
			Testo.text = "TRY CONNECTION...";
			useNat = true;
			doneTesting = true;
		}
		else if (risultato == ConnectionTesterStatus.NATpunchthroughFullCone || risultato == ConnectionTesterStatus.NATpunchthroughAddressRestrictedCone)
		{
			Testo.text = "TRY CONNECTION...";
			useNat = true;
			doneTesting = true;
		}
		else
		{
			Testo.text = "NO CONNECTIONS";
		}
		// A working connection, through NAT or a directly connectable public address, hides the
		// splash; a failed test (Error) opens the connection window.
		if (doneTesting)
		{
			if (useNat || risultato == ConnectionTesterStatus.PublicIPIsConnectable)
			{
				Splash.SetActive(false);
			}
			else
			{
				Testo.text = "ITERNET ERROR!";
				Msg = true;
				Msg2 = false;
			}
		}
	}
	
	//Per il messagge Quit
	public virtual void DoMyWindow(int windowID)
	{
	   if (GUILayout.Button("MAIN MENU", GUILayout.Height(altezza)))
		{
			Msg = false;
			Application.LoadLevel(RestartSceneName);
		}
	    if (GUILayout.Button("QUIT", GUILayout.Height(altezza)))
	    {
	        Application.Quit();	   
		}
	}
	//---------------------
	
	public virtual void Main()
	{
	}
}
