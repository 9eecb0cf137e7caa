using Player;
using Util;
using Xunit;
using static Game.Tests.GuildJobTests;

namespace Game.Tests
{
	// The guild's season from the guardian tab: the hall of fame of past seasons and the guardian fed with spirits.
	public class GuildSeasonJobTests
	{
		// The ranking's hall of fame (ReqGetGuildHonor): the Trial Season's best guilds, its third place empty.
		[Fact]
		public void TheHallOfFameShowsThePastSeasonsBestGuilds()
		{
			FoundGuild();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_rankingBtn");
			GameFixture.Do("tap GuildRankingPopup.m_hallOfFameTab");

			Assert.Equal("Trial Season", Text("GuildRankHOFItem#0.m_seasonLabel"));
			Assert.Equal("Daybreak", Text("GuildRankHOFItem#0.m_guildName[0]"));
			Assert.Equal("Ironhold", Text("GuildRankHOFItem#0.m_guildName[1]"));
			Assert.False(Actions.Find("GuildRankHOFItem#0.m_guildObj[2]").activeSelf);
			Assert.Equal("Daybreak", DataManager.instance.myGuildHonorMap[2].title1);
		}

		// More spirits typed than the player holds (20) get the game's message and no request.
		[Fact]
		public void MoreSpiritsThanHeldAreNotGiven()
		{
			FoundGuild();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_giveSpiritBtn");
			GameFixture.Do("type GuildGiveGoodsPopup.m_spiritInput 30");
			Assert.Contains("CommonOkPopup", GameFixture.Do("tap GuildGiveGoodsPopup.m_spiritBtn"));

			Assert.Equal("You do not have that many spirits.", Text("CommonOkPopup.m_textLabel"));
			Assert.Equal(20, ItemShopUtil.GetItemCount(501));
			Assert.Equal(1, DataManager.instance.myGuild.guardian_level);
		}
	}
}
