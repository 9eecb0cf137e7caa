using Player;
using Util;
using Xunit;
using static Game.Tests.GuildJobTests;

namespace Game.Tests
{
	// The guild's season: the guild battle's and the season's rewards shown when the guild's pages open, the hall of
	// fame of past seasons, and the guardian fed to its step's last level, which starts its evolution.
	public class GuildSeasonJobTests
	{
		// The guest account "season" (usn 11, Sage) is in the guild Moonrise (gsn 3, ReqGuildData's case for usn 11)
		// whose Fire Drake is at level 9, the step's last but one; the guild's pages open on the last battle's
		// reward (GuildBattleFinalPopup) and then the past season's (GuildSeasonEndPopup).
		static void SeasonGuild()
		{
			GameFixture.GuestLogin("season");
			Assert.Contains("GuildBattleFinalPopup", GameFixture.Do("tap MainUI.m_guildBtn"));
		}

		[Fact]
		public void TheGuildsPagesShowTheBattlesAndTheSeasonsRewards()
		{
			SeasonGuild();
			Assert.Equal("Against Daybreak", GameFixture.Text("GuildBattleFinalPopup.m_opGuildNameLabel"));
			Assert.True(Actions.Find("GuildBattleFinalPopup.m_winObj").activeSelf);
			Assert.Equal("1", GameFixture.Text("GuildBattleFinalPopup.m_rankLabel"));
			// the guild's gold for a won battle at the guardian's step (InfoGuildBattleGuardian), the first's reward by mail
			Assert.Equal("100Gold", GameFixture.Text("GuildBattleFinalPopup.m_guildGold"));
			Assert.True(Actions.Find("GuildBattleFinalPopup.m_gotMail").activeSelf);

			Assert.Contains("GuildSeasonEndPopup", GameFixture.Do("tap GuildBattleFinalPopup.m_closeBtn"));
			Assert.Equal("Trial Season is over.", GameFixture.Text("GuildSeasonEndPopup.m_titleLabel"));
			Assert.True(Actions.Find("GuildSeasonEndPopup.m_checkMailLabel").activeSelf);
			Assert.Contains("popups: none", GameFixture.Do("tap GuildSeasonEndPopup.m_okBtn"));

			// the rewards came with the guild's data, by mail
			DataManager data = DataManager.instance;
			Assert.Equal(500, data.myMail2Map[11].iisn_cnt);
			Assert.Equal(10, data.myMail2Map[13].iisn_cnt);
			Assert.Equal(1000, data.myMail2Map[12].iisn_cnt);
			Assert.Null(GuildUtil.guildBattleReward);
			Assert.Null(GuildUtil.guildSeasonReward);
		}

		// The 120 spirits Sage holds bring the guardian to level 10, the step's last: the server starts its
		// evolution (guardian_evol_time a day ahead), and the spirit button gives way to the soulstone boost.
		static void FeedToEvolution()
		{
			SeasonGuild();
			GameFixture.Do("tap GuildBattleFinalPopup.m_closeBtn");
			GameFixture.Do("tap GuildSeasonEndPopup.m_okBtn");
			GameFixture.Do("tap Guild_GuardianNormalUI.m_giveSpiritBtn");
			GameFixture.Do("type GuildGiveGoodsPopup.m_spiritInput 120");
			GameFixture.Do("tap GuildGiveGoodsPopup.m_spiritBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("The guardian has reached its last level and evolves now.", GameFixture.Text("GuildGiveGoodsConfirmPopup.m_spiritMsgLabel"));
			GameFixture.Do("tap GuildGiveGoodsConfirmPopup.m_confirmBtn");
			GameFixture.Do("wait 120");

			Assert.Equal(10, DataManager.instance.myGuild.guardian_level);
			Assert.False(Actions.Find("Guild_GuardianNormalUI.m_giveSpiritBtn").activeSelf);
			Assert.True(Actions.Find("Guild_GuardianNormalUI.m_giveEnergyStoneBtn").activeSelf);
			Assert.Equal("50 soulstones", GameFixture.Text("Guild_GuardianNormalUI.m_soulStoneLabel"));
		}

		// A day later the evolution is over: the guardian is the next step's Blaze Drake at its first level.
		[Fact]
		public void TheGuardianFedToItsLastLevelEvolvesWhenItsTimeHasPassed()
		{
			FeedToEvolution();
			Assert.StartsWith("Evolves in 23:", GameFixture.Text("Guild_GuardianNormalUI.m_evolRemainTimeLabel"));

			using (new ServerClock())
			{
				TimeUtil.SetServerTime(TimeUtil.now + 24 * 60 * 60, 0);
				GameFixture.Do("wait 120");

				Data.Guild guild = DataManager.instance.myGuild;
				Assert.Equal(903, guild.guardian_icsn);
				Assert.Equal(11, guild.guardian_level);
				Assert.Equal("11", GameFixture.Text("Guild_GuardianNormalUI.m_guardianLevelLabel"));
				// its stats at level 11 (InfoCharacterGrowthRate) from the Fire Drake's 5,000 hp and 440 fire attack
				Assert.Equal(new[] { "5,700", "475" }, new[] { GameFixture.Text("Guild_GuardianNormalUI.m_guardianHpLabel"), GameFixture.Text("Guild_GuardianNormalUI.m_guardianAtkLabel") });
				Assert.True(Actions.Find("Guild_GuardianNormalUI.m_giveSpiritBtn").activeSelf);
			}
		}

		// The soulstone boost (ReqReduceEvolutionTime) ends the evolution at once for 50 soulstones.
		[Fact]
		public void SoulstonesEndTheEvolutionAtOnce()
		{
			FeedToEvolution();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_giveEnergyStoneBtn");
			Assert.Equal("End the evolution now for 50 soulstones.", GameFixture.Text("GuildGiveGoodsPopup.m_subTitleLabel"));
			GameFixture.Do("tap GuildGiveGoodsPopup.m_soulStoneBtn");
			GameFixture.Do("wait 900");

			DataManager data = DataManager.instance;
			Assert.Equal(50, data.myUser.cash);
			Assert.Equal(903, data.myGuild.guardian_icsn);
			Assert.Equal(11, data.myGuild.guardian_level);
		}

		// The ranking's hall of fame (ReqGetGuildHonor): the Trial Season's best guilds, its third place empty.
		[Fact]
		public void TheHallOfFameShowsThePastSeasonsBestGuilds()
		{
			FoundGuild();
			GameFixture.Do("tap Guild_GuardianNormalUI.m_rankingBtn");
			GameFixture.Do("tap GuildRankingPopup.m_hallOfFameTab");

			Assert.Equal("Trial Season", GameFixture.Text("GuildRankHOFItem#0.m_seasonLabel"));
			Assert.Equal("Daybreak", GameFixture.Text("GuildRankHOFItem#0.m_guildName[0]"));
			Assert.Equal("Ironhold", GameFixture.Text("GuildRankHOFItem#0.m_guildName[1]"));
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

			Assert.Equal("You do not have that many spirits.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			Assert.Equal(20, ItemShopUtil.GetItemCount(501));
			Assert.Equal(1, DataManager.instance.myGuild.guardian_level);
		}
	}
}
