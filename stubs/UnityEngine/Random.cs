// Stand-in for Unity's UnityEngine.Random: pseudo random numbers.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static int seed { set { s_Random = new System.Random(value); } }

		// Float range is inclusive of both ends; int range excludes max.
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { if (max <= min) return min; return s_Random.Next(min, max); }
		public static float value { get { return (float)s_Random.NextDouble(); } }
		public static Vector2 insideUnitCircle
		{
			get { double a = s_Random.NextDouble() * Math.PI * 2, r = Math.Sqrt(s_Random.NextDouble()); return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r)); }
		}
		public static Vector3 insideUnitSphere
		{
			get { Vector3 v; do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.sqrMagnitude > 1f); return v; }
		}
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
