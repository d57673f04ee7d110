// Stand-in for the Unity engine: YieldInstruction, Coroutine, AsyncOperation, AssetBundleCreateRequest (waited on by the coroutine scheduler in EngineHost).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal string m_method;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal bool m_done;
		internal int m_last;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal float m_progress;
		bool m_done;
		internal AsyncOperation(bool done) { m_done = done; m_progress = done ? 1f : 0f; }
		internal void Complete() { m_done = true; m_progress = 1f; }
		public bool isDone => m_done;
		public float progress => m_progress;
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		/// <summary>
		/// The request is complete (isDone true, progress 1) the moment it is created, while Unity
		/// finishes such a request over later frames.
		/// </summary>
		internal AssetBundleCreateRequest(AssetBundle b) : base(true) { assetBundle = b; }
		public AssetBundle assetBundle { get; }
	}
}
