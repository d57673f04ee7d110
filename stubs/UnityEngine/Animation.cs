// Stand-in for the Unity engine (legacy UnityEngine.Animation, AnimationState, AnimationClip, Animator).
// No pose is computed; clip playback time is real, worked out from Time.time when asked, so isPlaying ends when a clip runs out.
// Clips are art: a blank object's Animation (a blank model's) answers a clip name it lacks with a blank clip of BlankClipLength seconds, so a motion plays and ends.
// The scripts time motions only by asking isPlaying once a frame (MotionEvent reports a motion when it sees it end) and read no clip events,
// speed or hit frame, so one length serves every motion. 2.5 s outlasts the match's 2 s hold after a pitch (HDLSceneState's ThrowEnd), as the
// walk motion it awaits in the next state does. A swing's contact is judged when the swing motion ends, so with it a swing ends after the
// pitch has passed and never meets it; a length short enough to meet a pitch (under its 0.44 s flight) would end the walk inside the hold.
// So the length is a Player option for the run (--clip SECONDS): 2.5 s by default, 0.3 s for the home-run derby, which has no such hold.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		// Unity derives length from the curves; the stand-in has none, so whoever builds a clip sets it.
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		internal Animation m_Owner;
		float m_Time, m_Stamp;
		bool m_Enabled;
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length => clip != null ? clip.length : 0f;

		internal float RawTime => m_Enabled ? m_Time + (Time.time - m_Stamp) : m_Time;
		internal void Start(float at) { m_Time = 0f; m_Stamp = at; m_Enabled = true; }
		internal WrapMode Wrap
		{
			get
			{
				WrapMode w = wrapMode != WrapMode.Default ? wrapMode : clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_Owner.wrapMode;
				return w == WrapMode.Default ? WrapMode.Once : w;
			}
		}
		// when a clip that plays once has run out (scaled game time), or -1
		internal float EndsAt => m_Enabled && Wrap == WrapMode.Once && RawTime >= length ? m_Stamp + length - m_Time : -1f;

		public float time
		{
			get { m_Owner.Advance(); return RawTime; }
			set { m_Time = value; m_Stamp = Time.time; }
		}
		public bool enabled
		{
			get { m_Owner.Advance(); return m_Enabled; }
			set { m_Time = RawTime; m_Stamp = Time.time; m_Enabled = value; }
		}
		internal bool On => m_Enabled;
		internal void Halt() { m_Enabled = false; m_Time = 0f; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		List<AnimationState> m_Queue = new List<AnimationState>();
		Animation m_For;
		WrapMode m_Wrap;
		public AnimationClip clip { get; set; }

		public WrapMode wrapMode
		{
			get => m_Wrap;
			set { m_Wrap = value; foreach (var s in m_States) s.wrapMode = value; }
		}

		public static float BlankClipLength = 2.5f;
		public AnimationState this[string name]
		{
			get
			{
				Own();
				var st = m_States.Find(s => s.name == name);
				if (st == null && name != null && m_go != null && m_go.m_placeholder) AddClip(new AnimationClip { name = name, length = BlankClipLength }, name);
				return st ?? m_States.Find(s => s.name == name);
			}
		}
		public AnimationClip GetClip(string name) => this[name]?.clip;

		public void AddClip(AnimationClip c, string newName)
		{
			if (c == null) return;
			Own();
			m_States.RemoveAll(s => s.name == newName);
			m_Queue.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState { m_Owner = this, name = newName, clip = c });
			if (clip == null) clip = c;
		}

		// a copy made by Instantiate shares the lists of its original until it takes its own
		void Own()
		{
			if (m_For == this) return;
			m_For = this;
			var old = m_States;
			m_States = new List<AnimationState>();
			m_Queue = new List<AnimationState>();
			foreach (var s in old) m_States.Add(new AnimationState { m_Owner = this, name = s.name, clip = s.clip, wrapMode = s.wrapMode });
		}

		// ends clips that ran out and starts queued ones at the moment the previous one ended
		internal void Advance()
		{
			Own();
			for (int guard = 0; guard < 64; guard++)
			{
				float end = -1f;
				foreach (var s in m_States) { float e = s.EndsAt; if (e >= 0f) { s.Halt(); end = System.Math.Max(end, e); } }
				if (end < 0f || m_Queue.Count == 0 || m_States.Exists(o => o.On)) return;
				AnimationState next = m_Queue[0];
				m_Queue.RemoveAt(0);
				next.weight = 1f;
				next.Start(end);
			}
		}

		public bool isPlaying { get { Advance(); return m_States.Exists(s => s.On); } }

		public bool Play() => clip != null && Play(StateOf(clip));
		public bool Play(string name) => Play(this[name], name);
		bool Play(AnimationState s, string name = null)
		{
			Advance();
			if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			m_Queue.Clear();
			foreach (var o in m_States) if (o != s) { o.Halt(); o.weight = 0f; }
			s.weight = 1f;
			if (!s.On) s.Start(Time.time);
			return true;
		}
		AnimationState StateOf(AnimationClip c) => m_States.Find(s => s.clip == c);

		// no poses are blended, so a cross-fade switches at once
		public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);

		public AnimationState PlayQueued(string name)
		{
			Advance();
			var s = this[name];
			if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return null; }
			if (!isPlaying) Play(s);
			else m_Queue.Add(s);
			return s;
		}
		public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f) => PlayQueued(name);

		public void Stop() { Own(); m_Queue.Clear(); foreach (var s in m_States) s.Halt(); }
		public void Stop(string name) { Own(); var s = this[name]; s?.Halt(); }
		// the pose at the current times would be applied here; the stand-in only settles the states
		public void Sample() => Advance();

		public IEnumerator GetEnumerator() { Own(); return m_States.ToArray().GetEnumerator(); }
	}

	public class Animator : Behaviour
	{
		public string currentState { get; private set; }
		public void Play(string stateName) { currentState = stateName; }
	}
}
