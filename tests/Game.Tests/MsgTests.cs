/*
 * Round-trips the message layer's types through their Load, Parse and Store methods with small
 * JSON or field strings. The tests check field values, table keys, and that what Store writes
 * loads back unchanged. The cases span a request, an answer with a child record, the
 * field-by-field codec, a game-data table, a user-data map, a battle log and 64-bit totals.
 */
using Data;
using Info;
using Log;
using Msg.Friend;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
	// The jobs of 001_Msg: messages to and from the server, game-data tables, user data and battle logs.
	public class MsgTests
	{
		[Fact]
		public void RequestIsStoredAsTheJsonTheServerIsSent()
		{
			var req = new ReqRequestFriend(1234);

			Assert.Equal("{\"f_usn\":1234}", req.Store());
		}

		[Fact]
		public void AnswerIsParsedFromTheServersJson()
		{
			var ans = AnsRequestFriend.Parse(
				"{\"msgCode\":0,\"msgStr\":\"ok\",\"f_usn\":77,\"frData\":{\"f_usn\":77,\"f_nick\":\"kim\",\"ihsn_level\":12}}");

			Assert.Equal(0, ans.msgCode);
			Assert.Equal("ok", ans.msgStr);
			Assert.Equal(77, ans.f_usn);
			Assert.Equal("kim", ans.frData.f_nick);
			Assert.Equal(12, ans.frData.ihsn_level);
		}

		[Fact]
		public void MessageCodecReadsBackFieldByField()
		{
			// The string holds the separator and a backslash, which MakeMsg escapes so Load reads
			// it back whole; each Load takes the next field off the front of msg.
			string msg = CMsgCtrl.MakeMsg(-5, "a|b\\c", true, 'x', 7u, 9L);

			int i = 0; string s = null; bool b = false; char c = ' '; uint u = 0; string l = null;
			Assert.True(CMsgCtrl.Load(ref i, ref msg));
			Assert.True(CMsgCtrl.Load(ref s, ref msg));
			Assert.True(CMsgCtrl.Load(ref b, ref msg));
			Assert.True(CMsgCtrl.Load(ref c, ref msg));
			Assert.True(CMsgCtrl.Load(ref u, ref msg));
			Assert.True(CMsgCtrl.Load(ref l, ref msg));
			Assert.Equal(-5, i);
			Assert.Equal("a|b\\c", s);
			Assert.True(b);
			// The char comes back upper-case and the long as its text, as this codec reads them.
			Assert.Equal('X', c);
			Assert.Equal(7u, u);
			Assert.Equal("9", l);
			// All six fields are consumed, so one more Load finds nothing and returns false.
			Assert.False(CMsgCtrl.Load(ref i, ref msg));
		}

		[Fact]
		public void GameDataTableLoadsFromJsonArrayAndLooksUpByKey()
		{
			var map = new InfoArenaGradeMap();

			// The "junk" entry is no object and is passed over, so two rows load; GetSource_title
			// names the table, the field and the key, here iagsn=5.
			Assert.True(map.Load("[{\"iagsn\":3,\"title\":\"Bronze\",\"rank\":30},{\"iagsn\":5,\"title\":\"Gold\",\"rank\":10},\"junk\"]"));
			Assert.Equal(2, map.Count);
			Assert.Equal("Gold", map[5].title);
			Assert.Equal(30, map[3].rank);
			Assert.Equal("InfoArenaGrade.title.iagsn=5", map[5].GetSource_title());
			// Unfinished JSON makes Load return false.
			Assert.False(map.Load("[{"));

			// What the table stores loads back into a table.
			var copy = new InfoArenaGradeMap();
			Assert.True(copy.Load(map.Store()));
			Assert.Equal(2, copy.Count);
			Assert.Equal("Gold", copy[5].title);
		}

		[Fact]
		public void UserDataMapLoadsFromJsonKeyedByItsOwnKey()
		{
			var map = new Mail2Map();

			// The outer keys x and y are ignored, and rows are keyed by their msn.
			Assert.True(map.Load("{\"x\":{\"msn\":11,\"sender_nick\":\"gm\",\"iisn_cnt\":3},\"y\":{\"msn\":12,\"rstr\":\"hi\"}}"));
			Assert.Equal(2, map.Count);
			Assert.Equal("gm", map[11].sender_nick);
			Assert.Equal(3, map[11].iisn_cnt);
			Assert.Equal("hi", map[12].rstr);
		}

		[Fact]
		public void BattleLogIsLoadedAndStored()
		{
			var log = LogArenaBattle.Parse("{\"ahsn\":9,\"nick\":\"me\",\"enemy_nick\":\"you\",\"score\":1500,\"d_score\":-12,\"enemy_lv4\":40}");

			var copy = LogArenaBattle.Parse(log.Store());

			Assert.Equal(9, copy.GetPK1());
			Assert.Equal("me", copy.nick);
			Assert.Equal("you", copy.enemy_nick);
			Assert.Equal(1500, copy.score);
			Assert.Equal(-12, copy.d_score);
			Assert.Equal(40, copy.enemy_lv4);
			// Comparing as JObjects checks every stored field, not only the ones asserted above.
			Assert.Equal(JObject.Parse(log.Store()), copy.ToJObject(), JToken.EqualityComparer);
		}

		[Fact]
		public void AnswersAndDataStoredLoadBackWithTheirChildrenAndTheRest()
		{
			// guDataMap arrives as an array and is keyed by each member's usn, 7 here.
			var members = Msg.Guild.AnsGuildMemberData.Parse("{\"msgCode\":1,\"guDataMap\":[{\"usn\":7,\"nick\":\"kim\"}]}");
			Assert.Equal("kim", Msg.Guild.AnsGuildMemberData.Parse(members.Store()).guDataMap[7].nick);

			// A child left null (a reply that omits it) is stored as null beside the rest.
			Assert.Equal(5, Msg.AnsLogin.Parse(Msg.AnsLogin.Parse("{\"msgCode\":1,\"usn\":5}").Store()).usn);
			Assert.Equal("ok", Msg.Guild.AnsGetGuardianBattleData.Parse(new Msg.Guild.AnsGetGuardianBattleData { msgCode = 1, msgStr = "ok" }.Store()).msgStr);
			var breakIn = MissionBreakIn.Parse(new MissionBreakIn { chData1 = new Character(), drop_icsn = 9 }.Store());
			Assert.NotNull(breakIn.chData1);
			Assert.Null(breakIn.chData2);
			Assert.Equal(9, breakIn.drop_icsn);
		}

		[Fact]
		public void GuildBattleTotalsKeepPastThe32BitRange()
		{
			// 37862169460 is beyond int's maximum of 2147483647, so it survives only if total_atk
			// is read as a long.
			Assert.Equal(37862169460L, GuildBattleReward.Parse("{\"rank\":1,\"total_atk\":37862169460}").total_atk);
			Assert.Equal(37862169460L, GuildBattleHistory.Parse("{\"gbsn\":1,\"total_atk\":37862169460}").total_atk);
			Assert.Equal(37862169460L, GuildBattleRank.Parse("{\"rank\":1,\"total_atk\":37862169460}").total_atk);
		}
	}
}
