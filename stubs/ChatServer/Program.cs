// Stand-in for the game's chat server: listens on 127.0.0.1 only and speaks the line protocol that
// ChattingMainUI.ChatServerHandler writes and reads: one UTF-8 line a message, "usn,TYPE,..." (TYPE JOIN, CHAT or
// SYS). "usn,JOIN,nick,channel" puts the connection in that channel (channel or guild number; a channel below 1,
// the newcomer's "none yet", becomes channel 1) and goes back with the channel it got; every other line goes as it
// is to the connections of the sender's channel, the sender's own included. Each line is logged.
//   dotnet run --project stubs/ChatServer -- [--port 5090]   (or CHATSERVER_PORT)
// In-process (the start program and the tests): ChatServer.Program.Start(port or 0 for a free one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChatServer
{
	public static class Program
	{
		sealed class Client
		{
			public StreamWriter writer;
			public string channel = string.Empty;
		}

		static readonly List<Client> s_clients = new List<Client>();

		public static int Main(string[] args)
		{
			int i = Array.IndexOf(args, "--port");
			string port = i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("CHATSERVER_PORT");
			Start(string.IsNullOrEmpty(port) ? 5090 : int.Parse(port));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		// Starts listening on 127.0.0.1 (port 0: a free one) and serves in the background; returns the port.
		public static int Start(int port)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Console.WriteLine("Chat server stand-in on 127.0.0.1:{0}", port);
			Thread accept = new Thread(() =>
			{
				while (true)
				{
					TcpClient tcp = listener.AcceptTcpClient();
					Thread serve = new Thread(() => Serve(tcp));
					serve.IsBackground = true;
					serve.Start();
				}
			});
			accept.IsBackground = true;
			accept.Start();
			return port;
		}

		// One connection: reads its lines until it closes.
		static void Serve(TcpClient tcp)
		{
			Client client = new Client();
			using (tcp)
			{
				try
				{
					NetworkStream stream = tcp.GetStream();
					StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
					client.writer = new StreamWriter(stream, new UTF8Encoding(false));
					lock (s_clients) s_clients.Add(client);
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						Relay(client, line);
					}
				}
				catch (IOException)
				{
				}
				finally
				{
					lock (s_clients) s_clients.Remove(client);
				}
			}
			Console.WriteLine("chat: connection closed");
		}

		static void Relay(Client sender, string line)
		{
			string[] fields = line.Split(',');
			lock (s_clients)
			{
				if (fields.Length >= 4 && fields[1] == "JOIN")
				{
					int channel;
					if (!int.TryParse(fields[3], out channel) || channel < 1) fields[3] = "1";
					sender.channel = fields[3];
					line = string.Join(",", fields);
				}
				Console.WriteLine("chat: channel {0}: {1}", sender.channel, line);
				foreach (Client client in s_clients)
				{
					if (client.channel != sender.channel) continue;
					try
					{
						client.writer.WriteLine(line);
						client.writer.Flush();
					}
					catch (IOException)
					{
					}
				}
			}
		}
	}
}
