using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Friends, mail and chat from the Main screen, as the player taps and types them (Player.Actions), against the
	// server stand-in's answers and the chat-server stand-in; the friends and the mail are the login answer's.
	public class SocialJobTests
	{
		static DataManager Data { get { return DataManager.instance; } }

		// The chat opened from the header: a typed line goes to the channel's server and comes back shown, with the
		// NG word masked and its commas kept; an empty line sends nothing; another channel of the same server is
		// joined on it, one of the other server (channel 5000 and up) after a disconnect (the old receive thread
		// ending with no error logged) and a new connection, and lines come back there.
		[Fact]
		public void ChatSendsALineChangesChannelAndServer()
		{
			ChattingMainUI chat = OpenChat();
			Assert.True(chat.IsExtend);

			GameFixture.Do("type ChattingMainUI.m_chatInput what a STUPID IDIOT, Idiot!");
			RunUntil(() => Lines(chat).Any(l => l.EndsWith(" : what a STUPID ***, ***!")));
			int shown = Lines(chat).Count;
			GameFixture.Do("type ChattingMainUI.m_chatInput ");
			GameFixture.Do("wait 30");
			Assert.Equal(shown, Lines(chat).Count);

			ChangeChannel("7");
			RunUntil(() => chat.CurrentChannel == 7);
			System.IO.TextWriter console = System.Console.Error;
			System.IO.StringWriter errors = new System.IO.StringWriter();
			System.Console.SetError(errors);
			try { ChangeChannel("6000"); RunUntil(() => chat.CurrentChannel == 6000); }
			finally { System.Console.SetError(console); }
			Assert.Equal("", errors.ToString());
			Assert.Equal("Channel 6000", GameFixture.Field<UILabel>(chat, "m_channelButtonLabel").text);
			GameFixture.Do("type ChattingMainUI.m_chatInput on the other server");
			RunUntil(() => Lines(chat).Any(l => l.EndsWith(" : on the other server")));
		}

		// The other server's connection reset, seen first by the receive thread (a read error there, before the
		// frames' connection check): the chat says it cannot connect and connects again after its retry time.
		[Fact]
		public void ChatConnectsAgainAfterAReadError()
		{
			ChattingMainUI chat = OpenChat();
			Info.InfoChatChannel row = InfoManager.instance.infoChatChannelMap[2];
			int port = row.server_port;
			System.Net.Sockets.TcpListener server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			server.Start();
			try
			{
				row.server_port = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
				ChangeChannel("6000");
				RunUntil(() => server.Pending());
				System.Net.Sockets.TcpClient game = server.AcceptTcpClient();
				System.IO.StreamWriter writer = new System.IO.StreamWriter(game.GetStream());
				writer.WriteLine(new System.IO.StreamReader(game.GetStream()).ReadLine());
				writer.Flush();
				RunUntil(() => Lines(chat).Any(l => l.Contains("You joined channel 6000.")));
				game.Client.Close(0);
				System.Threading.Thread.Sleep(500);
				RunUntil(() => Lines(chat).Any(l => l.Contains("Cannot connect to the chat server.")));
				FrameLoop.Run(2400, () => server.Pending());
				Assert.True(server.Pending());
			}
			finally { row.server_port = port; server.Stop(); }
		}

		// A channel out of 1-9999 keeps the popup open with the game's message.
		[Fact]
		public void AChannelOutOfRangeIsRefused()
		{
			ChattingMainUI chat = OpenChat();
			ChangeChannel("10000");
			Assert.Equal("Choose a channel from 1 to 9999.", OkText());
			Assert.Equal(1, chat.CurrentChannel);
		}

		// Gold the player could not hold: the game's message, no request, the mail kept.
		[Fact]
		public void MailOfMoreGoldThanCanBeHeldStays()
		{
			GameFixture.MainScreen();
			Data.myUser.gold = 99999999;
			GameFixture.Do("tap MainUI.m_mailBtn");
			GameFixture.Do("tap MailItem#0.m_receiveBtn");
			Assert.Equal("You cannot hold more gold.", OkText());
			Assert.Single(Data.myMail2Map);
		}

		// Another player's friend request, relayed by the chat server to the channel's clients as a system line:
		// the request is waiting in the user data and the chat shows it.
		[Fact]
		public void AFriendRequestComesThroughTheChat()
		{
			GameFixture.MainScreen();
			ChattingMainUI chat = Object.FindObjectOfType(typeof(ChattingMainUI)) as ChattingMainUI;
			RunUntil(() => chat.CurrentChannel == 1);
			using (System.Net.Sockets.TcpClient other = new System.Net.Sockets.TcpClient("127.0.0.1", Player.Social.StartChatServer(null)))
			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(other.GetStream()))
			{
				writer.WriteLine("9,JOIN,Eve,1");
				writer.WriteLine("9,SYS,15,9,1,4,Eve");
				writer.Flush();
				RunUntil(() => Data.fwDataMap.ContainsKey(9));
			}
			Assert.Equal("Eve", Data.fwDataMap[9].f_nick);
			RunUntil(() => Lines(chat).Any(l => l.Contains("Eve asked to be your friend.")));
		}

		// The gold mail of the login answer, received: the gold is the answer's, the mail is gone from the box.
		[Fact]
		public void MailIsReceived()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_mailBtn");
			Assert.Equal(1, Count<MailItem>());
			GameFixture.Do("tap MailItem#0.m_receiveBtn");
			Assert.Equal(1500, Data.myUser.gold);
			Assert.Empty(Data.myMail2Map);
			Assert.Equal(0, Count<MailItem>());
		}

		// A stamina stone for a friend, within the daily cap of InfoMoney (one): the first is sent and counted (that
		// friend's gift button turns off), the second, for the other friend (the request accepted), gets the game's
		// message and no request.
		[Fact]
		public void AStaminaStoneGiftStopsAtTheDailyCap()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_acceptTabBtn");
			GameFixture.Do("tap FriendListItem#0.m_acceptBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			GameFixture.Do("tap FriendPopup.m_listTabBtn");
			GameFixture.Do("tap FriendListItem#0.m_giveStaminaStoneBtn");
			Assert.Equal(1, Data.myUser.today_es_cnt);
			Assert.True(Data.fDataMap[2].es_gift_time > 0);
			Assert.Equal("0 / 1", GameFixture.Field<UILabel>(Object.FindObjectOfType(typeof(FriendListUI)), "m_staminaStoneCntLabel").text);
			GameFixture.Do("tap FriendListItem#1.m_giveStaminaStoneBtn");
			Assert.Equal("You can give 1 stamina stones a day.", OkText());
			Assert.Equal(0, Data.fDataMap[3].es_gift_time);
		}

		// The search by nickname: the one found is asked to be a friend; an empty search sends nothing, a
		// one-letter one gets the game's message.
		[Fact]
		public void AFriendFoundBySearchIsAsked()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_searchTabBtn");
			GameFixture.Do("type FriendSearchUI.m_searchInput ");
			Assert.Empty(GameFixture.OkPopups());
			GameFixture.Do("type FriendSearchUI.m_searchInput C");
			Assert.Equal("Type at least 2 letters.", OkText());
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("type FriendSearchUI.m_searchInput Carol");
			Assert.Equal("Carol", GameFixture.Field<UILabel>(Object.FindObjectOfType(typeof(FriendListItem)), "m_nickLabel").text);
			GameFixture.Do("tap FriendListItem#0.m_requestBtn");
			Assert.Equal("Carol", Data.frDataMap[4].f_nick);
		}

		// The recommended players of the search tab, before a search (a friend among them left out): one is asked
		// to be a friend.
		[Fact]
		public void ARecommendedPlayerIsAsked()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_searchTabBtn");
			Assert.Equal(new[] { "Dave" }, Util.FriendUtil.s_recommendList.Select(f => f.f_nick));
			GameFixture.Do("tap FriendListItem#0.m_requestBtn");
			Assert.Equal("Dave", Data.frDataMap[5].f_nick);
		}

		// The request waiting in the login answer, accepted: a friend now.
		[Fact]
		public void ARequestIsAccepted()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_acceptTabBtn");
			GameFixture.Do("tap FriendListItem#0.m_acceptBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Empty(Data.fwDataMap);
			Assert.Equal("Bob", Data.fDataMap[3].f_nick);
		}

		// With the friend list full, accepting offers more places for soulstones first and sends nothing.
		[Fact]
		public void AcceptingWithTheListFullOffersMorePlaces()
		{
			GameFixture.MainScreen();
			Data.myUser.friend_maxcnt = 1;
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_acceptTabBtn");
			GameFixture.Do("tap FriendListItem#0.m_acceptBtn");
			Assert.Equal(1, Count<CommonChargePopup>());
			Assert.True(Data.fwDataMap.ContainsKey(3));
		}

		// The same request refused: gone, with the game's message, and no friend.
		[Fact]
		public void ARequestIsRefused()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendPopup.m_acceptTabBtn");
			GameFixture.Do("tap FriendListItem#0.m_rejectBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Empty(Data.fwDataMap);
			Assert.False(Data.fDataMap.ContainsKey(3));
			Assert.Equal("You refused Bob.", OkText());
		}

		// A friend deleted in the list's edit mode.
		[Fact]
		public void AFriendIsDeleted()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap FriendListUI.m_editBtn");
			GameFixture.Do("tap FriendListItem#0.m_deleteFriendBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Empty(Data.fDataMap);
		}

		// A friend's home, from the friend's thumbnail: the answer's player and heroes.
		[Fact]
		public void AFriendsHomeOpens()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_friendBtn");
			GameFixture.Do("tap CharacterThumbnail#0");
			FriendHomePopup home = (FriendHomePopup)Object.FindObjectOfType(typeof(FriendHomePopup));
			Assert.Equal("Alice", GameFixture.Field<UILabel>(home, "m_friendNameLabel").text);
			Assert.Equal(5, Data.friendHomeCharacterMap[21].level);
		}

		// The Main screen once the chat has joined its first channel, and the chat opened from the header.
		static ChattingMainUI OpenChat()
		{
			GameFixture.MainScreen();
			ChattingMainUI chat = Object.FindObjectOfType(typeof(ChattingMainUI)) as ChattingMainUI;
			RunUntil(() => chat.CurrentChannel == 1);
			GameFixture.Do("tap HeaderUI.m_chattingBtn[0]");
			return chat;
		}

		static void ChangeChannel(string channel)
		{
			GameFixture.Do("tap ChattingMainUI.m_channelButton");
			GameFixture.Do("type ChattingChannelPopup.m_channelInput " + channel);
			GameFixture.Do("tap ChattingChannelPopup.m_confirmBtn");
		}

		// The lines the chat's channel page holds.
		static List<string> Lines(ChattingMainUI chat)
		{
			return GameFixture.Field<List<ListPanelItemDetail>>(chat, "m_channelChatTextList").Select(d => ((ChattingItemDetail)d).text).ToList();
		}

		// Frames until the chat server's answer is in (it comes on the receive thread).
		static void RunUntil(System.Func<bool> done)
		{
			FrameLoop.Run(600, done);
			Assert.True(done());
		}

		static string OkText()
		{
			CommonOkPopup popup = GameFixture.OkPopups().Single();
			return GameFixture.Field<UILabel>(popup, "m_textLabel").text;
		}

		static int Count<T>() where T : Component
		{
			return Object.FindObjectsOfType(typeof(T)).Cast<T>().Count(c => c.gameObject.activeInHierarchy);
		}
	}
}
