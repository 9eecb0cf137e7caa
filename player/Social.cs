// The social screens' part of the start (friends, mail and chat), shared by the start program (through Boot)
// and the tests: the chat-server stand-in (stubs/ChatServer) started in this process on a free port of 127.0.0.1,
// with the chat-channel rows of the game-server stand-in's data (info/InfoChatChannel.json, where the game reads its
// chat servers' addresses) pointed at it before the game asks for them; and the parts of the chat and friend
// prefabs that their code implies but a blank placeholder cannot know (see ArrangeViews).
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Player
{
	public static class Social
	{
		static int s_port;

		// Starts the chat server (once) and writes its address into the rows; returns its port.
		public static int StartChatServer(string gameDataDir)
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

		// The prefabs' templates (Resources) given what their code implies, before anything loads them:
		// - the chat: its channel and guild pages (each with its scroll panel) inside the extended chat (m_main),
		//   which ChattingMainUI.Awake hides, so that a page's scroll panel wakes (and takes lines) once the player
		//   opens the chat and the page is shown; as blanks they would sit beside m_main, awake from the start;
		// - the friend list and the friend search: the row their scroll panel copies for each two friends is a
		//   FriendListItemRow (they fill it with FriendListItemRowDetail).
		public static void ArrangeViews()
		{
			ChattingMainUI chat = Template<ChattingMainUI>("UIPrefab/Prefab/Chatting/ChattingMainUI");
			Part(chat, "m_channelScrollPanel").parent = Part(chat, "m_channelChatObj");
			Part(chat, "m_guildScrollPanel").parent = Part(chat, "m_guildChatObj");
			Part(chat, "m_channelChatObj").parent = Part(chat, "m_main");
			Part(chat, "m_guildChatObj").parent = Part(chat, "m_main");

			FriendPopup friends = Template<FriendPopup>("UIPrefab/Popup/Friend/FriendPopup");
			Part((Component)Field(friends, "m_listTab"), "m_friendListItemRowItem").gameObject.GetComponent<FriendListItemRow>();
			Part((Component)Field(friends, "m_searchTab"), "m_friendListItemRowItem").gameObject.GetComponent<FriendListItemRow>();
		}

		internal static T Template<T>(string path) where T : Component
		{
			return ((GameObject)Resources.Load(path, typeof(GameObject))).GetComponent<T>();
		}

		internal static object Field(Component owner, string field)
		{
			return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		static Transform Part(Component owner, string field)
		{
			object part = Field(owner, field);
			return part is Component ? ((Component)part).transform : ((GameObject)part).transform;
		}
	}
}
