// Unity stand-in: built-in components (camera, GUI elements, renderers, colliders, animation, audio) and assets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera: orthographicSize is half the view height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);

		internal bool Shown => IsLive && enabled && gameObject.activeInHierarchy;
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Component c in Engine.sComponents)
					if (c is Camera cam && cam.Shown)
					{
						// A camera named "Main Camera" also counts, and failing both the first
						// shown camera is returned; Unity goes by the "MainCamera" tag alone and
						// otherwise gives null.
						if (cam.tag == "MainCamera" || cam.name == "Main Camera") return cam;
						if (first == null) first = cam;
					}
				return first;
			}
		}
		public static Camera[] allCameras => Engine.sComponents.FindAll(c => c is Camera cam && cam.Shown).ConvertAll(c => (Camera)c).ToArray();
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public float pixelWidth => rect.width * Screen.width;
		public float pixelHeight => rect.height * Screen.height;
		public float aspect => pixelWidth / pixelHeight;

		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3((p.x / Screen.width - rect.x) / rect.width, (p.y / Screen.height - rect.y) / rect.height, p.z);
		public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		/// <summary>
		/// Maps as an orthographic view along +z from the camera's position, ignoring its rotation;
		/// Unity uses the camera's projection and orientation.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - c.y) / (2f * orthographicSize) + 0.5f, w.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
		public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
		/// <summary>
		/// The ray always points along world +z; in Unity it follows the camera's facing.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
		internal bool Sees(GameObject g) => Shown && (cullingMask & (1 << g.layer)) != 0;
	}

	public class GUIElement : Behaviour
	{
		/// <summary>The element's rectangle in screen pixels: centre from position, size from localScale (viewport units), plus pixelInset.</summary>
		public Rect GetScreenRect(Camera camera = null)
		{
			Rect r = camera != null ? camera.pixelRect : new Rect(0, 0, Screen.width, Screen.height);
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * r.width, h = s.y * r.height;
			Rect inset = this is GUITexture t ? t.pixelInset : default;
			return new Rect(r.x + p.x * r.width - w / 2f + inset.x, r.y + p.y * r.height - h / 2f + inset.y, w + inset.width, h + inset.height);
		}
		public bool HitTest(Vector3 screenPosition) => GetScreenRect(null).Contains(screenPosition);
		public bool HitTest(Vector3 screenPosition, Camera camera) => GetScreenRect(camera).Contains(screenPosition);
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		internal bool mRendererEnabled = true;
		internal Material mMaterial;
		public bool enabled { get => mRendererEnabled; set => mRendererEnabled = value; }
		public Material material
		{
			// Returns the stored material, making a default one if none was set; Unity's material
			// getter instead gives this renderer its own copy of the shared material.
			get => mMaterial ??= new Material((Shader)null) { name = "Default-Material" };
			set => mMaterial = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Collider : Component
	{
		internal bool mColliderEnabled = true;
		public bool enabled { get => mColliderEnabled; set => mColliderEnabled = value; }
		internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override bool Raycast(Ray ray, out float distance)
		{
			// The box stays aligned to the world axes, ignoring the transform's rotation, unlike
			// Unity's BoxCollider, which turns with its object.
			Vector3 c = transform.position + center, h = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float lo = c[i] - Math.Abs(h[i]), hi = c[i] + Math.Abs(h[i]), o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			if (tMax < tMin || tMax < 0) return false;
			distance = Math.Max(tMin, 0f);
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = ray.origin - (transform.position + center);
			float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
			distance = 0;
			if (disc < 0) return false;
			float sq = (float)Math.Sqrt(disc), t = -b - sq;
			if (t < 0) t = -b + sq;
			if (t < 0) return false;
			distance = t;
			return true;
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		public Vector2 offset { get => center; set => center = value; }
		internal bool Contains(Vector2 p)
		{
			Vector3 c = transform.position + (Vector3)center, s = transform.lossyScale;
			float hw = Math.Abs(size.x * s.x) / 2f, hh = Math.Abs(size.y * s.y) / 2f;
			return p.x >= c.x - hw && p.x <= c.x + hw && p.y >= c.y - hh && p.y <= c.y + hh;
		}
	}

	public class Shader : Object
	{
		internal static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();
		/// <summary>
		/// Any name yields a shader, made and kept on first request; Unity gives null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			if (!sShaders.TryGetValue(name, out Shader s)) sShaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		/// <summary>Seconds; a blank clip lasts one second unless set.</summary>
		public float length = 1f;
		public WrapMode wrapMode;
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public WrapMode wrapMode;
		public float speed = 1f, time;
		public float length => clip != null ? clip.length : 0f;
	}

	/// <summary>Plays named clips: a state runs for its clip length at its speed, then stops unless it loops.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				// An unknown name adds a blank one-second state here; Unity gives null.
				if (s == null) { AddClip(new AnimationClip { name = name }, name); s = states[states.Count - 1]; }
				return s;
			}
		}
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(x => x.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
			if (this.clip == null) this.clip = clip;
		}
		public bool Play() => clip != null && Play(clip.name);
		/// <summary>
		/// True is returned even when no clip has that name, where Unity returns false.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0; }
			if (!s.enabled) { s.time = 0; s.enabled = true; }
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = states.Find(x => x.name == name); if (s != null) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) => states.Exists(x => x.name == name && x.enabled);
		public bool isPlaying => states.Exists(x => x.enabled);

		internal void Tick(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever && (s.time >= s.length || s.time < 0)) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Clips last one second unless set; in Unity the length comes from the clip's audio data.
		/// </summary>
		public float length = 1f;
	}

	/// <summary>Plays nothing; tracks whether a clip is playing (a clip ends after its length unless it loops).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		internal bool mPlaying;
		public bool isPlaying => mPlaying;
		public void Play() { mPlaying = clip != null; time = 0; }
		public void Stop() { mPlaying = false; time = 0; }
		public bool loop, mute;
		internal void Tick(float dt)
		{
			if (!mPlaying) return;
			if (clip == null) { Stop(); return; }
			time += dt * Math.Abs(pitch);
			if (time >= clip.length) { if (loop) time = 0; else Stop(); }
		}
	}
}
