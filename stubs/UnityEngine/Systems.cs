// Stand-in for Unity's static services (Time, Input, Screen, Application, RenderSettings,
// PlayerPrefs, Resources): the members the scripts call, fed by EngineHost.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		// Scales deltaTime, time and Invoke delays; 0 pauses them.
		public static float timeScale = 1f;
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static bool fingerUp;
		internal static readonly List<KeyCode> keysUp = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		// The mouse emulation of a lifted finger.
		public static bool GetMouseButtonUp(int button) { return button == 0 && fingerUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 1280 by 720 in this stub, while Unity reports the size of
		/// the actual screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		// The game's platform.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		// The level loads at the end of the frame.
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.quit = true;
			EngineHost.Print("game quit");
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Resources
	{
		public static Object Load(string path) { return EngineHost.Prefab(path); }
	}

	// Kept in the file at EngineHost.playerPrefsPath, one "key<TAB>i|s<TAB>value" a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(EngineHost.playerPrefsPath))
			{
				foreach (string line in File.ReadAllLines(EngineHost.playerPrefsPath))
				{
					string[] part = line.Split('\t');
					if (part.Length == 3) values[part[0]] = part[1] + part[2];
				}
			}
			return values;
		}
		internal static void Forget() { values = null; }

		public static int GetInt(string key)
		{
			string v;
			int n;
			return Values().TryGetValue(key, out v) && v[0] == 'i' && int.TryParse(v.Substring(1), out n) ? n : 0;
		}
		public static string GetString(string key)
		{
			string v;
			return Values().TryGetValue(key, out v) && v[0] == 's' ? v.Substring(1) : "";
		}
		public static void SetInt(string key, int value) { Values()[key] = "i" + value; }
		public static void SetString(string key, string value) { Values()[key] = "s" + value; }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values()) lines.Add(kv.Key + "\t" + kv.Value[0] + "\t" + kv.Value.Substring(1));
			File.WriteAllLines(EngineHost.playerPrefsPath, lines);
		}
	}
}
