/*
 * Builds each scene the game can load by name as objects in GameObject.scene, with their
 * components and the scripts' fields already filled in. The player clears the scene and calls
 * Build, then sends Main to active scripts, so everything set here is in place before any script
 * runs. Shared helpers place GUI textures and texts at screen fractions and add a camera, and each
 * helper call makes new named textures and clips. The four card-table scenes share one builder
 * that differs only by training mode and the next level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes that the code loads, built as the engine would load them: their objects, with the
/// scripts' inspector values. GUI elements sit at fractions of the screen; textures and clips are
/// named placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// scena, scena2 and scena3 differ only in the level passed on as next (Livelli2, Livelli3,
	/// Start); Training is the training-mode table with Livelli2 as next.
	/// </summary>
	private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "Logo", Logo },
		{ "Splash", Splash },
		{ "Start", Start },
		{ "Livelli", () => Livelli(1) },
		{ "Livelli2", () => Livelli(2) },
		{ "Livelli3", () => Livelli(3) },
		{ "scena", () => Tavolo(false, "Livelli2") },
		{ "scena2", () => Tavolo(false, "Livelli3") },
		{ "scena3", () => Tavolo(false, "Start") },
		{ "Training", () => Tavolo(true, "Livelli2") },
	};

	public static bool Has(string name)
	{
		return builders.ContainsKey(name);
	}

	public static void Build(string name)
	{
		// Each GameObject adds itself to GameObject.scene when constructed, so the order of
		// statements in a builder is the order in which the player messages their scripts.
		builders[name]();
	}

	private static void Logo()
	{
		GameObject logo = new GameObject("Logo");
		// The logo shows through a Renderer, not a GUITexture, so Show prints its rotation and
		// scale, and no GUI hit test can return it.
		logo.AddComponent<Renderer>().material.mainTexture = Texture("logo");
		Rotate rotate = logo.AddComponent<Rotate>();
		rotate.rotazione = 10;
		rotate.TempoScena = 3;
		rotate.ScenaDaCaricare = "Splash";
	}

	private static void Splash()
	{
		MainCamera();
		GameObject logo = Tex("Logo", "logo", 0.5f, 0.5f, 0.4f, 0.4f).gameObject;
		GameObject tavolo = new GameObject("Tavolo");
		tavolo.AddComponent<Renderer>();
		Ridimensiona ridimensiona = tavolo.AddComponent<Ridimensiona>();
		ridimensiona.X = 50;
		ridimensiona.Y = 50;
		ridimensiona.W = 80;
		ridimensiona.H = 60;
		tavolo.SetActive(false);
		GameObject loading = Text("Loading", "LOADING...", 0.5f, 0.1f).gameObject;
		loading.SetActive(false);
		CaricaScena carica = new GameObject("CaricaScena").AddComponent<CaricaScena>();
		carica.Cambio = 2;
		carica.Logo = logo;
		carica.Tavolo = tavolo;
		carica.Loading = loading;
		carica.icoTex = Texture("ico");
		carica.tavoloTex = Texture("tavolo");
	}

	private static void Start()
	{
		MainCamera();
		Font font = new Font { name = "font" };
		Transform bottoni = new GameObject("Bottoni").transform;
		// The menu buttons are children of Bottoni, and activeInHierarchy looks up the parents, so
		// hiding Bottoni alone hides all three.
		GUITexture nuovo = Tex("BottoneNew", "New", 0.5f, 0.6f, 0.3f, 0.12f, bottoni);
		GUITexture continua = Tex("BottoneContinue", "Continue", 0.5f, 0.45f, 0.3f, 0.12f, bottoni);
		continua.gameObject.SetActive(false);
		GUITexture istruzioni = Tex("BottoneIstruzioni", "Istruzioni", 0.5f, 0.3f, 0.3f, 0.12f, bottoni);
		Text("Titolo", "CARDS", 0.5f, 0.85f).gameObject.AddComponent<RidimensionaTxt>().FontPercent = 5;
		GameObject menu = new GameObject("Menu");
		CaricaLivelli livelli = menu.AddComponent<CaricaLivelli>();
		livelli.effetti = menu.AddComponent<AudioSource>();
		livelli.PressButton = Clip("PressButton");
		livelli.BottoneNew = nuovo;
		livelli.BottoneContinue = continua;
		livelli.BottoneIstruzioni = istruzioni;
		livelli.carattereUsato = font;
		livelli.PuntiPartenza = 50;
		livelli.Bottoni = bottoni.gameObject;
		Chiudi chiudi = menu.AddComponent<Chiudi>();
		chiudi.carattereUsato = font;
		chiudi.Bottoni = bottoni.gameObject;
		TestConnessione test = new GameObject("Connessione").AddComponent<TestConnessione>();
		test.Testo = Text("Testo", "", 0.5f, 0.1f);
		// A full-screen splash (scale 1 by 1) at z 1, above the other elements at z 0, so
		// GUILayer's hit test returns it for any tap while it is active.
		test.Splash = Tex("Splash", "splash", 0.5f, 0.5f, 1, 1, null, 1).gameObject;
		test.RestartSceneName = "Start";
	}

	// In LivelliN only button N has its level's texture; the others are locked.
	private static void Livelli(int aperto)
	{
		MainCamera();
		Transform bottoni = new GameObject("Bottoni").transform;
		GameObject script = new GameObject("Livelli");
		CaricaGioco gioco = script.AddComponent<CaricaGioco>();
		gioco.effetti = script.AddComponent<AudioSource>();
		gioco.PressButton = Clip("PressButton");
		gioco.WrongButton = Clip("WrongButton");
		// Buttons sit at x 0.25, 0.5 and 0.75; for aperto 2, Livello2 gets texture L2 and the
		// other two get Lucchetto.
		gioco.BottoneLivello = Enumerable.Range(1, 3)
			.Select(n => Tex("Livello" + n, n == aperto ? "L" + n : "Lucchetto", 0.25f * n, 0.5f, 0.2f, 0.3f, bottoni)).ToArray();
		Chiudi chiudi = script.AddComponent<Chiudi>();
		chiudi.carattereUsato = new Font { name = "font" };
		chiudi.Bottoni = bottoni.gameObject;
	}

	// The card table of scena, scena2, scena3 and Training. In Training the hand is made first, so
	// it reads a tap before Core2 acts on it.
	private static void Tavolo(bool training, string livelloSucc)
	{
		MainCamera();
		GUITexture mano = training ? Tex("Mano", "Mano", 0, 0, 0.04f, 0.06f) : null;
		GameObject script = new GameObject("Script");
		AudioSource effetti = script.AddComponent<AudioSource>();
		Core2 core = script.AddComponent<Core2>();
		core.Training = training;
		core.LivelloSucc = livelloSucc;
		core.ObjScript = script;
		core.effetti = effetti;
		core.SlideCarta = Clip("SlideCarta");
		core.PressButton = Clip("PressButton");
		core.AddCoin = Clip("AddCoin");
		core.Win = Clip("Win");
		core.Lose = Clip("Lose");
		core.Equal = Clip("Equal");
		core.MoreCoins = Clip("MoreCoins");
		core.Errore = Clip("Errore");
		core.CartaTex = Enumerable.Range(0, 8).Select(n => Texture(n.ToString())).ToArray();
		// The bank's row is at y 0.78 and the player's at y 0.3, both shown; the Undo and Test
		// rows share the player's positions but start hidden.
		core.CarteBanco = Carte("CartaB", 0.78f, true);
		core.CartePlayer = Carte("CartaP", 0.3f, true);
		core.UndoTex = Carte("Undo", 0.3f, false);
		core.CartePlayerTest = Carte("Test", 0.3f, false);
		core.NumeroCartaSel = new bool[5];
		core.CarteUguali = new int[] { 10, 10, 10, 10 };
		core.Omini = Texture("Omini");
		core.Punti = Texture("Punti");
		core.Bottone = Tex("Bottone", "Bottone", 0.8f, 0.15f, 0.2f, 0.12f);
		core.Bottone.tag = "Start";
		core.BottoneTesto = Text("BottoneTesto", "PLAY", 0.8f, 0.15f);
		core.PuntataButton = Tex("PuntataButton", "Punta", 0.84f, 0.5f, 0.1f, 0.12f);
		core.PuntataTot = Text("PuntataTot", "1", 0.84f, 0.5f);
		core.PuntataDisplay = Tex("PuntataDisplay", "XPunta", 0.72f, 0.5f, 0.1f, 0.12f);
		core.TestoPunta = Text("TestoPunta", "+1", 0.72f, 0.5f);
		core.TotaleDisplay = Tex("TotaleDisplay", "Totale", 0.8f, 0.85f, 0.2f, 0.1f);
		core.Totale = Text("Totale", training ? "50" : "0", 0.8f, 0.85f);
		core.Scala = Tex("Scala", "Omini", 0.06f, 0.55f, 0.08f, 0.3f);
		// Tex made its own texture named Omini; putting core.Omini here makes both fields the same
		// object, which matters because this stub's Object equality compares references.
		core.Scala.texture = core.Omini;
		core.Vincita = Text("Vincita", "", 0.4f, 0.55f);
		PauseMenu pausa = script.AddComponent<PauseMenu>();
		pausa.pauseMenuFont = new Font { name = "font" };
		pausa.PauseButton = Tex("PauseButton", "Opzioni", 0.95f, 0.94f, 0.06f, 0.08f);
		pausa.Testo = Text("TestoPausa", "OPTIONS", 0.95f, 0.94f);
		pausa.Core2Script = core;
		GameObject mazzo = new GameObject("Mazzo");
		mazzo.transform.position = new Vector3(0.4f, 0.55f, 0);
		// The deck is drawn by a Renderer with CartaTex[7], the very object held in the array.
		mazzo.AddComponent<Renderer>().material.mainTexture = core.CartaTex[7];
		mazzo.AddComponent<Core>().ObjScript = script;
		if (!training)
			return;
		Training guida = mano.gameObject.AddComponent<Training>();
		guida.effetti = mano.gameObject.AddComponent<AudioSource>();
		guida.Error = Clip("Error");
		guida.Mano = mano;
		guida.ObjScript = script;
		guida.StartGui = core.Bottone;
		guida.XPuntata = core.PuntataDisplay;
		guida.Punta = core.PuntataButton;
		guida.Scala = core.Scala;
		guida.Opzioni = pausa.PauseButton;
		guida.TestoPunta = core.TestoPunta;
		guida.PosizioneStart = Accanto(core.Bottone);
		guida.PosizioneCarte = Accanto(core.CartePlayer[2]);
		guida.PosizioneXPuntata = Accanto(core.PuntataDisplay);
		guida.PosizionePuntata = Accanto(core.PuntataButton);
		guida.PosizioneScala = Accanto(core.Scala);
		guida.PosizioneOpzioni = Accanto(pausa.PauseButton);
		mano.transform.position = guida.PosizioneStart;
	}

	// Just below the target and lower in z, so a tap on the target reaches it.
	private static Vector3 Accanto(GUITexture target)
	{
		Transform t = target.transform;
		// For Bottone at (0.8, 0.15) with height 0.12 this gives (0.8, 0.15 − 0.06 − 0.04, −1) =
		// (0.8, 0.05, −1); the hand's z of −1 is below the targets' z of 0.
		return new Vector3(t.position.x, t.position.y - t.localScale.y / 2 - 0.04f, -1);
	}

	private static GUITexture[] Carte(string name, float y, bool active)
	{
		// Cards sit at x 0.2 to 0.6 in steps of 0.1, each with a new texture named 7, which
		// matches CartaTex[7] by name but not by reference.
		GUITexture[] carte = Enumerable.Range(1, 5).Select(n => Tex(name + n, "7", 0.1f + 0.1f * n, y, 0.08f, 0.2f)).ToArray();
		foreach (GUITexture carta in carte)
			carta.gameObject.SetActive(active);
		return carte;
	}

	private static void MainCamera()
	{
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
	}

	private static GUITexture Tex(string name, string texture, float x, float y, float w, float h, Transform parent = null, float z = 0)
	{
		GameObject o = new GameObject(name);
		// At 800 by 480, a 0.3 by 0.12 button centred at (0.5, 0.6) covers x 280 to 520 and y
		// 259.2 to 316.8 in pixels.
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(w, h, 1);
		o.transform.parent = parent;
		GUITexture t = o.AddComponent<GUITexture>();
		t.texture = Texture(texture);
		return t;
	}

	// Texts take no room, so a tap reaches the button under them.
	private static GUIText Text(string name, string text, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		// With zero scale, HitTest's strict comparison against half of zero fails for every point.
		o.transform.localScale = new Vector3(0, 0, 1);
		GUIText t = o.AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	private static Texture2D Texture(string name)
	{
		return new Texture2D { name = name };
	}

	private static AudioClip Clip(string name)
	{
		// AudioSource.Play records clip.name, which the screen shows as sound followed by that
		// name.
		return new AudioClip { name = name };
	}
}
