// The chat's part of the start, shared by the start program (through Boot) and the tests: the chat-server
// stand-in (stubs/ChatServer) started in this process on a free port of 127.0.0.1, and the chat-channel rows of the
// game-server stand-in's data (info/InfoChatChannel.json, where the game reads its chat servers' addresses)
// pointed at it before the game asks for them.
using System.IO;
using Newtonsoft.Json.Linq;

namespace Player
{
	public static class Chat
	{
		static int s_port;

		// Starts the chat server (once) and writes its address into the rows; returns its port.
		public static int StartServer(string gameDataDir)
		{
			if (s_port == 0)
			{
				s_port = ChatServer.Program.Start(0);
				string rowsFile = Path.Combine(gameDataDir, "info", "InfoChatChannel.json");
				JArray rows = JArray.Parse(File.ReadAllText(rowsFile));
				foreach (JObject row in rows)
				{
					row["server_ip"] = "127.0.0.1";
					row["server_port"] = s_port;
				}
				File.WriteAllText(rowsFile, rows.ToString());
			}
			return s_port;
		}
	}
}
