using System.Linq;
using Battle;
using Newtonsoft.Json.Linq;
using Player;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// The guild battle from the guild's pages, in the guild Sunguard founded as GuildJobTests.FoundGuild() does: the
	// application (ReqRegGuildBattle), the battle under way as the guild's data brings it (answers/ReqGuildData.json:
	// against Daybreak's guardian Warden), a ticket bought, the battle fought (ReqStartGuildBattle, continue,
	// ReqEndGuildBattle), and the battle log with a battle's member ranks.
	public class GuildBattleJobTests
	{
		static DataManager Data { get { return DataManager.instance; } }

		// In the evening the next battle is tomorrow's first (12:00); the application names tomorrow, so the guardian
		// tab shows the guild waiting. Before, the guardian too weak for the season (InfoGuildBattle's level 2) is
		// refused, and the spirits given raise it.
		[Fact]
		public void TheGuildAppliesForTomorrowsBattle()
		{
			using (new ServerStartTime(2026, 3, 2, 20, 0))
			{
				GuildJobTests.FoundGuild();
				GameFixture.Do("tap Guild_GuardianNormalUI.m_applyBattleBtn");
				Assert.Equal("The guardian is not strong enough for this season's battles yet.", GameFixture.Text("CommonOkPopup.m_textLabel"));
				Assert.Null(GameFixture.Sent("ReqRegGuildBattle"));
				GameFixture.Do("tap CommonOkPopup.m_okBtn");
				GameFixture.Do("tap Guild_GuardianNormalUI.m_giveSpiritBtn");
				GameFixture.Do("type GuildGiveGoodsPopup.m_spiritInput 20");
				GameFixture.Do("tap GuildGiveGoodsPopup.m_spiritBtn");
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				GameFixture.Do("tap GuildGiveGoodsConfirmPopup.m_confirmBtn");
				Assert.Equal("Next battle at 12:00", GameFixture.Text("Guild_GuardianNormalUI.m_battleStartTimeLabel"));

				GameFixture.Do("tap Guild_GuardianNormalUI.m_applyBattleBtn");
				Assert.Equal("31", (string)JObject.Parse(GameFixture.Sent("ReqRegGuildBattle"))["igbsn_step"]);
				Assert.Equal(31, GuildUtil.battleApplyInfo);
				Assert.True(GuildUtil.IsBattleApplied());
				Assert.True(Actions.Find("Guild_GuardianNormalUI.m_waitObj").activeSelf);
				Assert.False(Actions.Find("Guild_GuardianNormalUI.m_applyBattleBtn").activeSelf);
			}
		}

		// The guild's pages opened again while its battle is on: the battle's view.
		static void BattleView()
		{
			GuildJobTests.FoundGuild();
			GameFixture.Do("tap HeaderUI.m_backBtn");
			Assert.Contains("Guild (GuildUI)", GameFixture.Do("tap MainUI.m_guildBtn"));
			Assert.True(GuildUtil.IsUnderBattle());
		}

		// Both guardians with their hp, the members in the battle, the tickets; with none left the game says so and
		// sends nothing, and one is bought for soul stones. The admin page is closed during the battle.
		[Fact]
		public void TheBattleViewShowsBothGuardiansAndATicketIsBought()
		{
			BattleView();
			GameFixture.Do("tap GuildMainUI.m_adminTab");
			Assert.Equal("The admin page is closed during a guild battle.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");
			Assert.True(Actions.Find("Guild_GuardianBattleUI").activeInHierarchy);
			Assert.Equal("Rocky", GameFixture.Text("Guild_GuardianBattleUI.m_myGuardianNameLabel"));
			Assert.Equal("2,000 / 2,000", GameFixture.Text("Guild_GuardianBattleUI.m_myGuardianHpLabel"));
			Assert.Equal("Warden", GameFixture.Text("Guild_GuardianBattleUI.m_opGuardianNameLabel"));
			Assert.Equal("900 / 2,500", GameFixture.Text("Guild_GuardianBattleUI.m_opGuardianHpLabel"));
			Assert.Equal("2 members", GameFixture.Text("Guild_GuardianBattleUI.m_accumParticipateMember"));
			// The battle ends an hour after the guild's data was sent.
			GameFixture.Do("wait 60");
			Assert.Matches(@"^(60|59):\d\d$", GameFixture.Text("Guild_GuardianBattleUI.m_remainTimeLabel"));
			Assert.Equal("0 / 5", GameFixture.Text("Guild_GuardianBattleUI.m_ticketLabel"));

			Assert.Contains("CommonOkPopup", GameFixture.Do("tap Guild_GuardianBattleUI.m_enterBattleBtn"));
			Assert.Equal("You have no battle ticket left.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			GameFixture.Do("tap CommonOkPopup.m_okBtn");

			GameFixture.Do("tap Guild_GuardianBattleUI.m_chargeTicketBtn");
			GameFixture.Do("tap CommonBuyPopup.m_cashBtn");
			Assert.Equal(1, Data.myGuildUser.gticket);
			Assert.Equal(90, Data.myUser.cash);
			Assert.Equal("1 / 5", GameFixture.Text("Guild_GuardianBattleUI.m_ticketLabel"));
		}

		// The battle with the ticket bought: the hero falls to Warden, fights on for soul stones (no ticket left)
		// and fells it; the result is sent and taken (the hero's experience), Warden's words, back to the guild.
		[Fact]
		public void ABattleIsContinuedAndWon()
		{
			try
			{
				HeroFalls();
				Assert.Equal("Fight on for 10 soul stones?", GameFixture.Text("GuildBattleContinuePopup.m_useCashLabel"));
				GameFixture.Do("tap BattleContinuePopup.m_yesButton");
				Assert.Equal(80, Data.myUser.cash);

				FrameLoop.Run(3000, () => GameFixture.Sent("ReqEndGuildBattle") != null && Object.FindObjectOfType(typeof(TutorialPopup)) is TutorialPopup t && t.textLabel.text != "");
				Assert.NotNull(GameFixture.Sent("ReqEndGuildBattle"));
				JObject end = JObject.Parse(GameFixture.Sent("ReqEndGuildBattle"));
				Assert.Equal(0, (int)end["enemy_guardian_hp"]);
				Assert.Equal(900, (int)end["d_enemy_guardian_hp"]);
				Assert.Equal("You beat me... this time.", ((TutorialPopup)Object.FindObjectOfType(typeof(TutorialPopup))).textLabel.text);
				Assert.Equal(50, Data.myCharacterMap[1].exp);
				Assert.Equal(1, Data.myGuildUser.battle_cnt);

				GameFixture.Do("tap TutorialPopup.nextBtn");
				FrameLoop.Run(900, () => Actions.Find("BattleResultCharacters.m_guildOkButton").activeInHierarchy);
				Assert.Equal("Screen: Guild (GuildUI); popups: none", GameFixture.Do("tap BattleResultCharacters.m_guildOkButton"));
			}
			finally
			{
				BattleUtil.SetAutoMode(BattleType.Guild, false);
			}
		}

		// Not fighting on ends the battle lost: the damage dealt is sent (the Mage's attack does not pass Warden's
		// defence), Warden's words for a lost battle, and the result shows the Mage with its experience.
		[Fact]
		public void ABattleNotContinuedIsLost()
		{
			try
			{
				HeroFalls(1);
				GameFixture.Do("tap BattleContinuePopup.m_noButton");
				GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
				FrameLoop.Run(900, () => GameFixture.Sent("ReqEndGuildBattle") != null && Object.FindObjectOfType(typeof(TutorialPopup)) is TutorialPopup t && t.textLabel.text != "");
				JObject end = JObject.Parse(GameFixture.Sent("ReqEndGuildBattle"));
				Assert.InRange((int)end["d_enemy_guardian_hp"], 0, 899);
				Assert.Equal(900 - (int)end["d_enemy_guardian_hp"], (int)end["enemy_guardian_hp"]);
				Assert.Equal("Come back when you are stronger!", ((TutorialPopup)Object.FindObjectOfType(typeof(TutorialPopup))).textLabel.text);
				Assert.Equal(20, Data.myCharacterMap[2].exp);

				GameFixture.Do("tap TutorialPopup.nextBtn");
				Assert.Equal("00.Mage", ((BattleRewardCharacter)Object.FindObjectOfType(typeof(BattleRewardCharacter))).name);
			}
			finally
			{
				BattleUtil.SetAutoMode(BattleType.Guild, false);
			}
		}

		// In the battle's view, a ticket bought and the battle entered with the hero (the party list's n-th: the Hero,
		// the Mage), fought on auto until Warden fells him: the guild battle's continue popup.
		static void HeroFalls(int n = 0)
		{
			BattleView();
			GameFixture.Do("tap Guild_GuardianBattleUI.m_chargeTicketBtn");
			GameFixture.Do("tap CommonBuyPopup.m_cashBtn");
			GameFixture.Do("tap Guild_GuardianBattleUI.m_enterBattleBtn");
			if (PartyUtil.guardianBattleParty[0] != n + 1)
			{
				if (PartyUtil.guardianBattleParty[0] != 0) GameFixture.Do("tap PartyPopup.m_modelClickBtn4[0]");
				GameFixture.Do("tap PartyMyHeroItem#" + n);
				GameFixture.Do("tap PartyPopup.m_modelClickBtn4[0]");
			}
			Assert.Equal("Screen: Battle (BattleUI); popups: none", GameFixture.Do("tap PartyPopup.m_startBtn"));
			Assert.Equal(0, Data.myGuildUser.gticket);
			FrameLoop.Run(1800, () => BattleManager.currentInstance != null && BattleManager.currentInstance.waitForCommand);
			// Warden comes with the damage the guild dealt before: 900 of its 2,500 hp left.
			Assert.Equal("900 / 2,500", GameFixture.Text("BattleUI_GuardianAddon.m_enemyHpLabel"));
			Assert.Equal("Rocky", GameFixture.Text("BattleUI_GuardianAddon.m_playerGuardianNameLabel"));
			Assert.Equal("1 members fighting", GameFixture.Text("BattleUI_GuardianAddon.m_playerCountLabel"));
			GameFixture.Do("tap BattleUI.m_autoButton");
			FrameLoop.Run(3000, () => Object.FindObjectOfType(typeof(BattleContinuePopup)) != null);
			Assert.Contains("Battle_ContinueGuildBattle", GameFixture.Do("wait 1"));
		}

		// The guardian tab's record button: the guild's past battles, newest first, and a battle's member ranks, first
		// place first.
		[Fact]
		public void TheBattleLogShowsPastBattlesAndTheirMembersRanks()
		{
			GuildJobTests.FoundGuild();
			Assert.Contains("GuildBattleLogPopup", GameFixture.Do("tap Guild_GuardianNormalUI.m_battleRecordBtn"));
			Assert.Equal("Daybreak", GameFixture.Text("GuildBattleLogItem#0.m_guildNameLabel"));
			Assert.Equal("Alice and 5 members", GameFixture.Text("GuildBattleLogItem#0.m_memberLabel"));
			Assert.True(Actions.Find("GuildBattleLogItem#0.m_resultWin").activeSelf);
			Assert.Equal("3,200", GameFixture.Text("GuildBattleLogItem#0.m_totalDmgLabel"));
			Assert.Equal("Rank 2", GameFixture.Text("GuildBattleLogItem#0.m_rankLabel"));
			Assert.True(Actions.Find("GuildBattleLogItem#1.m_resultLose").activeSelf);

			Assert.Contains("GuildBattleMemberRankPopup", GameFixture.Do("tap GuildBattleLogItem#0.m_rewardBtn"));
			Assert.Equal("2", (string)JObject.Parse(GameFixture.Sent("ReqGuildBattleRank"))["gbsn"]);
			Assert.Equal("VS Daybreak", GameFixture.Text("GuildBattleMemberRankPopup.m_opGuildName"));
			Assert.Equal(new[] { "Guest", "Carol" }, new[] { GameFixture.Text("GuildBattleMemberRankItem#0.m_nameLabel"), GameFixture.Text("GuildBattleMemberRankItem#1.m_nameLabel") });
			Assert.Equal("2,000", GameFixture.Text("GuildBattleMemberRankItem#0.m_dmgLabel"));
		}
	}
}
