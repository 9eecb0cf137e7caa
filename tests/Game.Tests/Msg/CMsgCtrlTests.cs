using Xunit;

namespace Game.Tests
{
	// CMsgCtrl's token lists: a message cut into groups of fields.
	public class CMsgCtrlTests
	{
		[Fact]
		public void TokenListCutsGroupsOfFieldsAndKeepsAnUnendedTail()
		{
			string msg = CMsgCtrl.MakeMsg(1, "a|b", 2, "c") + "3";

			var groups = CMsgCtrl.getTokenList(ref msg, 2);

			Assert.Equal(new[] { "1|a|b|", "2|c|", "3" }, groups);
			Assert.Equal("1|a\\|b|2|c|3", msg);
		}
	}
}
