// Stand-in for Unity's UnityEngine.Handheld (device movie player, vibration, activity indicator): there is
// no device here, so calls are logged and return at once.
namespace UnityEngine
{
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path);
			return true;
		}
		public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return PlayFullScreenMovie(path); }
		public static void Vibrate() { }
		public static void SetActivityIndicatorStyle(iOSActivityIndicatorStyle style) { }
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static int GetActivityIndicatorStyle() { return 0; }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3
	}

	public enum FullScreenMovieScalingMode
	{
		None = 0,
		AspectFit = 1,
		AspectFill = 2,
		Fill = 3
	}

	public enum iOSActivityIndicatorStyle
	{
		DontShow = -1,
		WhiteLarge = 0,
		White = 1,
		Gray = 2
	}

	public enum AndroidActivityIndicatorStyle
	{
		DontShow = -1,
		Large = 0,
		InversedLarge = 1,
		Small = 2,
		InversedSmall = 3
	}
}
