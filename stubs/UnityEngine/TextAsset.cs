// Stand-in for Unity's UnityEngine.TextAsset: a text/binary asset (blank when loaded, as the files are not here).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public override string ToString() { return text; }
	}
}
