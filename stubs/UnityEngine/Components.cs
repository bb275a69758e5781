// Stand-in for Unity's engine components (Animation, AudioSource, Rigidbody, colliders, Camera,
// Renderer, MeshFilter, Canvas, GUITexture) and their small types. Art is blank: clips are one
// second long, meshes, sprites and sounds are names only. Started sounds and shown or hidden
// canvases and GUI textures are printed by EngineHost, the stand-in's renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class AnimationState
	{
		public float time;
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		internal const float clipLength = 1f;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { Play(name); }
		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.time = 0f;
			playing = null;
		}
		public bool IsPlaying(string name) { return playing == name; }
		public bool isPlaying { get { return playing != null; } }

		// A Once (or default) clip stops when its length has passed; Loop and ClampForever go on.
		internal void Step(float dt)
		{
			if (playing == null) return;
			AnimationState s = this[playing];
			s.time += dt * s.speed;
			if ((wrapMode == WrapMode.Once || wrapMode == WrapMode.Default) && s.time >= clipLength) Stop();
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pan;
		internal bool playing;

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			EngineHost.Print("sound " + name + ": " + clip.name + (loop ? " (loop)" : ""));
		}
		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) EngineHost.Print("sound " + name + ": " + oneShot.name);
		}
		public void Stop() { playing = false; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		internal Vector3 velocity, spin;

		// Forces act as impulses on a mass of 1: they set the velocity.
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddTorque(float x, float y, float z, ForceMode mode) { spin = spin + new Vector3(x, y, z); }

		internal void Step(float dt)
		{
			if (useGravity) velocity.y -= 9.81f * dt;
			transform.position = transform.position + velocity * dt;
			Vector3 turn = spin * (dt * 180f / (float)Math.PI);
			transform.rotation = transform.rotation * Quaternion.Euler(turn.x, turn.y, turn.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		// The world box, axis-aligned: rotation is not applied.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.localScale;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
			Vector3 mid = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			min = mid - half;
			max = mid + half;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		// The nearest box the ray enters within the distance; a box holding the origin is skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			foreach (BoxCollider box in EngineHost.Parts<BoxCollider>())
			{
				Vector3 min, max;
				box.Bounds(out min, out max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0f && near <= best)
				{
					best = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in EngineHost.Parts<Camera>())
				{
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		// A perspective view from the camera's transform; y counts up from the bottom of the screen.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float w = h * Screen.width / Screen.height;
			Vector3 look = new Vector3((2f * position.x / Screen.width - 1f) * w, (2f * position.y / Screen.height - 1f) * h, 1f);
			return new Ray(transform.position, transform.rotation * look);
		}
	}

	public class Material
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class Mesh : Object { }
	public class Sprite : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	// What the screen draws, canvases and GUI textures: a change of enabled is printed with the
	// kind and the object's name.
	public class ScreenBehaviour : Behaviour
	{
		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				if (value != base.enabled) EngineHost.Print(GetType().Name.ToLowerInvariant() + " " + name + (value ? " shown" : " hidden"));
				base.enabled = value;
			}
		}
	}

	public class GUITexture : ScreenBehaviour { }

	public class Canvas : ScreenBehaviour { }
}
