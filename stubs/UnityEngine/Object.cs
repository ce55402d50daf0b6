// Unity stand-in: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName = "";
		public virtual string name { get => mName; set => mName = value; }

		static bool IsNull(Object o) => (object)o == null || o.mDestroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.QueueDestroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.sComponents)
				if (type.IsInstanceOfType(c) && c.IsLive && c.gameObject.activeInHierarchy) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true, mPrefab;
		internal readonly int mSerial = ++sSerial;
		static int sSerial;
		internal Transform mTransform;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.sObjects.Add(this);
			mTransform = (Transform)Attach(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => mTransform;
		public GameObject gameObject => this;
		public bool activeSelf => mActiveSelf;
		public bool activeInHierarchy => mActiveSelf && !mDestroyed && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			mActiveSelf = value;
			Engine.Refresh(this);
		}
		internal bool InPrefab
		{
			get { for (Transform t = mTransform; t != null; t = t.mParent) if (t.gameObject.mPrefab) return true; return false; }
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			Engine.sComponents.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			Component c = Attach(type);
			Engine.RefreshComponent(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents) if (c.GetType().Name == type) return c;
			return null;
		}
		public Component[] GetComponents(Type type) => mComponents.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() where T : Component => mComponents.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		/// <summary>
		/// The object's own components are searched even when the object itself is inactive, unlike
		/// Unity, whose default search finds components only on active GameObjects.
		/// </summary>
		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform t in mTransform.mChildren)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				c = t.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, value, true, options);
		public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, false, options);

		/// <summary>The active live object by name; a path with '/' walks down from a root.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Engine.sObjects)
			{
				if (!g.IsLive || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.mTransform;
				int i = parts.Length - 1;
				while (i > 0 && t.mParent != null && t.mParent.name == parts[i - 1]) { t = t.mParent; i--; }
				if (i == 0 && (!name.StartsWith("/") || t.mParent == null)) return g;
			}
			return null;
		}

		/// <summary>
		/// Capsule, Cylinder, Plane and Quad all get a BoxCollider sized as below, and no
		/// MeshFilter is added, unlike Unity, which adds a MeshFilter, gives Capsule and Cylinder a
		/// CapsuleCollider, and gives Plane and Quad a MeshCollider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString());
			g.AddComponent<MeshRenderer>();
			if (type == PrimitiveType.Sphere) g.AddComponent<SphereCollider>();
			else g.AddComponent<BoxCollider>().size = type == PrimitiveType.Quad ? new Vector3(1, 1, 0) : type == PrimitiveType.Plane ? new Vector3(10, 0, 10) : Vector3.one;
			return g;
		}

		internal bool IsLive => !mDestroyed && !InPrefab;
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject => mGameObject;
		public Transform transform => mGameObject.mTransform;
		public override string name { get => mGameObject.name; set => mGameObject.name = value; }
		public string tag { get => mGameObject.tag; set => mGameObject.tag = value; }
		public bool active { get => mGameObject.active; set => mGameObject.active = value; }
		internal bool IsLive => !mDestroyed && mGameObject.IsLive;

		public Component GetComponent(Type type) => mGameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => mGameObject.GetComponent<T>();
		public Component GetComponent(string type) => mGameObject.GetComponent(type);
		public Component[] GetComponents(Type type) => mGameObject.GetComponents(type);
		public T[] GetComponents<T>() where T : Component => mGameObject.GetComponents<T>();
		public Component GetComponentInChildren(Type type) => mGameObject.GetComponentInChildren(type);
		public T GetComponentInChildren<T>() where T : Component => mGameObject.GetComponentInChildren<T>();

		public Renderer renderer => mGameObject.renderer;
		public Collider collider => mGameObject.collider;
		public Collider2D collider2D => mGameObject.collider2D;
		public GUIText guiText => mGameObject.guiText;
		public GUITexture guiTexture => mGameObject.guiTexture;
		public Camera camera => mGameObject.camera;
		public Animation animation => mGameObject.animation;
		public AudioSource audio => mGameObject.audio;

		public void SendMessage(string methodName) => mGameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => mGameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => mGameObject.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => mGameObject.SendMessage(methodName, options);
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled
		{
			get => mEnabled;
			set { if (mEnabled == value) return; mEnabled = value; Engine.RefreshComponent(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mOnEnabled, mStarted;

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);
		public void CancelInvoke() => Engine.sInvokes.RemoveAll(i => i.Target == this);
		public void CancelInvoke(string methodName) => Engine.sInvokes.RemoveAll(i => i.Target == this && i.Method == methodName);
		public bool IsInvoking() => Engine.sInvokes.Exists(i => i.Target == this);
		public bool IsInvoking(string methodName) => Engine.sInvokes.Exists(i => i.Target == this && i.Method == methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition, mLocalScale = Vector3.one, mLocalEuler;
		Quaternion mLocalRotation = Quaternion.identity;

		public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }
		public Vector3 position
		{
			// World position is the parent's world position plus the local position, so the
			// parent's rotation and scale are ignored here, unlike Unity, which transforms the
			// local position through the parent's full rotation and scale.
			get => mParent == null ? mLocalPosition : mParent.position + mLocalPosition;
			set => mLocalPosition = mParent == null ? value : value - mParent.position;
		}
		public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }
		public Vector3 lossyScale => mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);
		public Quaternion localRotation
		{
			get => mLocalRotation;
			set { mLocalRotation = value; mLocalEuler = value.eulerAngles; }
		}
		public Vector3 localEulerAngles
		{
			get => mLocalEuler;
			set { mLocalEuler = new Vector3(Mathf.Repeat360(value.x), Mathf.Repeat360(value.y), Mathf.Repeat360(value.z)); mLocalRotation = Quaternion.Euler(value); }
		}
		bool ParentRotated => mParent != null && mParent.rotation != Quaternion.identity;
		public Quaternion rotation
		{
			get => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
			set { if (ParentRotated) localRotation = Quaternion.Inverse(mParent.rotation) * value; else localRotation = value; }
		}
		public Vector3 eulerAngles
		{
			get => ParentRotated ? rotation.eulerAngles : mLocalEuler;
			set { if (ParentRotated) rotation = Quaternion.Euler(value); else localEulerAngles = value; }
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		/// <summary>Re-parenting keeps the world position (and world rotation).</summary>
		public Transform parent { get => mParent; set => SetParent(value); }
		/// <summary>
		/// World position and rotation are kept across a change of parent, but scale is not, unlike
		/// Unity's parent setter, which also adjusts the local scale to keep the world scale.
		/// </summary>
		void SetParent(Transform p)
		{
			Vector3 wp = position;
			Quaternion wr = rotation;
			bool rotated = ParentRotated;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			position = wp;
			if (rotated || ParentRotated) rotation = wr;
			Engine.Refresh(gameObject);
		}
		public int childCount => mChildren.Count;
		public Transform GetChild(int index) => mChildren[index];
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.mChildren.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
		public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Vector3 e = mLocalEuler;
			if (e.x == 0 && e.y == 0 && eulers.x == 0 && eulers.y == 0 && !ParentRotated) { localEulerAngles = new Vector3(0, 0, e.z + eulers.z); return; }
			if (relativeTo == Space.Self) localRotation = mLocalRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		internal void CopyFrom(Transform src, bool asRoot)
		{
			mLocalPosition = asRoot ? src.position : src.mLocalPosition;
			mLocalScale = src.mLocalScale;
			mLocalRotation = asRoot ? src.rotation : src.mLocalRotation;
			mLocalEuler = asRoot ? src.eulerAngles : src.mLocalEuler;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public class PropertyAttribute : Attribute { }
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
}
