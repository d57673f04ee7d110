// Stand-in for the Unity engine (UnityEngine.Random): seeded pseudo-random numbers.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed = Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed
		{
			get => s_Seed;
			set { s_Seed = value; s_Rng = new System.Random(value); }
		}
		// max exclusive; an empty range gives min
		public static int Range(int min, int max) => max > min ? min + s_Rng.Next(max - min) : min;
		// both ends inclusive
		public static float Range(float min, float max) => min + (max - min) * value;
		public static float value => (float)(s_Rng.Next(0x1000001) / (double)0x1000000);
	}
}
