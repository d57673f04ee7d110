// Stand-in for the Unity engine (UnityEngine.AnimationCurve, Keyframe): keyframed curve with cubic Hermite evaluation.
using System;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	public class AnimationCurve
	{
		/// <summary>
		/// In this stub keys has no setter and there is no AddKey, so a curve can't change after
		/// construction, whereas Unity's AnimationCurve offers both.
		/// </summary>
		readonly Keyframe[] m_Keys;
		public AnimationCurve(params Keyframe[] keys)
		{
			m_Keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
			Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
		}
		public Keyframe[] keys => (Keyframe[])m_Keys.Clone();
		public int length => m_Keys.Length;
		public Keyframe this[int i] => m_Keys[i];

		// outside the keys the curve holds the end values
		public float Evaluate(float t)
		{
			int n = m_Keys.Length;
			if (n == 0) return 0f;
			if (t <= m_Keys[0].time) return m_Keys[0].value;
			if (t >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			int i = 1;
			while (m_Keys[i].time < t) i++;
			Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float s = (t - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * k0.outTangent * dt + (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * k1.inTangent * dt;
		}
	}
}
