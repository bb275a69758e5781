// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, Toggle and Button with the members the
// scripts call. A Text given a text is printed by EngineHost, the stand-in's renderer.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Transform rectTransform { get { return transform; } }
	}

	public class Text : Graphic
	{
		string shown = "";
		public string text
		{
			get { return shown; }
			set
			{
				shown = value ?? "";
				if (shown.Length > 0) EngineHost.Print("text " + name + ": " + shown.Replace("\n", "\\n"));
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
