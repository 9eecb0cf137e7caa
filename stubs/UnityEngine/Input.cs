// Stand-in for Unity's UnityEngine.Input and Touch: there is no screen or keyboard here; the start says which
// object the player's finger is on (touching), and while it is, a key counts as held (anyKey), and as pressed in
// the first frame after it went down (anyKeyDown). No key is ever pressed otherwise.
namespace UnityEngine
{
	public static class Input
	{
		static GameObject s_Touching;
		static int s_DownFrame = -1;

		// Stand-in only: the object the finger is on, or null once it is lifted.
		public static GameObject touching
		{
			get { return s_Touching; }
			set { s_Touching = value; s_DownFrame = Time.frameCount + 1; }
		}

		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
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
