// A player's input, one command a line: tap X Y, key escape, walk X Y Z [YAW], press NAME,
// toggle on|off, wait SECONDS, show NAME.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
		case "tap":
			EngineHost.Tap(Number(w[1]), Number(w[2]));
			break;
		case "key":
			EngineHost.KeyUp(KeyCode.Escape);
			break;
		case "walk":
			// Walking by the touch pads is an engine asset: the player just stands there.
			Vector3 facing = new Vector3(0f, w.Length > 4 ? Number(w[4]) : 0f, 0f);
			GameObject.Find("Player").transform.position = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
			GameObject.Find("Player").transform.eulerAngles = facing;
			GameObject.Find("Main Camera").transform.eulerAngles = facing;
			EngineHost.Frame();
			break;
		case "press":
			foreach (Component c in EngineHost.ComponentsOf(GameObject.Find("GameController")))
			{
				MethodInfo m = c.GetType().GetMethod(w[1], BindingFlags.Instance | BindingFlags.Public);
				if (m != null) m.Invoke(c, null);
			}
			EngineHost.Frame();
			break;
		case "toggle":
			GameObject.Find("ToggleJapanese").GetComponent<Toggle>().isOn = w[1] == "on";
			break;
		case "wait":
			for (float t = Number(w[1]); t > 0f && !EngineHost.quit; t -= EngineHost.frameTime) EngineHost.Frame();
			break;
		case "show":
			Show(GameObject.Find(line.Trim().Substring(5).Trim()));
			break;
		default:
			EngineHost.Output.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// The stand-in has no screen: an object's place and its scripts' public fields.
	static void Show(GameObject go)
	{
		if (!go)
		{
			EngineHost.Output.WriteLine("no such object");
			return;
		}
		EngineHost.Output.WriteLine(go.name + " at " + go.transform.position + " rotation " + go.transform.eulerAngles + " scale " + go.transform.localScale);
		foreach (Component c in EngineHost.ComponentsOf(go))
		{
			if (!(c is MonoBehaviour)) continue;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object v = f.GetValue(c);
				string shown = v is Array a ? f.FieldType.GetElementType().Name + "[" + a.Length + "]" : (v is UnityEngine.Object o ? o.name : Convert.ToString(v, CultureInfo.InvariantCulture));
				EngineHost.Output.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + shown);
			}
		}
	}
}
