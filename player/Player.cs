using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scripts in src/: loads a scene, sends the scripts their messages
/// each frame and feeds them touches, clicks and keys, one command at a time.
/// </summary>
public class Player
{
	// Game time of one frame, before Time.timeScale.
	public const float Frame = 0.05f;

	private readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	// A new run of the game: the engine's state as at start, then the first scene.
	public Player(string scene)
	{
		Screen.width = 800;
		Screen.height = 480;
		Time.time = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.quitting = false;
		Network.testStarted = false;
		Input.keys.Clear();
		AudioSource.played.Clear();
		Load(scene);
	}

	// Runs one command and returns the screen after it, or what was wrong with the command.
	public string Command(string line)
	{
		string[] parts = line.Trim().Split(' ', 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		float seconds;
		switch (parts[0])
		{
			case "tap":
				GameObject element = GameObject.scene.Find(o => o.name == arg && o.activeInHierarchy);
				if (element == null)
					return "no active element " + arg + "\n";
				Vector2 centre = new Vector2(element.transform.position.x * Screen.width, element.transform.position.y * Screen.height);
				foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended })
					if (!Application.quitting)
						RunFrame(new[] { new Touch { phase = phase, position = centre } });
				break;
			case "click":
				if (!GUI.drawn.Any(d => d.Trim() == "[" + arg + "]"))
					return "no button " + arg + "\n";
				GUI.click = arg;
				RunFrame(new Touch[0]);
				break;
			case "key":
				if (arg != "Escape")
					return "unknown key " + arg + "\n";
				Input.keys.Add(KeyCode.Escape);
				RunFrame(new Touch[0]);
				break;
			case "wait":
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "unknown command " + line + "\n";
				for (int i = 0; i < Math.Round(seconds / Frame) && !Application.quitting; i++)
					RunFrame(new Touch[0]);
				break;
			case "pause":
			case "resume":
				foreach (MonoBehaviour script in Scripts())
					if (script.gameObject.activeInHierarchy)
						Send(script, "OnApplicationPause", parts[0] == "pause");
				break;
			default:
				return "unknown command " + line + "\n";
		}
		return Show();
	}

	// The screen as text: each active element that shows, the windows and buttons drawn in the
	// last frame and the sounds played since the last time.
	public string Show()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendFormat(CultureInfo.InvariantCulture, "== {0} t={1:0.00}\n", Application.loadedLevelName, Time.time);
		foreach (GameObject o in GameObject.scene.Where(g => g.activeInHierarchy))
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			Transform t = o.transform;
			if (text != null)
			{
				if (text.enabled)
					screen.AppendLine(o.name + ": \"" + text.text + "\" " + text.color + " size " + text.fontSize);
			}
			else if (texture != null)
			{
				if (texture.enabled)
					screen.AppendLine(o.name + ": [" + Name(texture.texture) + "] at " + t.position);
			}
			else
				screen.AppendLine(o.name + ": " + (o.renderer != null ? "[" + Name(o.renderer.material.mainTexture) + "] " : "")
					+ "at " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale);
		}
		foreach (string drawn in GUI.drawn)
			screen.AppendLine(drawn);
		foreach (string clip in AudioSource.played)
			screen.AppendLine("sound " + clip);
		AudioSource.played.Clear();
		if (Application.quitting)
			screen.AppendLine("quit");
		return screen.ToString();
	}

	private static string Name(Texture texture)
	{
		return texture == null ? "" : texture.name;
	}

	private void Load(string scene)
	{
		Application.levelToLoad = null;
		GameObject.scene.Clear();
		GUI.drawn.Clear();
		started.Clear();
		Scenes.Build(scene);
		Application.loadedLevelName = scene;
		foreach (MonoBehaviour script in Scripts())
			if (script.gameObject.activeInHierarchy)
				Send(script, "Main");
	}

	// Start before a script's first Update, then Update and OnGUI of every enabled script on an
	// active object, in the order the objects were made; a scene asked for loads at the end.
	private void RunFrame(Touch[] touches)
	{
		Input.touches = touches;
		Time.deltaTime = Frame * Time.timeScale;
		Time.time += Time.deltaTime;
		foreach (MonoBehaviour script in Scripts())
			if (Running(script) && started.Add(script))
				Send(script, "Start");
		foreach (MonoBehaviour script in Scripts())
			if (Running(script))
				Send(script, "Update");
		GUI.drawn.Clear();
		foreach (MonoBehaviour script in Scripts())
			if (Running(script))
				Send(script, "OnGUI");
		GUI.click = null;
		Input.keys.Clear();
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
	}

	private static List<MonoBehaviour> Scripts()
	{
		return GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	private static bool Running(MonoBehaviour script)
	{
		return script.enabled && script.gameObject.activeInHierarchy;
	}

	// Calls a message by name, as the engine does, when the script has it.
	private static void Send(MonoBehaviour script, string message, params object[] args)
	{
		System.Reflection.MethodInfo method = script.GetType().GetMethod(message);
		if (method != null)
			method.Invoke(script, args.Length == 0 ? null : args);
	}
}
