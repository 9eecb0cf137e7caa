// Stand-in for Unity's UnityEngine.Handheld (device movie player, vibration, activity indicator): there is
// no device here, so a movie is logged and returns at once and the rest does nothing.
namespace UnityEngine
{
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path);
			return true;
		}
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return PlayFullScreenMovie(path, bgColor, controlMode); }
		public static void Vibrate() { }
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput = 2,
		Hidden = 3
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFill = 2
	}

	public enum AndroidActivityIndicatorStyle
	{
		Small = 2
	}
}
