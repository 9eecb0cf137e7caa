// Stand-in for Unity's UnityEngine.Random: pseudo random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		// The float range includes max; the int range excludes it.
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { if (max <= min) return min; return s_Random.Next(min, max); }
		public static float value { get { return (float)s_Random.NextDouble(); } }
	}
}
