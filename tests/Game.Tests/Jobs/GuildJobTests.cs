using Player;
using Xunit;

namespace Game.Tests
{
	// The guild jobs from the Main screen's guild button, as the player taps and types them in the start: without a
	// guild, the recommended and searched guilds, a join request, the guild name's check and the guild founded; in
	// the guild founded so, its pages. The server stand-in answers from its data folder (answers/Req*Guild*.json).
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
			Assert.Equal("Daybreak", Text("GuildSearchItem#0.m_guildNameLabel"));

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

		[Fact]
		public void AGuildIsSearchedByName()
		{
			GuildScreen();
			GameFixture.Do("type GuildSearchUI.m_searchInput Daybreak");
			Assert.Equal("Search results", Text("GuildSearchUI.m_titleLabel"));
			Assert.Equal("Daybreak", Text("GuildSearchItem#0.m_guildNameLabel"));

			Assert.Contains("CommonOkPopup", GameFixture.Do("type GuildSearchUI.m_searchInput D"));
			Assert.Equal("Type at least two letters to search.", Text("CommonOkPopup.m_textLabel"));
		}

		// Founds the guild Sunguard from the create tab: a taken name refused, a free one checked, the guardian,
		// its name and the emblem chosen, the gold paid; the game opens the guild's pages with today's attendance.
		internal static void FoundGuild()
		{
			GuildScreen();
			GameFixture.Do("tap GuildJoinUI.m_createTab");
			GameFixture.Do("type GuildCreateUI.m_guildNameInput Daybreak");
			GameFixture.Do("tap GuildCreateUI.m_checkNameBtn");
			Assert.Equal("This guild name is taken.", Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("type GuildCreateUI.m_guildNameInput Sunguard");
			GameFixture.Do("tap GuildCreateUI.m_checkNameBtn");
			Assert.Equal("This name is free.", Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			GameFixture.Do("type GuildCreateUI.m_guardianNameInput Rocky");
			GameFixture.Do("tap GuildCreateUI.m_guardianBtn");
			GameFixture.Do("tap GuildSelectGuardianPopup.m_guardianBtn[1]");
			GameFixture.Do("tap GuildSelectGuardianPopup.m_selectBtn");
			GameFixture.Do("tap GuildCreateUI.m_emblemBtn");
			GameFixture.Do("tap GuildEmblemPopup.m_selectBtn");
			GameFixture.Do("tap GuildCreateUI.m_createBtn");
			GameFixture.Do("tap CommonBuyPopup.m_goldBtn");
			Assert.Equal("Your guild is founded.", Text("CommonOkPopup.m_textLabel"));
			Assert.Contains("GuildAttendPopup", GameFixture.Do("tap CommonOkPopup.m_okBtn"));
			GameFixture.Do("tap GuildAttendPopup.m_closeBtn");
		}

		[Fact]
		public void AGuildIsFounded()
		{
			FoundGuild();

			DataManager data = DataManager.instance;
			Assert.Equal(2, data.myUser.gsn);
			Assert.Equal("Sunguard", data.myGuild.title);
			Assert.Equal("Rocky", data.myGuild.guardian_title);
			Assert.Equal(902, data.myGuild.guardian_icsn);
			Assert.Equal(3, data.myGuildUser.role);
			Assert.Equal(500, data.myUser.gold);
			Assert.NotNull(Actions.Find("GuildMainUI"));
		}
	}
}
