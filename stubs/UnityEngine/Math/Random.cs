// Stand-in for the Unity engine (UnityEngine maths): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	// Xorshift128 generator. It starts from seed 0 and is deterministic after InitState.
	public static class Random
	{
		static uint s0, s1, s2, s3;

		static Random()
		{
			InitState(0);
		}

		public static void InitState(int seed)
		{
			s0 = (uint)seed;
			s1 = s0 * 1812433253u + 1u;
			s2 = s1 * 1812433253u + 1u;
			s3 = s2 * 1812433253u + 1u;
		}

		static uint Next()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1;
			s1 = s2;
			s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		// 0..1, both ends included.
		public static float value { get { return (Next() & 0x7FFFFF) / 8388607f; } }

		// min..max, both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// min up to but not including max; min when they are equal.
		public static int Range(int min, int max)
		{
			if (min < max)
				return min + (int)(Next() % (uint)((long)max - min));
			if (min > max)
				return min - (int)(Next() % (uint)((long)min - max));
			return min;
		}

		[Obsolete("Use Random.Range instead")]
		public static int RandomRange(int min, int max) { return Range(min, max); }

		// A point of a disc of radius 1, evenly spread over its area.
		public static Vector2 insideUnitCircle
		{
			get
			{
				float angle = value * 2f * Mathf.PI;
				float radius = (float)Math.Sqrt(value);
				return new Vector2(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle));
			}
		}

		// A point of the sphere of radius 1, evenly spread over it.
		public static Vector3 onUnitSphere
		{
			get
			{
				float z = value * 2f - 1f;
				float angle = value * 2f * Mathf.PI;
				float r = (float)Math.Sqrt(1f - z * z);
				return new Vector3(r * (float)Math.Cos(angle), r * (float)Math.Sin(angle), z);
			}
		}
	}
}
