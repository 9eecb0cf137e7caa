// Stand-in for Unity's UnityEngine.Input and Touch: there is no screen or keyboard here, so nothing is
// ever touched or pressed.
namespace UnityEngine
{
	public static class Input
	{
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
		public static string inputString { get { return ""; } }
		public static bool anyKey { get { return false; } }
		public static bool anyKeyDown { get { return false; } }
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
