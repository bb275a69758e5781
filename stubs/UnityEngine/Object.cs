// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, SerializeField): the members the scripts call. The scene itself is kept by EngineHost.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Like Unity, a destroyed object compares equal to null and is false.
		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (Gone(a) || Gone(b)) return Gone(a) && Gone(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { EngineHost.destroyQueue.Add(obj); }

		// Copies a GameObject with its components and their field values, as "NAME(Clone)".
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component part in source.components)
			{
				if (part is Transform) continue;
				Component made = copy.Attach(part.GetType());
				for (Type t = part.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Engine parts keep their own collections; settings and script fields are copied.
						if (t.Assembly != typeof(Object).Assembly || f.FieldType.IsValueType || f.FieldType == typeof(string))
						{
							f.SetValue(made, f.GetValue(part));
						}
					}
				}
			}
			EngineHost.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = (Transform)Attach(typeof(Transform));
			EngineHost.Enter(this);
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Attach(typeof(T));
			EngineHost.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.objects)
			{
				if (!go.destroyed && go.name == name) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.objects.FindAll(go => !go.destroyed && go.tag == tag).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public virtual bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool listed, awoken, started;

		// Calls the method by name after that many seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new EngineHost.Pending(this, methodName, Time.time + time));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 local = Vector3.zero;
		Quaternion turn = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// With a parent, the world position is the parent's position plus localPosition.
		public Transform parent { get { return parentTransform; } set { parentTransform = value; } }
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation { get { return turn; } set { turn = value; } }
		public Vector3 eulerAngles { get { return turn.eulerAngles; } set { turn = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return turn * new Vector3(0f, 0f, 1f); } }
		public Vector3 right { get { return turn * new Vector3(1f, 0f, 0f); } }

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z) { position = position + turn * new Vector3(x, y, z); }
	}
}
