// Stand-in for the Unity engine, which cannot be had here, and for the Boo and UnityScript
// runtimes that compiled UnityScript calls: the engine's services that the scripts in src/ use,
// with the state that player/ sets and reads each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public static class Input
	{
		// Set by the player for each frame.
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static void ResetInputAxes()
		{
			keys.Clear();
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// max is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, a key and its value a line: read at first
	// use and written at each change.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							string[] parts = line.Split('\t');
							values[parts[0]] = parts[1];
						}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.ContainsKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.ContainsKey(key) ? Values[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		private static void Save()
		{
			File.WriteAllLines(file, Values.Select(v => v.Key + "\t" + v.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		// The scene asked for, which the player loads at the end of the frame.
		public static string levelToLoad;
		public static bool quitting;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitting = true;
		}
	}

	public enum ConnectionTesterStatus
	{
		Error,
		Undetermined,
		PublicIPIsConnectable,
		PublicIPPortBlocked,
		PublicIPNoServerStarted,
		LimitedNATPunchthroughPortRestricted,
		LimitedNATPunchthroughSymmetric,
		NATpunchthroughFullCone,
		NATpunchthroughAddressRestrictedCone
	}

	public static class Network
	{
		// Whether the test has been asked for since the game started; the player clears it.
		public static bool testStarted;

		// Undetermined on the first call, while the test runs; then read from this machine's
		// network interfaces.
		public static ConnectionTesterStatus TestConnection()
		{
			if (!testStarted)
			{
				testStarted = true;
				return ConnectionTesterStatus.Undetermined;
			}
			List<NetworkInterface> up = NetworkInterface.GetAllNetworkInterfaces()
				.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();
			if (up.Count == 0)
				return ConnectionTesterStatus.Error;
			bool allPrivate = up.SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
				.Where(a => a.AddressFamily == AddressFamily.InterNetwork).All(IsPrivate);
			return allPrivate ? ConnectionTesterStatus.NATpunchthroughFullCone : ConnectionTesterStatus.PublicIPIsConnectable;
		}

		public static ConnectionTesterStatus TestConnectionNAT()
		{
			return TestConnection();
		}

		// 10/8, 172.16/12, 192.168/16, 100.64/10 and 169.254/16.
		private static bool IsPrivate(IPAddress address)
		{
			byte[] b = address.GetAddressBytes();
			return b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168)
				|| (b[0] == 100 && b[1] >= 64 && b[1] < 128) || (b[0] == 169 && b[1] == 254);
		}
	}

	public class TouchScreenKeyboard
	{
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle window = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUILayoutOption
	{
	}

	// Immediate mode as the scripts use it in OnGUI: a button is true when the player's click for
	// this frame names its text.
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();
		public static string click;
		// What OnGUI drew in this frame, windows with their buttons, for the player to show.
		public static readonly List<string> drawn = new List<string>();
		internal static string indent = "";

		public static bool Button(Rect position, string text)
		{
			return Draw(text);
		}

		internal static bool Draw(string text)
		{
			drawn.Add(indent + "[" + text + "]");
			return text == click;
		}
	}

	public static class GUILayout
	{
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			GUI.drawn.Add("window \"" + text + "\"");
			GUI.indent = "  ";
			func(id);
			GUI.indent = "";
			return screenRect;
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Draw(text);
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}
	}
}

namespace UnityScript.Lang
{
	// A growable list.
	[Serializable]
	public class Array : List<object>
	{
	}
}
