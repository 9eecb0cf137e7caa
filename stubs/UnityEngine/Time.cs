// Stand-in for Unity's UnityEngine.Time: simulated clock advanced by FrameLoop by a fixed step per frame.
namespace UnityEngine
{
	public static class Time
	{
		static float s_Time, s_DeltaTime, s_Realtime, s_LevelLoadTime;
		static int s_FrameCount;
		static float s_TimeScale = 1f;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		/// <summary>
		/// This gives the raw per-frame step, unlike Unity, which smooths deltaTime over recent
		/// frames.
		/// </summary>
		public static float smoothDeltaTime { get { return s_DeltaTime; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float realDelta)
		{
			s_FrameCount++;
			s_Realtime += realDelta;
			s_DeltaTime = realDelta * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void LevelLoaded() { s_LevelLoadTime = s_Time; }

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_Realtime = s_LevelLoadTime = 0f;
			s_FrameCount = 0;
			s_TimeScale = 1f;
		}
	}
}
