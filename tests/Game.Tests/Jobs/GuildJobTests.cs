using Player;
using Xunit;

namespace Game.Tests
{
	// The guild jobs from the Main screen's guild button, as the player taps them in the start: without a guild,
	// the recommended guilds, a join request and the guild name's check. The server stand-in answers from its
	// data folder (answers/ReqRecommandGuild.json).
	public class GuildJobTests
	{
		static string Text(string target) { return Actions.Find(target).GetComponent<UILabel>().text; }

		static void GuildScreen()
		{
			GameFixture.MainScreen();
			Assert.Contains("Guild (GuildUI)", GameFixture.Do("tap MainUI.m_guildBtn"));
		}

		[Fact]
		public void ARecommendedGuildIsAskedToJoin()
		{
			GuildScreen();
			Assert.Equal("Dawn Knights", Text("GuildSearchItem#0.m_guildNameLabel"));

			Assert.Contains("GuildRequestJoinPopup", GameFixture.Do("tap GuildSearchItem#0.m_applyBtn"));
			GameFixture.Do("tap GuildRequestJoinPopup.m_applyBtn");

			Assert.True(Actions.Find("GuildSearchUI").GetComponent<GuildSearchUI>().IsAppliedGuild(1));
			Assert.True(Actions.Find("GuildSearchItem#0.m_cancelBtn").activeSelf);
		}

		[Fact]
		public void ANameNotTypedIsNotChecked()
		{
			GuildScreen();
			GameFixture.Do("tap GuildJoinUI.m_createTab");

			Assert.Contains("CommonOkPopup", GameFixture.Do("tap GuildCreateUI.m_checkNameBtn"));
			Assert.Equal("Type the guild's name first.", Text("CommonOkPopup.m_textLabel"));
		}
	}
}
