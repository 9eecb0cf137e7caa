using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Daily missions from the Main screen: a cleared mission's reward, receive-all, and the all-complete reward that
	// is not reached while a mission is not cleared; an achievement reached with a reward.
	public class DailyMissionJobTests
	{
		static JToken Answer(string req)
		{
			return JToken.Parse(File.ReadAllText(Path.Combine(GameServer.Program.DefaultDataDir, "answers", req + ".json")));
		}

		[Fact]
		public void AClearedMissionsRewardIsReceivedAndReachesAnAchievement()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_dailyMissionBtn");
			DailyMissionItem first = (DailyMissionItem)Object.FindObjectOfType(typeof(DailyMissionItem));
			Assert.True(first.cleared && !first.received);

			GameFixture.Do("tap DailyMissionItem#0.m_receiveBtn");

			JToken reward = Answer("ReqDMissionReward")[0]["answer"];
			Assert.Equal((int)reward["c_gold"], DataManager.instance.myUser.gold);
			Assert.True(first.received);
			Assert.True(DataManager.instance.myDailyMissionList[0].receiveTime >= Util.TimeUtil.GetResetTime());
			// The achievement the answer reached is complete, with its points.
			Assert.True(DataManager.instance.myAchieveCompleteMap.ContainsKey(1));
			Assert.Equal(10, DataManager.instance.myUser.apt);

			GameFixture.Do("tap DailyMissionPopup.m_closeBtn");
			Assert.Equal(UIManager.State.Main, UIManager.instance.currentState);
		}

		[Fact]
		public void ReceiveAllTakesEveryClearedRewardButNotTheCompleteRewardWhileAMissionIsOpen()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_dailyMissionBtn");
			DailyMissionPopup popup = (DailyMissionPopup)Object.FindObjectOfType(typeof(DailyMissionPopup));
			UIImageButton complete = GameFixture.Field<GameObject>(popup, "m_receiveBtn").GetComponent<UIImageButton>();
			Assert.False(complete.isEnabled);

			GameFixture.Do("tap DailyMissionPopup.m_receiveAllBtn");

			JToken all = Answer("ReqDMissionRewardAll");
			Assert.Equal((int)all["c_gold"], DataManager.instance.myUser.gold);
			Assert.Equal((int)all["c_cash"], DataManager.instance.myUser.cash);
			Assert.True(DataManager.instance.myDailyMissionList[1].receiveTime >= Util.TimeUtil.GetResetTime());
			// The third mission is not cleared: its reward is not received, and the all-complete reward stays out of reach.
			Assert.True(DataManager.instance.myDailyMissionList[2].receiveTime < Util.TimeUtil.GetResetTime());
			Assert.True(DataManager.instance.myDailyMission.complete_time < Util.TimeUtil.GetResetTime());
			Assert.False(complete.isEnabled);
		}
	}
}
