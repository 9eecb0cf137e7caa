using System;
using Data;
using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// GuildUtil: the guild's guardian, its battles, the members' donation rewards and the emblem parts open to it.
	public class GuildUtilTests
	{
		// The player's guild as the login answer brings it (guardian at level 25), put back when the test ends.
		static TestRows JoinGuild()
		{
			DataManager dm = BaseBehaviour.dataManager;
			TestRows rows = new TestRows().Keep(dm.myGuild).Keep(dm.myUser);
			dm.myGuild.CopyFrom(Guild.Parse(TestRows.Text("t2/Guild")));
			dm.myUser.gsn = dm.myGuild.gsn;
			return rows;
		}

		[Fact]
		public void GuardianExpBarCountsFromTheStartOfItsLevelToTheNext()
		{
			GameFixture.LoadTablesAndUser();
			var guardians = new CharacterMap();
			Assert.True(guardians.Load(TestRows.Text("t2/Character")));
			using (new TestRows().Load(BaseBehaviour.infoManager.infoGuardianLevelMap, "t2/InfoGuildGuardianLevel"))
			{
				// As the guardian's exp bar reads it: level 2 runs from 100 to 300 exp.
				Assert.Equal(50, GuildUtil.GetCurrentExp(guardians[9201]));
				Assert.Equal(200, GuildUtil.GetNextExp(guardians[9201]));
				Assert.Equal(0.25f, GuildUtil.GetExpRatio(guardians[9201]));

				Assert.Equal(0, GuildUtil.GetCurrentExp(guardians[9202]));
				Assert.Equal(0f, GuildUtil.GetExpRatio(guardians[9202]));
			}
		}

		[Fact]
		public void GuardiansBuffIsTheDefaultSkillOfItsGuardianRow()
		{
			GameFixture.LoadTablesAndUser();
			InfoManager im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoGuildGuardianMap, "t2/InfoGuildGuardian").Load(im.infoSkillMap, "t2/InfoSkill"))
			{
				// As the hero's hit points take the guild guardian's buff; rows are keyed by the guardian's character.
				Assert.Equal("Ward III", GuildUtil.GetGuildBuff(99003).name);
				Assert.Null(GuildUtil.GetGuildBuff(99004));
				Assert.True(GuildUtil.IsGuardian(99003));
				Assert.False(GuildUtil.IsGuardian(3));
			}
		}

		[Fact]
		public void TicketRewardAddsTheSpiritAndGoldDonationRanksRewards()
		{
			GameFixture.LoadTablesAndUser();
			DataManager dm = BaseBehaviour.dataManager;
			using (JoinGuild().Load(dm.myGuildUserMap, "t2/GuildUser").Load(BaseBehaviour.infoManager.infoGuildSpiritDonateMap, "t2/InfoGuildSpiritDonate")
				.Load(BaseBehaviour.infoManager.infoGuildGoldDonateMap, "t2/InfoGuildGoldDonate"))
			{
				// Equal donations rank the higher role first, then the earlier donor.
				Assert.Equal(3, GuildUtil.GetMyGuildSpiritRank());
				Assert.Equal(2, GuildUtil.GetMyGuildGoldRank());
				Assert.Equal(3 + 2, GuildUtil.GetMyRewardGuildTicketCnt());

				dm.myGuildUserMap[1].donate_spirit = 0;
				Assert.Equal(0, GuildUtil.GetMyGuildSpiritRank());
				Assert.Equal(2, GuildUtil.GetMyRewardGuildTicketCnt());
			}
		}

		[Fact]
		public void BattleCountsAsAppliedUntilTheAppliedStepsStartHour()
		{
			GameFixture.LoadTablesAndUser();
			int held = GuildUtil.battleApplyInfo;
			using (new ServerClock(2024, 1, 10, 12, 0))
			using (new TestRows().Load(BaseBehaviour.infoManager.infoGuildBattleMap, "t2/InfoGuildBattle").Undo(() => GuildUtil.battleApplyInfo = held))
			{
				// day * 10 + step; today is the 10th, the steps start at 9, 13, 18 and 22 o'clock.
				Assert.Equal(new[] { true, false, true, false, false }, Array.ConvertAll(new[] { 102, 101, 111, 94, 105 }, applied =>
				{
					GuildUtil.battleApplyInfo = applied;
					return GuildUtil.IsBattleApplied();
				}));
			}
		}

		[Fact]
		public void NextBattleIsTheNextStartHourTodayElseTheFirstTomorrow()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.infoManager.infoGuildBattleMap, "t2/InfoGuildBattle"))
			{
				using (new ServerClock(2024, 1, 10, 12, 0))
				{
					Info.InfoGuildBattle season = GuildUtil.GetCurrSeason();
					Assert.Equal(901, season.igbsn);
					Assert.Equal(13, GuildUtil.GetNextBattleTime(season));
					Assert.Equal(2, GuildUtil.GetNextBattleTimeStep(season));
					Assert.Equal(new DateTime(2024, 1, 10, 13, 0, 0), GuildUtil.GetNextBattleTimeStamp(season));
				}
				using (new ServerClock(2024, 1, 10, 22, 30))
				{
					Info.InfoGuildBattle season = GuildUtil.GetCurrSeason();
					Assert.Equal(9, GuildUtil.GetNextBattleTime(season));
					Assert.Equal(1, GuildUtil.GetNextBattleTimeStep(season));
					Assert.Equal(new DateTime(2024, 1, 11, 9, 0, 0), GuildUtil.GetNextBattleTimeStamp(season));
				}
			}
		}

		[Fact]
		public void ComboBonusTakesTheHighestTierTheBattlingMembersReach()
		{
			GameFixture.LoadTablesAndUser();
			DataManager dm = BaseBehaviour.dataManager;
			using (JoinGuild().Load(BaseBehaviour.infoManager.infoCharacterMap, "t2/InfoCharacter")
				.Load(BaseBehaviour.infoManager.infoGuardianBattleMap, "t2/InfoGuardianBattle")
				.Keep(dm.myGuildBattle))
			{
				// A level 25 guardian is of grade 3; the battling members arrive as the chat's '|' list.
				Assert.Equal(3, GuildUtil.GetGuardianGrade());
				GuildUtil.OnUpdateBattleUsnStr("1|9101|x|9102");
				Assert.Equal(3, dm.myGuildBattle.member_cnt);
				Assert.Equal(1.1f, GuildUtil.GetComboBonus());
				GuildUtil.OnUpdateBattleUsnStr("1|2|3|4|5|6|7|8");
				Assert.Equal(1.5f, GuildUtil.GetComboBonus());
				GuildUtil.OnUpdateBattleUsnStr("1");
				Assert.Equal(1f, GuildUtil.GetComboBonus());
			}
		}

		[Fact]
		public void EvolutionBoostIsPricedByTheGuardiansStepOfTenLevelsAndTheHoursLeft()
		{
			GameFixture.LoadTablesAndUser();
			using (JoinGuild().Load(BaseBehaviour.infoManager.infoGuildGuardianEvolMap, "t2/InfoGuildGuardianEvol"))
			{
				// The stand-in's step 1 costs 50 soulstones under a day left, step 2 (here) 80.
				Guild guild = BaseBehaviour.dataManager.myGuild;
				Assert.Equal(new[] { 50, 80, 0, 0 }, Array.ConvertAll(new[] { (10, 23), (11, 23), (10, 25), (10, 0) }, levelAndHours =>
				{
					guild.guardian_level = levelAndHours.Item1;
					guild.guardian_evol_time = TimeUtil.now + levelAndHours.Item2 * 3600 - 60;
					return GuildUtil.GetEvolReduceCash();
				}));
			}
		}

		[Fact]
		public void AGuardianEvolvesIntoTheNextStepsGuardianOfItsAttribute()
		{
			GameFixture.LoadTablesAndUser();
			// The stand-in's guardians: the Fire Drake (902) and the Stone Golem (901) at step 1, the Blaze Drake (903,
			// fire, from level 11) at step 2.
			Character evolved = GuildUtil.GetEvolutedGuardian(902);
			Assert.Equal(903, evolved.ihsn);
			Assert.Equal(11, evolved.level);
			Assert.Null(GuildUtil.GetEvolutedGuardian(901));
			Assert.Null(GuildUtil.GetEvolutedGuardian(903));
		}

		[Fact]
		public void EmblemPartsUnlockByGuardianLevelWinsOrMatchesOnlyInAGuild()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.infoManager.infoGuildEmblemFlagMap, "t2/InfoGuildEmblemFlag"))
			{
				Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(new[] { 1, 2, 3, 4 }, GuildUtil.IsAvailableIGEF));
				using (JoinGuild())
				{
					// Guardian level 25, 3 wins and 8 losses.
					Assert.Equal(new[] { true, true, false, true }, Array.ConvertAll(new[] { 1, 2, 3, 4 }, GuildUtil.IsAvailableIGEF));
				}
			}
		}
	}
}
