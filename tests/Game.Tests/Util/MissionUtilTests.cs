/*
 * Tests MissionUtil's play rules, the choice of next mission and the area quest counts, over the
 * tables that MissionTables loads. MissionTables.Load loads the world, area, mission, detail and
 * quest tables with the player's mission and quest rows. It then runs InfoManager's private
 * OnLoadInfoData by reflection, so the indexes are built before any test reads them. The tests
 * then change the player's mission rows in place to open later missions.
 */
using System.Reflection;
using Info;
using Util;
using Xunit;
using Difficulty = Util.MissionUtil.Difficulty;

namespace Game.Tests
{
	// MissionUtil: which missions of the worlds and areas a player may play, and where the mission screens lead.
	public class MissionUtilTests
	{
		[Fact]
		public void MissionOpensOnceThePreviousOneIsClearedAndNormalAfterTheLastEasyOne()
		{
			GameFixture.LoadTablesAndUser();
			using (MissionTables.Load())
			{
				InfoMission2 m1 = MissionUtil.GetInfoMissionByInfoSN(1);
				InfoMission2 m4 = MissionUtil.GetInfoMissionByInfoSN(4);

				// On easy, missions 1 and 3 are open but 4 waits for 3 to be cleared. Normal stays
				// shut, even for mission 1.
				Assert.True(MissionUtil.CanPlay(m1, Difficulty.Easy));
				Assert.True(MissionUtil.CanPlay(MissionUtil.GetInfoMissionByInfoSN(3), Difficulty.Easy));
				Assert.False(MissionUtil.CanPlay(m4, Difficulty.Easy));
				Assert.False(MissionUtil.CanPlay(m1, Difficulty.Normal));
				Assert.False(MissionUtil.CanPlay(Difficulty.Normal));
				Assert.True(MissionUtil.CanPlay(Difficulty.Easy));

				// A clear count of 1 on mission 3 opens 4 on easy. Normal is still shut because 4
				// is not cleared.
				BaseBehaviour.dataManager.myMissionMap[3].cnt1 = 1;
				Assert.True(MissionUtil.CanPlay(m4, Difficulty.Easy));
				Assert.False(MissionUtil.CanPlay(Difficulty.Normal));

				// A cleared row for mission 4, the last easy one, clears easy and opens normal
				// from mission 1, while normal itself is not yet cleared.
				BaseBehaviour.dataManager.myMissionMap[4] = new Data.UserMission(4, 1, 0, 0);
				Assert.True(MissionUtil.IsCleared(Difficulty.Easy));
				Assert.True(MissionUtil.CanPlay(m1, Difficulty.Normal));
				Assert.True(MissionUtil.CanPlay(Difficulty.Normal));
				Assert.False(MissionUtil.IsCleared(Difficulty.Normal));
			}
		}

		[Fact]
		public void NextMissionSkipsOnesPlayedToTheirLimitAndGoesOnToTheNextAreaAndWorld()
		{
			GameFixture.LoadTablesAndUser();
			using (MissionTables.Load())
			{
				// From 1 on easy the next mission is 3, because 2 has been played to its limit
				// there. On normal, 2 comes next.
				Assert.Equal(3, MissionUtil.GetNextMission(MissionUtil.GetInfoMissionByInfoSN(1), Difficulty.Easy).imsn);
				Assert.Equal(2, MissionUtil.GetNextMission(MissionUtil.GetInfoMissionByInfoSN(1), Difficulty.Normal).imsn);
				Assert.Equal(4, MissionUtil.GetNextMission(MissionUtil.GetInfoMissionByInfoSN(3), Difficulty.Easy).imsn);
				// After 4, the last easy mission, there is none.
				Assert.Null(MissionUtil.GetNextMission(MissionUtil.GetInfoMissionByInfoSN(4), Difficulty.Easy));
			}
		}

		[Fact]
		public void AreaQuestProgressCountsClearedStepsOutOfEveryStagesQuests()
		{
			GameFixture.LoadTablesAndUser();
			using (MissionTables.Load())
			{
				// Area 1 on easy has one quest step cleared out of six across its stages. Normal
				// has no quests counted.
				Assert.Equal(1, MissionUtil.GetFinishedQuestCnt(1, Difficulty.Easy));
				Assert.Equal(6, MissionUtil.GetTotalQuestCnt(1, Difficulty.Easy));
				Assert.Equal(0, MissionUtil.GetTotalQuestCnt(1, Difficulty.Normal));
			}
		}
	}

	// The mission tables (worlds, areas, missions, their difficulties and quests) and the player's progress on them.
	static class MissionTables
	{
		public static TestRows Load()
		{
			InfoManager im = BaseBehaviour.infoManager;
			DataManager dm = BaseBehaviour.dataManager;
			TestRows rows = new TestRows().Load(im.infoMissionWorldMap, "t2/InfoMissionWorld").Load(im.infoMissionArea2Map, "t2/InfoMissionArea2")
				.Load(im.infoMissionMap_raw, "t2/InfoMission2").Load(im.infoMissionDetailMap, "t2/InfoMissionDetail")
				.Load(im.infoMissionQuestMap, "t2/InfoMissionQuest")
				.Load(dm.myMissionMap, "t2/UserMission").Load(dm.myMissionQuestMap, "t2/MissionQuest")
				.Track(im.infoMission2Map).Track(im.infoMissionArea2Map_raw).Track(im.infoMissionDetailMap_raw);

			// Once the tables are in, InfoManager indexes the missions by world, area and order (OnLoadInfoData); it is
			// run here without calling back whoever waits for the game data.
			System.Action<string, string> waiting = im.onLoadInfoData;
			// The handler is cleared only for the reflective call. Restoring it in finally keeps
			// it even if the invoked method throws.
			im.onLoadInfoData = null;
			try
			{
				// Passes null for both of the private method's parameters.
				typeof(InfoManager).GetMethod("OnLoadInfoData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(im, new object[] { null, null });
			}
			finally
			{
				im.onLoadInfoData = waiting;
			}
			// Returns the rows so the caller's using block holds them for the test's length.
			return rows;
		}
	}
}
