// Stand-in for Unity's UnityEngine.WWWForm: builds a real application/x-www-form-urlencoded body, or a
// multipart/form-data body once binary data is added.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<string> m_Names = new List<string>();
		readonly List<byte[]> m_Values = new List<byte[]>();
		readonly List<string> m_FileNames = new List<string>();
		readonly List<string> m_Types = new List<string>();
		readonly string m_Boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
		bool m_Multipart;

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Names.Add(fieldName);
			m_Values.Add(e.GetBytes(value ?? ""));
			m_FileNames.Add(null);
			m_Types.Add("text/plain; charset=\"" + e.WebName + "\"");
		}
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Multipart = true;
			m_Names.Add(fieldName);
			m_Values.Add(contents ?? new byte[0]);
			m_FileNames.Add(fileName ?? fieldName + ".dat");
			m_Types.Add(mimeType ?? "application/octet-stream");
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (!m_Multipart)
				{
					for (int i = 0; i < m_Names.Count; i++)
					{
						if (i > 0) ms.WriteByte((byte)'&');
						Write(ms, WWW.EscapeURL(m_Names[i]));
						ms.WriteByte((byte)'=');
						byte[] v = WebUtility.UrlEncodeToBytes(m_Values[i], 0, m_Values[i].Length);
						ms.Write(v, 0, v.Length);
					}
					return ms.ToArray();
				}
				for (int i = 0; i < m_Names.Count; i++)
				{
					Write(ms, "--" + m_Boundary + "\r\n");
					Write(ms, "Content-Disposition: form-data; name=\"" + m_Names[i] + "\"");
					if (m_FileNames[i] != null) Write(ms, "; filename=\"" + m_FileNames[i] + "\"");
					Write(ms, "\r\nContent-Type: " + m_Types[i] + "\r\n\r\n");
					ms.Write(m_Values[i], 0, m_Values[i].Length);
					Write(ms, "\r\n");
				}
				Write(ms, "--" + m_Boundary + "--\r\n");
				return ms.ToArray();
			}
		}

		static void Write(MemoryStream ms, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			ms.Write(b, 0, b.Length);
		}
	}
}
