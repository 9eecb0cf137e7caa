// Stand-in for Unity's UnityEngine.GameObject: a named node carrying components, active or not, placed in the Transform tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;            // a loaded template (Resources), not in the scene
		internal bool m_DontDestroyOnLoad;

		// Missing art: a blank object (made for an empty serialized field, or a Resources placeholder whose
		// name is no component) or a placeholder carrying its named game component; see GetComponent.
		internal enum BlankKind { None, Blank, Placeholder }
		internal BlankKind m_Blank;
		internal int m_BlankDepth;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) SceneRegistry.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		public int layer { get; set; }
		// Set by the start program for its main camera (Camera.main looks for "MainCamera").
		public string tag { get; set; } = "Untagged";

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_IsAsset || m_Destroyed) return false;
				for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			SceneRegistry.RefreshActivation(this);
		}

		// Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return SceneRegistry.AddComponent(this, componentType); }

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// On a blank object (missing art) a component it lacks is answered with a blank one, as SceneRegistry.BlankComponent says.
		public Component GetComponent(Type type) { return FindComponent(type) ?? SceneRegistry.BlankComponent(this, type); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}

		// On a blank object, when it has none, the blank one GetComponent answers with.
		public T[] GetComponents<T>()
		{
			List<T> list = OwnComponents<T>();
			if (list.Count == 0)
			{
				Component blank = SceneRegistry.BlankComponent(this, typeof(T));
				if ((object)blank != null) list.Add((T)(object)blank);
			}
			return list.ToArray();
		}

		List<T> OwnComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
			return list;
		}

		// Depth first, this object included; only objects active in the hierarchy count. When none has one,
		// missing art answers with a blank one (SceneRegistry.BlankInChildren).
		public T GetComponentInChildren<T>()
		{
			foreach (Transform t in SceneRegistry.Subtree(m_Transform))
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				Component c = t.m_GameObject.FindComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			if (!activeInHierarchy) return default(T);
			return (T)(object)SceneRegistry.BlankInChildren(this, typeof(T));
		}

		// When none has one, missing art answers with a blank one, as above.
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Transform t in SceneRegistry.Subtree(m_Transform))
			{
				if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
				list.AddRange(t.m_GameObject.OwnComponents<T>());
			}
			if (list.Count == 0 && activeInHierarchy)
			{
				Component blank = SceneRegistry.BlankInChildren(this, typeof(T));
				if ((object)blank != null) list.Add((T)(object)blank);
			}
			return list.ToArray();
		}

		// Calls the method of that name on every script of this object (with the value when it takes one).
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = SceneRegistry.SendMessageTo(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Shortcuts kept by older engine versions.
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// An active object by name, or by path from a root object ("Root/Child").
		public static GameObject Find(string name) { return SceneRegistry.FindGameObject(name); }
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
