// Stand-in for the Unity engine: UnityEngine.GameObject (components, activation, lookup by name/path, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_comps = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true, m_asset, m_keep, m_placeholder;	// m_placeholder: a blank object standing for scene or prefab content (Placeholders.cs)
		public int layer { get; set; }
		string m_tag;
		/// <summary>
		/// The setter takes any string, whereas Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public string tag { get => m_tag ?? (m_placeholder ? EngineHost.BlankTag : "Untagged"); set => m_tag = value; }	// a blank's: Placeholders.cs
		internal Transform m_from;	// a blank copy's original's parent: where the prefab it stands for sits (Placeholders.cs)

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			EngineHost.NameMade(name);
			m_transform = new Transform();
			m_transform.m_go = this;
			m_comps.Add(m_transform);
			EngineHost.Register(this);
		}

		public override string name { get { return base.name; } set { base.name = value; if (m_transform != null) EngineHost.NameMade(value); } }
		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy => m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.m_go.activeInHierarchy);
		internal bool IsLive => !m_destroyed && !m_transform.root.m_go.m_asset;
		public bool CompareTag(string t) => tag == t;

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy) EngineHost.ActivationChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return m_transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_go = this;
			m_comps.Add(c);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className)
		{
			var t = EngineHost.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no script class named " + className); return null; }
			return AddComponent(t);
		}

		/// <summary>
		/// Where no live component matches on a placeholder object, this stub makes one through
		/// EngineHost.AddBlank instead of returning null as Unity does; GetComponent(string) below
		/// does the same for any type name EngineHost.FindType resolves.
		/// </summary>
		public Component GetComponent(Type type) => FindComponent(type) ?? (m_placeholder && !m_destroyed ? EngineHost.AddBlank(this, type) : null);
		internal Component FindComponent(Type type)
		{
			foreach (var c in m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			foreach (var c in m_comps) if (!c.m_destroyed && c.GetType().Name == type) return c;
			var t = m_placeholder && !m_destroyed ? EngineHost.FindType(type) : null;
			return t != null ? EngineHost.AddBlank(this, t) : null;
		}
		public T[] GetComponents<T>() where T : Component => m_comps.OfType<T>().Where(c => !c.m_destroyed).ToArray();

		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>(false).FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			var r = new List<T>();
			Collect(this, includeInactive, r);
			return r.ToArray();
		}
		static void Collect<T>(GameObject go, bool inactive, List<T> r) where T : Component
		{
			if (!inactive && !go.activeInHierarchy) return;
			r.AddRange(go.GetComponents<T>());
			foreach (var ch in go.m_transform.m_children.ToArray()) Collect(ch.m_go, inactive, r);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			bool got = false;
			if (activeInHierarchy)
				foreach (var c in m_comps.ToArray())
					if (c is MonoBehaviour mb && !mb.m_destroyed && EngineHost.FindMethod(mb.GetType(), methodName) != null) { got = true; EngineHost.Call(mb, methodName, value); }
			if (!got) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			var parts = name.Trim('/').Split('/');
			foreach (var go in EngineHost.LiveObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				var t = go.m_transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) { t = t.m_parent; if (t == null || t.m_go.name != parts[i]) break; }
				if (i < 0 && (!rooted || t.m_parent == null)) return go;
			}
			// Where no live active object matches the path, this stub falls back to
			// EngineHost.FindPlaceholder, whereas Unity returns null.
			return EngineHost.FindPlaceholder(name);
		}

		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
	}
}
