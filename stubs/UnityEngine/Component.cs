// Stand-in for the Unity engine: UnityEngine.Component, Behaviour and MonoBehaviour (Invoke, coroutines).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		/// <summary>
		/// Nothing here checks m_destroyed, so gameObject and transform still return the object
		/// after the component is destroyed, whereas Unity throws a MissingReferenceException.
		/// </summary>
		internal GameObject m_go;
		public GameObject gameObject => m_go;
		public Transform transform => m_go.m_transform;
		public override string name { get { return m_go.name; } set { m_go.name = value; } }
		public bool CompareTag(string t) => m_go.tag == t;
		public Component GetComponent(Type type) => m_go.GetComponent(type);
		public Component GetComponent(string type) => m_go.GetComponent(type);
		public T GetComponent<T>() where T : Component => m_go.GetComponent<T>();
		public void SendMessage(string methodName) => m_go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => m_go.SendMessage(methodName, value);
		public Camera camera => m_go.camera;
		public AudioSource audio => m_go.audio;
		public Renderer renderer => m_go.renderer;
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set { if (m_enabled == value) return; m_enabled = value; EngineHost.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_onEnabled;

		public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time);
		public void CancelInvoke(string methodName) => EngineHost.CancelInvoke(this, methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName)
		{
			var m = EngineHost.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) => EngineHost.StopCoroutines(this, c => c.m_method == methodName);
	}
}
