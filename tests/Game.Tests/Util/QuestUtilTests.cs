using Battle;
using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// QuestUtil: the bonus quest a mission stage offers, and whether a running battle has already failed it.
	public class QuestUtilTests
	{
		[Fact]
		public void StageOffersTheQuestAfterTheLastStepCleared()
		{
			GameFixture.LoadTablesAndUser();
			using (MissionTables.Load())
			{
				// As the battle start shows the stage's quest: stage 1 has step 1 cleared, stage 2 none yet.
				Assert.Equal(90102, QuestUtil.GetInfoMissionQuest(MissionUtil.GetInfoMissionDetailByInfoSN(11)).imqsn);
				Assert.Equal(90101, QuestUtil.GetInfoMissionQuest(MissionUtil.GetInfoMissionDetailByInfoSN(21)).imqsn);
			}
		}

		[Fact]
		public void TurnQuestFailsAtTurnEndOnReachingItsLimitAndCharacterQuestOnAnyOtherCount()
		{
			GameFixture.LoadTablesAndUser();
			using (MissionTables.Load())
			{
				// The statistics count inside a running battle: the mission battle the quest belongs to.
				Assert.NotNull(UtilBase.missionBattleManager);
				InfoMissionDetail turnStage = MissionUtil.GetInfoMissionDetailByInfoSN(21);
				InfoMissionDetail charStage = MissionUtil.GetInfoMissionDetailByInfoSN(11);
				InfoMissionDetail noQuestStage = MissionUtil.GetInfoMissionDetailByInfoSN(31);
				var stats = new BattleStatistics();

				// Limit 3 turns: the third turn's end fails the quest; during the third turn it still holds.
				stats.Set(BattleStatistics.Type.PlayerTurnCount, 3);
				Assert.True(QuestUtil.CheckQuestFail(stats, turnStage, true));
				Assert.False(QuestUtil.CheckQuestFail(stats, turnStage, false));
				stats.Set(BattleStatistics.Type.PlayerTurnCount, 4);
				Assert.True(QuestUtil.CheckQuestFail(stats, turnStage, false));
				Assert.False(QuestUtil.CheckQuestFail(stats, noQuestStage, true));

				// Exactly 4 characters, friends included.
				stats.Set(BattleStatistics.Type.PlayerCharCount, 3);
				stats.Set(BattleStatistics.Type.FriendCharCount, 1);
				Assert.False(QuestUtil.CheckQuestFail(stats, charStage, true));
				stats.Set(BattleStatistics.Type.FriendCharCount, 0);
				Assert.True(QuestUtil.CheckQuestFail(stats, charStage, true));
				stats.Set(BattleStatistics.Type.FriendCharCount, 2);
				Assert.True(QuestUtil.CheckQuestFail(stats, charStage, true));
			}
		}
	}
}
