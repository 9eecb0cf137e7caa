using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Msg.Friend;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// How DataManager takes a game server's answer: what reaches the caller when the answer is no JSON, a PHP fatal
	// error, an HTTP error or an answer that stops coming.
	public class DataManagerTests
	{
		[Fact]
		public void AnAnswerThatIsNoJsonOrAFatalErrorReachesTheCallerAsAnErrorAnswer()
		{
			using (FailingServer server = new FailingServer())
			{
				DataManager dataManager = StartAgainst(server);
				try
				{
					server.Answer("200 OK", "<html><body>Service Unavailable</body></html>");
					Answered notJson = Send(dataManager);
					Assert.Equal("<html><body>Service Unavailable</body></html>", notJson.error);
					AnsGetFriendList ans = AnsGetFriendList.Parse(notJson.data);
					Assert.Equal(-7296, ans.msgCode);
					Assert.Equal(BaseBehaviour.FormatScript("COMMON_ERROR_MSG", -7296), ans.msgStr);

					server.Answer("200 OK", "Fatal error: Allowed memory size exhausted in main.php on line 12");
					Answered fatal = Send(dataManager);
					Assert.Equal("Fatal error: Allowed memory size exhausted in main.php on line 12", fatal.error);
					ans = AnsGetFriendList.Parse(fatal.data);
					Assert.Equal(-41519, ans.msgCode);
					Assert.Equal(BaseBehaviour.FormatScript("COMMON_ERROR_MSG", -41519), ans.msgStr);
				}
				finally
				{
					GameFixture.RestoreSettings();
				}
			}
		}

		[Fact]
		public void AServerErrorOffersARetryThatSendsTheRequestAgain()
		{
			using (FailingServer server = new FailingServer())
			{
				DataManager dataManager = StartAgainst(server);
				try
				{
					server.Answer("500 Internal Server Error", string.Empty);
					Answered answered = new Answered();
					dataManager.Request(new ReqGetFriendList(7), answered.Take);
					FrameLoop.Run(300, () => TimeOutPopup().activeSelf);
					Assert.True(TimeOutPopup().activeSelf);
					Assert.True(UIManager.instance.loadingUI.activeSelf);
					Assert.Equal(0, answered.count);

					// Retry: the same request goes again, and its answer reaches the caller.
					server.Answer("200 OK", "{\"msgCode\":1,\"msgStr\":\"\"}");
					UICamera.Notify(GameFixture.Field<GameObject>(UIManager.instance.loadingUI.GetComponent<LoadingUI>(), "m_retryBtn"), "OnClick", null);
					FrameLoop.Run(300, () => answered.count > 0);
					Assert.Equal(2, server.requests);
					Assert.Equal(1, answered.count);
					Assert.Null(answered.error);
					Assert.Equal(1, AnsGetFriendList.Parse(answered.data).msgCode);
					Assert.False(TimeOutPopup().activeSelf);
					Assert.False(UIManager.instance.loadingUI.activeSelf);
				}
				finally
				{
					GameFixture.RestoreSettings();
				}
			}
		}

		[Fact]
		public void AnAnswerThatStopsComingTimesOutAfterTenSecondsWithoutProgress()
		{
			using (FailingServer server = new FailingServer())
			{
				DataManager dataManager = StartAgainst(server);
				try
				{
					// Half the answer comes, then nothing more. (Game time runs 60 times faster here, so that the
					// ten seconds pass in a few frames.)
					server.AnswerHalfway("{\"msgCode\":1,\"msgStr\":\"\",\"fDataMap\":{}}");
					Time.timeScale = 60f;
					Answered answered = new Answered();
					float sent = Time.time;
					dataManager.Request(new ReqGetFriendList(7), answered.Take);
					FrameLoop.Run(30, () => TimeOutPopup().activeSelf);
					Assert.True(TimeOutPopup().activeSelf);
					Assert.True(Time.time - sent >= 10f);
					Assert.Equal(0, answered.count);
				}
				finally
				{
					Time.timeScale = 1f;
					GameFixture.RestoreSettings();
				}
			}
		}

		[Fact]
		public void TheMissionQuestsTheLoginLoadedReachTheCallerThatAsksForThem()
		{
			GameFixture.LoadTablesAndUser();
			List<bool> updated = new List<bool>();
			DataManager.instance.UpdateMissionQuest(updated.Add);
			FrameLoop.Run(300, () => updated.Count > 0);
			Assert.Equal(new[] { true }, updated);
		}

		// What reached the caller of a request.
		class Answered
		{
			public string data;
			public string error;
			public int count;

			public void Take(string serverFile, ReqGetFriendList request, string answerData, string answerError)
			{
				data = answerData;
				error = answerError;
				count++;
			}
		}

		// A first scene whose game server (the setting the start keeps for it) is the given one.
		static DataManager StartAgainst(FailingServer server)
		{
			GameFixture.FirstScene(DataManager.SavedBaseUrlKey, "127.0.0.1:" + server.port + "/");
			return DataManager.instance;
		}

		static Answered Send(DataManager dataManager)
		{
			Answered answered = new Answered();
			dataManager.Request(new ReqGetFriendList(7), answered.Take);
			FrameLoop.Run(300, () => answered.count > 0);
			Assert.Equal(1, answered.count);
			return answered;
		}

		static GameObject TimeOutPopup()
		{
			return GameFixture.Field<GameObject>(UIManager.instance.loadingUI.GetComponent<LoadingUI>(), "m_timeOutPopup");
		}
	}

	// A game server on 127.0.0.1 that fails as it is told: an error answer, a page that is no JSON, a PHP fatal
	// error, an HTTP error status, or an answer that stops halfway and never ends. The requests since the answers
	// were set get them in turn, the last one again and again. Like the start's server it speaks HTTP and HTTPS on
	// one port.
	sealed class FailingServer : IDisposable
	{
		struct Reply
		{
			public string status;
			public string body;
			public bool halfway;
		}

		readonly TcpListener m_listener;
		readonly List<Reply> m_replies = new List<Reply>();
		readonly ManualResetEventSlim m_closed = new ManualResetEventSlim();
		int m_requests;
		int m_firstRequest;

		public FailingServer()
		{
			m_listener = new TcpListener(IPAddress.Loopback, 0);
			m_listener.Start();
			port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			Thread accept = new Thread(Serve);
			accept.IsBackground = true;
			accept.Start();
		}

		public int port { get; private set; }
		public int requests { get { return Volatile.Read(ref m_requests); } }

		public void Answer(string status, string body)
		{
			Set(status, body, false, true);
		}

		public void ThenAnswer(string status, string body)
		{
			Set(status, body, false, false);
		}

		public void AnswerHalfway(string body)
		{
			Set("200 OK", body, true, true);
		}

		void Set(string status, string body, bool halfway, bool first)
		{
			lock (m_replies)
			{
				if (first)
				{
					m_replies.Clear();
					m_firstRequest = m_requests;
				}
				m_replies.Add(new Reply { status = status, body = body, halfway = halfway });
			}
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_listener.AcceptTcpClient();
					ThreadPool.QueueUserWorkItem(_ => Answer(client));
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void Answer(TcpClient client)
		{
			try
			{
				Stream stream = client.GetStream();
				byte[] first = new byte[1];
				if (client.Client.Receive(first, SocketFlags.Peek) == 1 && first[0] == 0x16)
				{
					SslStream ssl = new SslStream(stream);
					ssl.AuthenticateAsServer(GameServer.Program.Certificate);
					stream = ssl;
				}
				ReadRequest(stream);
				Reply reply;
				lock (m_replies)
				{
					int n = m_requests++ - m_firstRequest;
					reply = m_replies[Math.Min(n, m_replies.Count - 1)];
				}
				byte[] body = Encoding.UTF8.GetBytes(reply.body);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + reply.status + "\r\nContent-Type: text/html\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, reply.halfway ? body.Length / 2 : body.Length);
				stream.Flush();
				if (reply.halfway) m_closed.Wait();
				client.Close();
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
		}

		// The request line, the headers and as many bytes of body as Content-Length says.
		static void ReadRequest(Stream stream)
		{
			StringBuilder head = new StringBuilder();
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				int b = stream.ReadByte();
				if (b < 0) return;
				head.Append((char)b);
			}
			int length = 0;
			foreach (string line in head.ToString().Split("\r\n"))
			{
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
			}
			byte[] body = new byte[length];
			int read = 0;
			while (read < length)
			{
				int n = stream.Read(body, read, length - read);
				if (n <= 0) return;
				read += n;
			}
		}

		public void Dispose()
		{
			m_listener.Stop();
			m_closed.Set();
		}
	}
}
