// Unity stand-in: the engine core (scene lists, messages, cloning, destroying, invokes, the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class PendingInvoke { public MonoBehaviour Target; public string Method; public double Due; public float Repeat; }

		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		internal static readonly List<Component> sComponents = new List<Component>();
		internal static readonly List<PendingInvoke> sInvokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, double>> sDestroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> sMethods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static readonly List<Exception> sExceptions = new List<Exception>();
		internal static int sHold;   // while > 0 (scene building, cloning) no messages are sent

		internal static void Reset()
		{
			foreach (GameObject g in sObjects) { g.mDestroyed = true; foreach (Component c in g.mComponents) c.mDestroyed = true; }
			sObjects.Clear(); sComponents.Clear(); sInvokes.Clear(); sDestroys.Clear(); sExceptions.Clear();
			sHold = 0;
		}

		// ---- messages ----

		/// <summary>Methods named name on the most-derived type first, private and inherited ones included.</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return sMethods[(type, name)] = list.ToArray();
		}

		/// <summary>Calls the method by name (without or with the argument as it takes); false when there is none.</summary>
		internal static bool Call(MonoBehaviour target, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(target.GetType(), name);
			MethodInfo pick = null;
			foreach (MethodInfo m in ms)
			{
				int n = m.GetParameters().Length;
				if (hasArg && n == 1 || !hasArg && n == 0) { pick = m; break; }
			}
			if (pick == null && ms.Length > 0) pick = ms[0];
			if (pick == null) return false;
			try
			{
				object[] args = null;
				if (pick.GetParameters().Length == 1)
				{
					Type pt = pick.GetParameters()[0].ParameterType;
					object a = arg;
					if (a != null && !pt.IsInstanceOfType(a) && a is IConvertible && (pt.IsPrimitive || pt == typeof(string) || pt.IsEnum))
						a = pt.IsEnum ? Enum.ToObject(pt, a) : Convert.ChangeType(a, pt, System.Globalization.CultureInfo.InvariantCulture);
					else if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
					args = new[] { a };
				}
				pick.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				sExceptions.Add(e.InnerException);
				Console.Error.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				Debug.LogError("Failed to call " + target.GetType().Name + "." + name + " with " + arg + ": " + e.Message);
			}
			return true;
		}

		internal static void Send(GameObject g, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in g.mComponents.ToArray())
				if (c is MonoBehaviour mb && !mb.mDestroyed) any |= Call(mb, name, arg, hasArg);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + g.name + ")");
		}

		internal static void Refresh(GameObject g)
		{
			foreach (Component c in g.mComponents.ToArray()) RefreshComponent(c);
			foreach (Transform t in g.mTransform.mChildren.ToArray()) Refresh(t.gameObject);
		}

		/// <summary>Awake once the object is active, then OnEnable/OnDisable as enabled and active change.</summary>
		internal static void RefreshComponent(Component c)
		{
			if (sHold > 0 || !(c is MonoBehaviour mb) || mb.mDestroyed) return;
			bool active = mb.gameObject.activeInHierarchy && !mb.gameObject.InPrefab;
			if (active && !mb.mAwoken)
			{
				mb.mAwoken = true;
				Call(mb, "Awake", null, false);
				if (mb.mDestroyed) return;
				active = mb.gameObject.activeInHierarchy && !mb.gameObject.InPrefab;
			}
			bool want = active && mb.mEnabled && mb.mAwoken;
			if (want == mb.mOnEnabled) return;
			mb.mOnEnabled = want;
			Call(mb, want ? "OnEnable" : "OnDisable", null, false);
		}

		/// <summary>Awakes every component that waited (scene building), in creation order.</summary>
		internal static void AwakeAll()
		{
			foreach (Component c in sComponents.ToArray()) RefreshComponent(c);
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			sInvokes.Add(new PendingInvoke { Target = target, Method = method, Due = Time.sTime + delay, Repeat = repeat });
		}

		static void RunInvokes()
		{
			var due = sInvokes.ToArray();
			Array.Sort(due, (x, y) => x.Due.CompareTo(y.Due));
			foreach (PendingInvoke i in due)
			{
				if (!sInvokes.Contains(i) || i.Due > Time.sTime + 1e-6) continue;
				if (i.Target.mDestroyed) { sInvokes.Remove(i); continue; }
				if (i.Repeat > 0) i.Due += i.Repeat; else sInvokes.Remove(i);
				if (!Call(i.Target, i.Method, null, false))
					Debug.LogError("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Method + " couldn't be called.");
			}
		}

		// ---- destroying ----

		internal static void QueueDestroy(Object o, float delay)
		{
			if ((object)o != null) sDestroys.Add(new KeyValuePair<Object, double>(o, delay > 0 ? Time.sTime + delay : double.NegativeInfinity));
		}

		static void RunDestroys()
		{
			foreach (var kv in sDestroys.ToArray())
				if (kv.Value <= Time.sTime + 1e-6) { sDestroys.Remove(kv); DestroyNow(kv.Key); }
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.mDestroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.mTransform.mChildren.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in g.mComponents.ToArray()) Unhook(c);
				g.mDestroyed = true;
				Transform p = g.mTransform.mParent;
				if (p != null) p.mChildren.Remove(g.mTransform);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component c)
			{
				Unhook(c);
				c.gameObject.mComponents.Remove(c);
			}
			else o.mDestroyed = true;
		}

		static void Unhook(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.mOnEnabled) { mb.mOnEnabled = false; Call(mb, "OnDisable", null, false); }
				if (mb.mAwoken) Call(mb, "OnDestroy", null, false);
				sInvokes.RemoveAll(i => i.Target == mb);
			}
			c.mDestroyed = true;
		}

		// ---- cloning ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject go ? go : original is Component comp ? comp.gameObject : null;
			if (src == null)
			{
				// Copies every field by reference, so arrays and lists are shared with the
				// original, whereas Unity's Instantiate gives the copy its own serialized data.
				var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				foreach (FieldInfo f in AllFields(original.GetType(), typeof(object))) f.SetValue(copy, f.GetValue(original));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			sHold++;
			GameObject root;
			try
			{
				root = CloneObject(src, null, map, pairs);
				foreach (var kv in pairs)
				{
					if (kv.Key is Transform st) ((Transform)kv.Value).CopyFrom(st, kv.Value == root.mTransform);
					else CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
				}
				root.name = src.name + "(Clone)";
				if (position.HasValue) root.mTransform.position = position.Value;
				if (rotation.HasValue) root.mTransform.rotation = rotation.Value;
			}
			finally { sHold--; }
			if (sHold == 0) Refresh(root);
			return map[original] as Object;
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var g = new GameObject(src.name) { layer = src.layer, tag = src.tag };
			g.mActiveSelf = src.mActiveSelf;
			map[src] = g;
			if (parent != null) { g.mTransform.mParent = parent; parent.mChildren.Add(g.mTransform); }
			foreach (Component c in src.mComponents)
			{
				Component n = c is Transform ? g.mTransform : g.Attach(c.GetType());
				if (c is Behaviour b) ((Behaviour)n).mEnabled = b.mEnabled;
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform t in src.mTransform.mChildren) CloneObject(t.gameObject, g.mTransform, map, pairs);
			return g;
		}

		static IEnumerable<FieldInfo> AllFields(Type type, Type stop)
		{
			for (Type t = type; t != null && t != stop; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

		/// <summary>Fields Unity would serialize: public or [SerializeField], of a type it can hold; every field of the stand-in's own types.</summary>
		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral) return false;
			if (IsEngine(f.DeclaringType)) return true;
			if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanHold(f.FieldType);
		}

		static bool CanHold(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && CanHold(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanHold(t.GetGenericArguments()[0]);
			if (IsEngine(t) && t.IsValueType) return true;
			return !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			Type stop = src is Component ? (IsEngine(type) ? typeof(Behaviour) : typeof(MonoBehaviour)) : typeof(object);
			if (src is Component && !(src is Behaviour)) stop = typeof(Component);
			foreach (FieldInfo f in AllFields(type, stop))
				if (Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map));
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || IsEngine(t) && t.IsValueType) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in list) n.Add(Copy(e, map));
				return n;
			}
			if (!CanHold(t) && !IsEngine(t)) return v;
			object d;
			try { d = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { d = RuntimeHelpers.GetUninitializedObject(t); }
			CopyFields(v, d, t, map);
			return d;
		}

		// ---- the frame ----

		static bool Running(Component c) => c is MonoBehaviour mb && !mb.mDestroyed && mb.mOnEnabled;

		internal static void Frame()
		{
			Component[] all = sComponents.ToArray();
			foreach (Component c in all)
				if (Running(c) && !((MonoBehaviour)c).mStarted) { ((MonoBehaviour)c).mStarted = true; Call((MonoBehaviour)c, "Start", null, false); }
			foreach (Component c in all)
				if (Running(c) && ((MonoBehaviour)c).mStarted) Call((MonoBehaviour)c, "Update", null, false);
			foreach (Component c in all)
				if (Running(c) && ((MonoBehaviour)c).mStarted) Call((MonoBehaviour)c, "LateUpdate", null, false);
			// Animation and audio advance after every LateUpdate, unlike Unity, which evaluates
			// animation between Update and LateUpdate.
			foreach (Component c in sComponents.ToArray())
			{
				if (c.mDestroyed || !c.gameObject.activeInHierarchy || c.gameObject.InPrefab) continue;
				if (c is Animation an && an.enabled) an.Tick(Time.deltaTime);
				else if (c is AudioSource au && au.enabled) au.Tick(Time.deltaTime);
			}
			RunInvokes();
			RunDestroys();
			sComponents.RemoveAll(c => c.mDestroyed);
			sObjects.RemoveAll(g => g.mDestroyed);
			Time.sFrame++;
			Time.sTime += Time.deltaTime;
		}

	}
}
