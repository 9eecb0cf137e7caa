using System.Collections.Generic;
using Util;
using Xunit;

namespace Game.Tests
{
	// DailyMissionUtil: the day's missions, their counts and clears as the server reports them.
	public class DailyMissionUtilTests
	{
		[Fact]
		public void ServerCountsAreStoredAndAllClearNeedsEveryMissionClearedSinceTheReset()
		{
			GameFixture.LoadTablesAndUser();
			DataManager dm = BaseBehaviour.dataManager;
			var held = new List<DataManager.DailyMissionData>(dm.myDailyMissionList);
			try
			{
				// As the login answer's daily missions are taken in: both were cleared on an earlier day.
				var missions = new Data.DailyMission();
				Assert.True(missions.Load(TestRows.Text("t2/DailyMission")));
				dm.DailyMissionToList(missions);
				Assert.False(DailyMissionUtil.IsAllDMissionClear());

				// As a battle answer's mission results are handed on: 902 is cleared now, 901 only counts up.
				var results = new Data.DMissionDataMap();
				Assert.True(results.Load(TestRows.Text("t2/DMissionData")));
				DailyMissionUtil.UpdateDailyMission(results);

				Assert.Equal(1, dm.myDailyMissionList[0].cnt);
				Assert.Equal(1700000000, dm.myDailyMissionList[0].clearTime);
				Assert.Equal(5, dm.myDailyMissionList[1].cnt);
				Assert.True(dm.myDailyMissionList[1].clearTime > TimeUtil.GetResetTime());
				Assert.False(DailyMissionUtil.IsAllDMissionClear());

				DailyMissionUtil.UpdateDailyMission(901, 2, true);

				Assert.Equal(2, dm.myDailyMissionList[0].cnt);
				Assert.True(DailyMissionUtil.IsAllDMissionClear());
			}
			finally
			{
				dm.myDailyMissionList.Clear();
				dm.myDailyMissionList.AddRange(held);
			}
		}
	}
}
