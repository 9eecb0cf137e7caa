// Stand-in for Unity's UnityEngine.WWW: real HTTP(S) through System.Net.Http, run asynchronously (GET, or
// POST when a form or bytes are given), and file:// reads. Images are not decoded: texture is a blank Texture2D.
// The game's servers are stand-ins on this machine serving https with a self-signed certificate, so a server
// certificate is accepted when the request's host is a loopback address (127.0.0.1, localhost, ::1); every
// other host keeps normal certificate validation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler
		{
			ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
				errors == SslPolicyErrors.None || (request.RequestUri != null && request.RequestUri.IsLoopback)
		});
		/// <summary>
		/// Each constructor adds its request here. It leaves on Dispose or, once done, when
		/// WaitForPending prunes it. Unity's public WWW has no such list or wait method.
		/// </summary>
		static readonly List<WWW> s_Pending = new List<WWW>();

		readonly string m_Url;
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		readonly Task m_Task;
		volatile bool m_IsDone;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		long m_Received;
		long m_Expected = -1;
		Texture2D m_Texture;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			m_Task = Task.Run(() => Fetch(url, postData, headers));
			lock (s_Pending) s_Pending.Add(this);
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { m_Error = "<url> malformed"; return; }
				if (uri.IsFile)
				{
					string path = uri.LocalPath;
					if (!File.Exists(path)) { m_Error = "Couldn't open file " + path; return; }
					m_Bytes = await File.ReadAllBytesAsync(path, m_Cancel.Token);
					m_Received = m_Bytes.Length;
					return;
				}
				if (uri.Scheme != "http" && uri.Scheme != "https") { m_Error = "Unsupported URL"; return; }

				using (HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri))
				{
					string contentType = "application/x-www-form-urlencoded";
					if (postData != null) request.Content = new ByteArrayContent(postData);
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = h.Value; continue; }
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
								request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
					if (request.Content != null)
					{
						request.Content.Headers.Remove("Content-Type");
						request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
					}
					using (HttpResponseMessage response = await s_Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, m_Cancel.Token))
					{
						m_Expected = response.Content.Headers.ContentLength ?? -1;
						using (Stream stream = await response.Content.ReadAsStreamAsync(m_Cancel.Token))
						using (MemoryStream ms = new MemoryStream())
						{
							byte[] buffer = new byte[16384];
							int n;
							while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, m_Cancel.Token)) > 0)
							{
								ms.Write(buffer, 0, n);
								Interlocked.Add(ref m_Received, n);
							}
							m_Bytes = ms.ToArray();
						}
						if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (OperationCanceledException)
			{
				if (m_Error == null) m_Error = "Aborted";
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_IsDone = true;
			}
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_IsDone; } }
		public string error { get { return m_IsDone ? m_Error : null; } }
		public byte[] bytes { get { return m_IsDone ? m_Bytes : new byte[0]; } }
		public int size { get { return bytes.Length; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int offset = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, offset, b.Length - offset);
			}
		}
		public float progress
		{
			get
			{
				if (m_IsDone) return 1f;
				long expected = Interlocked.Read(ref m_Expected);
				if (expected <= 0) return 0f;
				return Mathf.Clamp01((float)Interlocked.Read(ref m_Received) / expected);
			}
		}

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null) m_Texture = new Texture2D();
				return m_Texture;
			}
		}
		// Sound files are not decoded: a blank clip named after the address.
		public AudioClip GetAudioClip(bool threeD)
		{
			if (!m_IsDone || m_Error != null) return null;
			AudioClip clip = new AudioClip();
			clip.name = Path.GetFileNameWithoutExtension(m_Url);
			return clip;
		}

		public void Dispose()
		{
			if (!m_IsDone) m_Cancel.Cancel();
			lock (s_Pending) s_Pending.Remove(this);
		}

		public static string UnEscapeURL(string s)
		{
			if (s == null) return null;
			byte[] raw = Encoding.ASCII.GetBytes(s);
			return Encoding.UTF8.GetString(WebUtility.UrlDecodeToBytes(raw, 0, raw.Length));
		}

		// FrameLoop: while any request runs, wait up to the given real time (less if one finishes).
		internal static void WaitForPending(TimeSpan timeout)
		{
			List<Task> tasks = new List<Task>();
			lock (s_Pending)
			{
				s_Pending.RemoveAll(w => w.m_IsDone);
				foreach (WWW w in s_Pending) tasks.Add(w.m_Task);
			}
			if (tasks.Count > 0) Task.WaitAny(tasks.ToArray(), timeout);
		}
	}
}
