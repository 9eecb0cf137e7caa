// Stand-in for Unity's UnityEngine.Input and Touch: there is no screen or keyboard here; the start says which
// object the player's finger is on (touching), and while it is, one touch is on the screen (at its centre, or where
// the start moves the finger: touchPosition), a key
// counts as held (anyKey), and as pressed in the first frame after it went down (anyKeyDown). No key is ever
// pressed otherwise.
namespace UnityEngine
{
	public static class Input
	{
		static GameObject s_Touching;
		static int s_DownFrame = -1;
		static Vector2? s_Position;

		// Stand-in only: the object the finger is on, or null once it is lifted.
		public static GameObject touching
		{
			get { return s_Touching; }
			set { s_Touching = value; s_DownFrame = Time.frameCount + 1; s_Position = null; }
		}

		// Stand-in only: the screen point the finger is at (the screen's centre until the start moves it).
		public static Vector2 touchPosition
		{
			get { return s_Position ?? new Vector2(Screen.width / 2f, Screen.height / 2f); }
			set { s_Position = value; }
		}

		public static int touchCount { get { return (object)s_Touching != null ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || (object)s_Touching == null) throw new System.ArgumentException("Index out of bounds.");
			return new Touch { position = touchPosition };
		}
		public static string inputString { get { return ""; } }
		public static bool anyKey { get { return (object)s_Touching != null; } }
		public static bool anyKeyDown { get { return (object)s_Touching != null && Time.frameCount == s_DownFrame; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public enum KeyCode
	{
		Escape = 27
	}
}
