// Stand-in for Unity's UnityEngine.GUIUtility: only the clipboard text, kept in memory (no system clipboard here).
namespace UnityEngine
{
	public class GUIUtility
	{
		static string s_CopyBuffer = "";

		internal static string systemCopyBuffer
		{
			get { return s_CopyBuffer; }
			set { s_CopyBuffer = value ?? ""; }
		}
	}
}
