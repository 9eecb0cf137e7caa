// The chat's part of the start, shared by the start program (through Boot) and the tests: the chat-server
// stand-in (stubs/ChatServer) started in this process on a free port of 127.0.0.1, and the chat-channel rows of the
// game-server stand-in's data (info/InfoChatChannel.json, where the game reads its chat servers' addresses)
// pointed at it before the game asks for them; and the chat's view as its code implies it, the prefab not being
// here (see ArrangeView).
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;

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

		// The chat prefab's parts as ChattingMainUI uses them: the channel and guild pages (each with its scroll
		// panel) inside the extended chat (m_main), which its Awake hides, so that a page's scroll panel wakes (and
		// takes lines) once the player opens the chat and the page is shown, as in the prefab. Without the prefab
		// the blank parts would all sit beside m_main, awake from the start.
		public static void ArrangeView()
		{
			GameObject view = (GameObject)Resources.Load("UIPrefab/Prefab/Chatting/ChattingMainUI", typeof(GameObject));
			ChattingMainUI chat = view.GetComponent<ChattingMainUI>();
			Part(chat, "m_channelScrollPanel").parent = Part(chat, "m_channelChatObj");
			Part(chat, "m_guildScrollPanel").parent = Part(chat, "m_guildChatObj");
			Part(chat, "m_channelChatObj").parent = Part(chat, "m_main");
			Part(chat, "m_guildChatObj").parent = Part(chat, "m_main");
		}

		static Transform Part(ChattingMainUI chat, string field)
		{
			object part = typeof(ChattingMainUI).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chat);
			return part is Component ? ((Component)part).transform : ((GameObject)part).transform;
		}
	}
}
