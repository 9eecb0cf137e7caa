using Data.Arena;
using Msg.Friend;
using Xunit;

namespace Game.Tests
{
	// JsonClassUtil: the conversions every record's Load runs on the server's values, and the error text an answer
	// carries when it cannot be read.
	public class JsonClassUtilTests
	{
		[Fact]
		public void RecordsReadNumbersAndFlagsInTheFormsTheServerSends()
		{
			var records = new ArenaRecordMap();
			Assert.True(records.Load("["
				+ "{\"arsn\":\"1\",\"score\":\"1500\",\"rank_ratio\":\"0.25\",\"last_score_time\":\"1400000000\",\"is_tutorial\":\"Y\"},"
				+ "{\"arsn\":2,\"score\":12.5,\"rank_ratio\":3,\"is_tutorial\":\"N\"},"
				+ "{\"arsn\":3,\"score\":\"abc\",\"rank_ratio\":\"x\",\"is_tutorial\":\"1\"},"
				+ "{\"arsn\":4,\"score\":null,\"is_tutorial\":\"0\"},"
				+ "{\"arsn\":5,\"is_tutorial\":true},"
				+ "{\"arsn\":6,\"is_tutorial\":\"False\"}]"));

			Assert.Equal(1500, records[1].score);
			Assert.Equal(0.25f, records[1].rank_ratio);
			Assert.Equal(1400000000, records[1].last_score_time);
			// Text that is not a whole number reads as 0.
			Assert.Equal(0, records[2].score);
			Assert.Equal(3f, records[2].rank_ratio);
			Assert.Equal(0, records[3].score);
			Assert.Equal(0f, records[3].rank_ratio);
			Assert.Equal(0, records[4].score);
			// Flags come as Y/N, as 1/0 or as a JSON bool.
			Assert.True(records[1].is_tutorial);
			Assert.False(records[2].is_tutorial);
			Assert.True(records[3].is_tutorial);
			Assert.False(records[4].is_tutorial);
			Assert.True(records[5].is_tutorial);
			Assert.False(records[6].is_tutorial);
		}

		[Fact]
		public void AnUnreadableAnswerCarriesTheGamesErrorTextFilledWithItsCode()
		{
			var saved = JsonClassUtil.GetScript;
			try
			{
				JsonClassUtil.GetScript = key => key == "COMMON_ERROR_MSG" ? "Network error ({0})" : key;
				var ans = new AnsRequestFriend();

				Assert.False(ans.Load("{\"msgCode\":"));
				Assert.Equal(-7296, ans.msgCode);
				Assert.Equal("Network error (-7296)", ans.msgStr);
				// An answer of null is no answer.
				Assert.Null(AnsRequestFriend.Parse("null"));

				// Before the game has set the script, the key stands in for the text.
				JsonClassUtil.GetScript = null;
				Assert.False(ans.Load("["));
				Assert.Equal("COMMON_ERROR_MSG", ans.msgStr);
			}
			finally
			{
				JsonClassUtil.GetScript = saved;
			}
		}
	}
}
