/*
 * Runs AchievementUtil against the fixture's user, with achievement rows loaded through TestRows
 * inside a using block. One test hands a result map to OnProcessAchieve, then reads counts,
 * completion, per-category totals and the user's points. The others check the result codes of
 * CheckAchievement and the newest-first order of recent completions.
 */
using System.Collections.Generic;
using Util;
using Xunit;

namespace Game.Tests
{
	// AchievementUtil: the server's achievement results kept in the user data, and what the achievement screens read.
	public class AchievementUtilTests
	{
		[Fact]
		public void AchievementResultStoresEachCountInItsOwnCounterAndCompletesTheClearedOnes()
		{
			GameFixture.LoadTablesAndUser();
			DataManager dm = BaseBehaviour.dataManager;
			// The completion map, the achievement counters and the user record are registered with
			// the TestRows disposed at the end of the block, since the asserts below show
			// OnProcessAchieve changing all three.
			using (new TestRows().Load(BaseBehaviour.infoManager.infoAchievementMap, "t2/InfoAchievement").Track(dm.myAchieveCompleteMap)
				.Keep(dm.myAchieve).Keep(dm.myUser))
			{
				// As a battle or shop screen hands on the answer's achievement results.
				var results = new Data.AchieveDataMap();
				Assert.True(results.Load(TestRows.Text("t2/AchieveData")));
				AchievementUtil.OnProcessAchieve(results);

				Assert.Equal(3, AchievementUtil.GetAchieveCnt(90101));
				Assert.Equal(4, AchievementUtil.GetAchieveCnt(90102));
				Assert.Equal(4, dm.myAchieve.card_collection5);
				Assert.True(AchievementUtil.IsComplete(90101));
				Assert.False(AchievementUtil.IsComplete(90102));
				Assert.False(AchievementUtil.IsComplete(99999));
				Assert.Equal(1, AchievementUtil.GetCompleteAchieveByCategory(901));
				Assert.Equal(110, dm.myUser.apt);
			}
		}

		[Fact]
		public void CheckAchievementFindsTheAchievementByItsNumber()
		{
			GameFixture.LoadTablesAndUser();
			DataManager dm = BaseBehaviour.dataManager;
			using (new TestRows().Load(BaseBehaviour.infoManager.infoAchievementMap, "t2/InfoAchievement")
				.Load(dm.myAchieveCompleteMap, "t2/AchieveComplete"))
			{
				// 90103 (10 arena wins) is not complete yet, 90101 is.
				dm.myAchieveCompleteMap.Remove(90103);

				// 90103 is not complete: a count of 9 returns 1, a count of 10 returns 0, a
				// completed achievement returns 0, and an unknown number returns -1.
				Assert.Equal(1, AchievementUtil.CheckAchievement(90103, 9));
				Assert.Equal(0, AchievementUtil.CheckAchievement(90103, 10));
				Assert.Equal(0, AchievementUtil.CheckAchievement(90101, 0));
				Assert.Equal(-1, AchievementUtil.CheckAchievement(12345, 0));
			}
		}

		[Fact]
		public void RecentAchievementsComeNewestFirstWithTiesInNumberOrder()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.dataManager.myAchieveCompleteMap, "t2/AchieveComplete"))
			{
				Assert.Equal(new List<int> { 90102, 90103 }, AchievementUtil.GetRecentCompleteAchievement(2));
				// Asking for more than are complete returns all three; asking for none returns an
				// empty list.
				Assert.Equal(new List<int> { 90102, 90103, 90101 }, AchievementUtil.GetRecentCompleteAchievement(5));
				Assert.Empty(AchievementUtil.GetRecentCompleteAchievement(0));
			}
		}
	}
}
