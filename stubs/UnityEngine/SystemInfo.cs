// Stand-in for Unity's UnityEngine.SystemInfo: plain values for the machine the stand-in runs on.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
	}
}
