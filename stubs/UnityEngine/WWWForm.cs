// Stand-in for Unity's UnityEngine.WWWForm: builds a real application/x-www-form-urlencoded body.
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<string> m_Names = new List<string>();
		readonly List<string> m_Values = new List<string>();

		/// <summary>
		/// A null value is sent as an empty string here; Unity's WWWForm passes the value to
		/// Encoding.GetBytes, which throws on null.
		/// </summary>
		public void AddField(string fieldName, string value) { m_Names.Add(fieldName); m_Values.Add(value ?? ""); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}

		// name=value pairs joined by '&', UTF-8 and URL-encoded.
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < m_Names.Count; i++)
				{
					if (i > 0) sb.Append('&');
					sb.Append(WebUtility.UrlEncode(m_Names[i])).Append('=').Append(WebUtility.UrlEncode(m_Values[i]));
				}
				return Encoding.ASCII.GetBytes(sb.ToString());
			}
		}
	}
}
