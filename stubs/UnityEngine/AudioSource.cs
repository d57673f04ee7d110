// Stand-in for the Unity engine (UnityEngine.AudioSource, AudioClip): nothing is heard, but playback position
// runs on unscaled time, so isPlaying ends when a clip that does not loop has played through.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; } = 1;
		public int frequency { get; private set; } = 44100;
		public float length => frequency > 0 ? (float)samples / frequency : 0f;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, samples = Math.Max(0, lengthSamples), channels = channels, frequency = frequency };
	}

	public class AudioSource : Behaviour
	{
		float m_Pos, m_Stamp;
		bool m_Playing, m_Paused;
		AudioClip m_Clip;
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public AudioClip clip { get => m_Clip; set { m_Clip = value; m_Playing = m_Paused = false; m_Pos = 0f; } }

		static float Now => Time.realtimeSinceStartup;
		float Elapsed => m_Pos + (Now - m_Stamp);

		public bool isPlaying
		{
			get
			{
				if (!m_Playing) return false;
				if (m_Clip == null || !loop && Elapsed >= m_Clip.length) { m_Playing = false; m_Pos = 0f; }
				return m_Playing;
			}
		}

		public void Play()
		{
			if (!m_Paused) m_Pos = 0f;
			m_Stamp = Now;
			m_Paused = false;
			m_Playing = m_Clip != null;
		}
		public void Pause() { if (isPlaying) { m_Pos = Elapsed; m_Playing = false; m_Paused = true; } }
		public void Stop() { m_Playing = m_Paused = false; m_Pos = 0f; }
	}
}
