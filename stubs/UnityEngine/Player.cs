// Unity stand-in: the player, which builds the scene, steps frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Drives the stand-in: scene building, frames of 1/30 s, and the typed commands.</summary>
	public static class Player
	{
		/// <summary>Exceptions thrown by the game's messages (each is also written to standard error).</summary>
		public static IReadOnlyList<Exception> Exceptions => Engine.sExceptions;

		/// <summary>Runs build; every component created inside is awoken after it returns (Awake, OnEnable, in creation order).</summary>
		public static void BuildScene(Action build)
		{
			Engine.sHold++;
			try { build(); }
			finally { Engine.sHold--; }
			if (Engine.sHold == 0) Engine.AwakeAll();
		}

		/// <summary>Takes go and its children out of the live scene, to be instantiated later; returns go.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.mPrefab = true;
			Engine.Refresh(go);
			return go;
		}

		/// <summary>One frame: Start for new components, Update, LateUpdate, due invokes, destroys; then input edges clear.</summary>
		public static void Frame()
		{
			Engine.Frame();
			Input.sDown = Input.sUp = false;
			Input.sKeysDown.Clear();
			Input.sKeys.Clear();
			Input.sDelta = Vector3.zero;
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.Step); n > 0; n--) Frame();
		}

		/// <summary>Empties the scene, time, input, invokes and the other statics of the stand-in (not PlayerPrefs).</summary>
		public static void Reset()
		{
			Engine.Reset();
			Time.sTime = 0; Time.sFrame = 0;
			Input.sHeld = Input.sDown = Input.sUp = false;
			Input.sMouse = Input.sDelta = Vector3.zero;
			Input.sKeys.Clear(); Input.sKeysDown.Clear();
			Application.targetFrameRate = -1;
			Random.seed = 0;
			Shader.sShaders.Clear();
		}

		/// <summary>Reads commands until the end or quit, then saves PlayerPrefs.</summary>
		public static void Run(TextReader input, TextWriter output)
		{
			string line;
			while ((line = input.ReadLine()) != null)
				if (!Execute(line, output)) break;
			PlayerPrefs.Save();
		}

		/// <summary>Runs one command; false on quit.</summary>
		public static bool Execute(string line, TextWriter output)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return true;
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			string cmd = w[0].ToLowerInvariant(), rest = line.Substring(w[0].Length).Trim();
			switch (cmd)
			{
				case "quit":
					return false;
				case "show":
					output.Write(Show());
					return true;
				case "prefs":
					foreach (var kv in PlayerPrefs.All) output.WriteLine(kv.Key + " = " + PlayerPrefs.Format(kv.Value));
					return true;
				case "wait":
					if (w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Wait(s);
					else output.WriteLine("usage: wait SECONDS");
					return true;
				case "release":
					Input.sHeld = false; Input.sUp = true;
					Frame();
					return true;
				case "key":
					if (rest.ToLowerInvariant() != "escape") { output.WriteLine("unknown key " + rest); return true; }
					Input.sKeysDown.Add(KeyCode.Escape); Input.sKeys.Add(KeyCode.Escape);
					Frame();
					return true;
				case "drag":
					if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)) { output.WriteLine("usage: drag DX"); return true; }
					for (int i = 0; i < 10; i++)
					{
						Input.sDelta = new Vector3(dx / 10f, 0, 0);
						Input.sMouse += Input.sDelta;
						Frame();
					}
					return true;
				case "press":
				case "click":
					Vector3 p;
					if (cmd == "press" && w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float px)
						&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float py))
						p = new Vector3(px, py, 0);
					else
					{
						GameObject g = FindActive(rest);
						if (g == null) { output.WriteLine("no active object named " + rest); return true; }
						if (!ScreenPoint(g, out p)) { output.WriteLine("no camera sees " + rest); return true; }
					}
					Input.sMouse = p; Input.sDelta = Vector3.zero;
					Input.sHeld = true; Input.sDown = true;
					Frame();
					if (cmd == "click")
					{
						Input.sHeld = false; Input.sUp = true;
						Frame(); Frame(); Frame();
					}
					return true;
				case "send":
					if (w.Length < 3) { output.WriteLine("usage: send OBJECT METHOD [ARG]"); return true; }
					GameObject target = FindActive(w[1]);
					if (target == null) { output.WriteLine("no active object named " + w[1]); return true; }
					object arg = null;
					if (w.Length > 3)
					{
						string a = string.Join(" ", w, 3, w.Length - 3);
						if (int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out int ia)) arg = ia;
						else if (float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float fa)) arg = fa;
						else arg = a;
					}
					bool any = false;
					foreach (Component c in target.mComponents.ToArray())
						if (c is MonoBehaviour mb && !mb.mDestroyed) any |= Engine.Call(mb, w[2], arg, arg != null);
					if (!any) output.WriteLine(w[1] + " has no method " + w[2]);
					Frame();
					return true;
				default:
					output.WriteLine("unknown command " + w[0]);
					return true;
			}
		}

		/// <summary>The most recently created active live object with that name.</summary>
		static GameObject FindActive(string name)
		{
			for (int i = Engine.sObjects.Count - 1; i >= 0; i--)
			{
				GameObject g = Engine.sObjects[i];
				if (g.name == name && g.IsLive && g.activeInHierarchy) return g;
			}
			return null;
		}

		/// <summary>The highest-depth enabled camera whose culling mask has the object's layer.</summary>
		static Camera CameraFor(GameObject g)
		{
			Camera best = null;
			foreach (Component c in Engine.sComponents)
				if (c is Camera cam && cam.Sees(g) && (best == null || cam.depth > best.depth)) best = cam;
			return best;
		}

		/// <summary>The centre of the object on screen: a GUI element's rectangle (in the pixel rect of the camera that sees it,
		/// else the whole screen), otherwise its position (plus a 2D box offset) through the camera that sees it.</summary>
		static bool ScreenPoint(GameObject g, out Vector3 p)
		{
			Camera cam = CameraFor(g);
			p = Vector3.zero;
			if (g.GetComponent<GUIElement>() is GUIElement e)
			{
				Rect r = e.GetScreenRect(cam);
				p = new Vector3(r.x + r.width / 2f, r.y + r.height / 2f, 0);
				return true;
			}
			if (cam == null) return false;
			Vector3 w = g.mTransform.position;
			if (g.GetComponent<BoxCollider2D>() is BoxCollider2D b) w += (Vector3)b.center;
			p = cam.WorldToScreenPoint(w);
			p.z = 0;
			return true;
		}

		/// <summary>The renderer's stand-in: active objects with what they display, indented by depth, in creation order.
		/// An object that shows nothing and has nothing shown below it is left out.</summary>
		public static string Show()
		{
			var sb = new StringBuilder();
			foreach (GameObject g in Engine.sObjects)
				if (g.mTransform.mParent == null && g.IsLive && g.activeInHierarchy) ShowObject(g, 0, sb);
			return sb.ToString();
		}

		static void ShowObject(GameObject g, int depth, StringBuilder sb)
		{
			var below = new StringBuilder();
			var children = new List<Transform>(g.mTransform.mChildren);
			children.Sort((a, b) => a.gameObject.mSerial.CompareTo(b.gameObject.mSerial));
			foreach (Transform t in children)
				if (t.gameObject.mActiveSelf && !t.gameObject.mDestroyed && !t.gameObject.mPrefab) ShowObject(t.gameObject, depth + 1, below);
			string own = Displays(g);
			if (own.Length == 0 && below.Length == 0) return;
			sb.Append(' ', depth * 2).Append(g.name).Append(own).Append('\n').Append(below);
		}

		static string Displays(GameObject g)
		{
			var sb = new StringBuilder();
			bool button = false;
			foreach (Component c in g.mComponents)
			{
				if (c is GUIText gt && gt.enabled && gt.color.a > 0 && gt.text.Length > 0) sb.Append(" \"").Append(OneLine(gt.text)).Append('"');
				else if (c is TextMesh tm && tm.color.a > 0 && tm.text.Length > 0 && (g.renderer == null || g.renderer.enabled)) sb.Append(" \"").Append(OneLine(tm.text)).Append('"');
				else if (c is GUITexture tx && tx.enabled && tx.color.a > 0 && tx.texture != null) sb.Append(" image:").Append(tx.texture.name);
				else if (c is SpriteRenderer sr && sr.enabled && sr.color.a > 0 && sr.sprite != null) sb.Append(" sprite:").Append(sr.sprite.name);
				else if (c is LineRenderer lr && lr.enabled) sb.Append(" line");
				else if (c is MeshRenderer mr && mr.enabled && mr.mMaterial != null && mr.mMaterial.mainTexture != null) sb.Append(" texture:").Append(mr.mMaterial.mainTexture.name);
				if (c is Behaviour b && b.enabled && c.GetType().Name.EndsWith("Button")) button = true;
			}
			if (button) sb.Append(" [button]");
			return sb.ToString();
		}

		static string OneLine(string s) => s.Replace("\r", "").Replace("\n", "\\n");
	}
}
