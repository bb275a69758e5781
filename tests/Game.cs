// Plays the example's levels as a player would: the commands of the start, the output they print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	// A japanese of -1 is the first start: nothing saved yet.
	public Game(string level = "scene1", int japanese = 0)
	{
		Levels.Register();
		File.WriteAllText(prefs, japanese < 0 ? "" : "LANG_JAPANESE\ti\t" + japanese + "\nPLAY_FIRST\ts\talready\n");
		EngineHost.playerPrefsPath = prefs;
		EngineHost.Output = output;
		EngineHost.quit = false;
		Time.timeScale = 1f;
		EngineHost.frameTime = 1f / 30f;
		EngineHost.LoadLevel(level);
		EngineHost.Frame();
	}

	// Runs the commands and returns what they printed.
	public string Play(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Commands.Run(c);
		return output.ToString().Substring(from);
	}

	public string Printed { get { return output.ToString(); } }
	public string Prefs { get { return File.ReadAllText(prefs); } }
	public GameController gc { get { return Get<GameController>("GameController"); } }
	public PropGhostGirlRun ghost { get { return gc.ghostObj; } }

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).sqrMagnitude < 0.01f, expected + " expected, " + actual + " found");
	}

	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	// A private field of a script, as the level holds it.
	public static object Field(object o, string name)
	{
		return Levels.Field(o.GetType(), name).GetValue(o);
	}

	// Stands in an event point's box (x = 10 * index) and waits for the check that runs every fifth frame.
	public string Step(string eventName, float yaw = 0f)
	{
		int i = Array.FindIndex(Levels.Events, e => e.name == eventName);
		return Play("walk " + (10 * i) + " 0 0 " + yaw, "wait 0.2");
	}

	public int Event(string eventName)
	{
		for (int i = 0; i < gc.eventPointCount; i++)
		{
			if (gc.eventPoint[i].eventName == eventName) return i;
		}
		return -1;
	}

	// Taps the prop in front of the player from two units away.
	public string Tap(string name)
	{
		Vector3 p = At(name);
		return Play(string.Format(System.Globalization.CultureInfo.InvariantCulture, "walk {0} 0 {1}", p.x, p.z - 2f), "tap 640 360", "wait 0.1");
	}

	// What a call made outside a command printed.
	public static string Printing(Action act)
	{
		TextWriter before = EngineHost.Output;
		StringWriter seen = new StringWriter();
		EngineHost.Output = seen;
		try { act(); }
		finally { EngineHost.Output = before; }
		return seen.ToString();
	}

	// Taps every item spot.
	public void CollectAll()
	{
		for (int i = 0; i < 9; i++) Play("walk " + (4 * i) + " 0 38", "tap 640 360");
	}

	// Runs frames until the cat is in that state, for a minute at most.
	public static void WaitFor(PropCat cat, CAT_STATUS state)
	{
		for (int i = 0; i < 1800 && cat.stateCat != (int)state; i++) EngineHost.Frame();
		Assert.Equal((int)state, cat.stateCat);
	}

	public void Dispose()
	{
		EngineHost.Output = Console.Out;
		File.Delete(prefs);
	}
}
