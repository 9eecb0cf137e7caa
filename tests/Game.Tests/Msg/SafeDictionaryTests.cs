using Info;
using Xunit;

namespace Game.Tests
{
	// SafeDictionary and NullCheck: the tables answer a lookup of a row they do not hold with no row (which the
	// game tests as `if (!row)`), and rows without a key are not stored.
	public class SafeDictionaryTests
	{
		[Fact]
		public void TablesAnswerUnknownOrMissingKeysWithNoRow()
		{
			var skills = new InfoSkillMap();
			Assert.True(skills.Load("[{\"sn\":7,\"name\":\"old\"},{\"sn\":7,\"name\":\"new\"}]"));

			Assert.Equal("new", skills[7].name);
			Assert.True(skills[7]);
			Assert.Null(skills[404]);
			Assert.False(skills[404]);
			Assert.Single(skills);

			var requests = new InfoHTTPSRequestMap();
			Assert.True(requests.Load("[{\"request\":\"ReqGetInfo\"},{}]"));

			Assert.Single(requests);
			Assert.Equal("ReqGetInfo", requests["ReqGetInfo"].request);
			Assert.Null(requests[null]);
			Assert.False(requests.ContainsKey(null));
		}
	}
}
