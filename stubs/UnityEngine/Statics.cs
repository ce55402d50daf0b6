// Unity stand-in: Time, Input, Screen, Application, Debug, Random, PlayerPrefs, Physics, Physics2D, KeyCode.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The fixed frame step of the stand-in.</summary>
		public const float Step = 1f / 30f;
		internal static double sTime;
		internal static int sFrame;
		public static float time => (float)sTime;
		public static float deltaTime => Step;
	}

	public static class Screen
	{
		public static int width => 1024;
		public static int height => 768;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
	}

	/// <summary>Logs to standard error so that standard output stays the player's.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Random
	{
		static int sSeed;
		static System.Random sRandom = new System.Random(0);
		public static int seed { get => sSeed; set { sSeed = value; sRandom = new System.Random(value); } }
		/// <summary>From min up to but not including max (min when max is not above it).</summary>
		public static int Range(int min, int max) => max <= min ? min : sRandom.Next(min, max);
		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;
		public static float value => (float)(sRandom.Next(0, 16777217) / 16777216.0);
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319
	}

	/// <summary>Mouse button 0 and keys as the player sets them; no touches.</summary>
	public static class Input
	{
		internal static bool sHeld, sDown, sUp;
		internal static Vector3 sMouse, sDelta;
		internal static readonly HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition => sMouse;
		public static int touchCount => 0;
		public static bool GetMouseButtonDown(int button) => button == 0 && sDown;
		public static bool GetMouseButton(int button) => button == 0 && sHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && sUp;
		public static bool GetKeyDown(KeyCode key) => sKeysDown.Contains(key);
		public static bool GetKey(KeyCode key) => sKeys.Contains(key);
		/// <summary>"Mouse X"/"Mouse Y": pointer movement this frame in pixels times 0.1.</summary>
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? sDelta.x * 0.1f : axisName == "Mouse Y" ? sDelta.y * 0.1f : 0f;
	}

	/// <summary>Values in memory; Save writes them to the file named by Load.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> sValues = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string sPath;
		internal static IEnumerable<KeyValuePair<string, object>> All => sValues;

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => sValues.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => sValues[key] = value;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => sValues.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => sValues[key] = value;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => sValues.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => sValues[key] = value ?? "";
		public static bool HasKey(string key) => sValues.ContainsKey(key);
		public static void DeleteKey(string key) => sValues.Remove(key);
		public static void DeleteAll() => sValues.Clear();

		internal static string Format(object v) => v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

		/// <summary>Stand-in only: reads the file at path (when it exists) and makes Save write there.</summary>
		public static void Load(string path)
		{
			sPath = path;
			sValues.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[0]), val = Unescape(p[2]);
				if (p[1] == "int") sValues[key] = int.Parse(val, CultureInfo.InvariantCulture);
				else if (p[1] == "float") sValues[key] = float.Parse(val, CultureInfo.InvariantCulture);
				else sValues[key] = val;
			}
		}
		public static void Save()
		{
			if (sPath == null) return;
			var sb = new StringBuilder();
			foreach (var kv in sValues)
				sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value is int ? "int" : kv.Value is float ? "float" : "string").Append('\t').Append(Escape(Format(kv.Value))).Append('\n');
			File.WriteAllText(sPath, sb.ToString());
		}
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			float best = float.PositiveInfinity;
			foreach (Component c in Engine.sComponents)
				if (c is Collider col && col.enabled && col.IsLive && col.gameObject.activeInHierarchy
					&& col.Raycast(ray, out float d) && d <= distance && d < best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = col, distance = d, point = ray.GetPoint(d) };
				}
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>The enabled box collider of an active object under the point; the nearest (smallest z, then latest) when several.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			BoxCollider2D best = null;
			foreach (Component c in Engine.sComponents)
				if (c is BoxCollider2D b && b.enabled && b.IsLive && b.gameObject.activeInHierarchy && b.Contains(point)
					&& (best == null || b.transform.position.z <= best.transform.position.z))
					best = b;
			return best;
		}
	}
}
