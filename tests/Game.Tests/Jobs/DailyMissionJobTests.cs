using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Daily missions from the Main screen: a cleared mission's reward, receive-all, and the all-complete reward that
	// is not reached while a mission is not cleared; an achievement reached with a reward; the achievement ranking.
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
			// Its banner comes up on the Main screen with its title and description.
			AchievementBanner banner = (AchievementBanner)Object.FindObjectOfType(typeof(AchievementBanner));
			Assert.Equal("First reward", banner.m_TitleLabel.text);
			Assert.Equal("Receive a daily mission reward", banner.m_DescLabel.text);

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

		[Fact]
		public void AnOpenMissionsShortcutLeadsToItsJobWhoseClearReachesTheCompleteReward()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_dailyMissionBtn");
			// The open mission (strengthen a card) has no reward to take yet, but the way to its job.
			DailyMissionItem open = Player.Actions.Find("DailyMissionItem#2").GetComponent<DailyMissionItem>();
			Assert.False(open.cleared);
			Assert.False(GameFixture.Field<GameObject>(open, "m_receiveBtn").activeSelf);
			Assert.Equal("Go to composition", GameFixture.Field<UILabel>(open, "m_shortCutLabel").text);
			Assert.Equal("Screen: CardComposition (CardCompositionUI); popups: none", GameFixture.Do("tap DailyMissionItem#2.m_shortCutBtn"));

			// The growth of the card jobs' test; its answer clears the mission, whose banner comes up after the result.
			GameFixture.Do("tap " + CardJobTests.Card(1));
			GameFixture.Do("tap " + CardJobTests.Card(4));
			GameFixture.Do("tap CardGrowthUI.m_growthBtn");
			GameFixture.Do("wait 150");
			GameFixture.Do("tap GrowthResultUI");
			AchievementBanner banner = (AchievementBanner)Object.FindObjectOfType(typeof(AchievementBanner));
			Assert.Equal("Daily missions cleared(3/3): Strengthen a card", banner.m_TitleLabel.text + ": " + banner.m_DescLabel.text);
			GameFixture.Do("tap HeaderUI.m_backBtn");

			// Every mission is cleared: the all-complete reward (ReqDMissionCompleteReward) is taken, once.
			GameFixture.Do("tap MainUI.m_dailyMissionBtn");
			DailyMissionPopup popup = (DailyMissionPopup)Object.FindObjectOfType(typeof(DailyMissionPopup));
			UIImageButton complete = GameFixture.Field<GameObject>(popup, "m_receiveBtn").GetComponent<UIImageButton>();
			Assert.True(complete.isEnabled);
			GameFixture.Do("tap DailyMissionPopup.m_receiveBtn");
			Assert.Equal((int)Answer("ReqDMissionCompleteReward")["c_gold"], DataManager.instance.myUser.gold);
			Assert.True(DataManager.instance.myDailyMission.complete_time >= Util.TimeUtil.GetResetTime());
			Assert.False(complete.isEnabled);
		}

		// The active ranking rows' nicks, in the order of their ranks.
		static string[] RankingRows()
		{
			return Object.FindObjectsOfType(typeof(AchievementRankingItem)).OfType<AchievementRankingItem>()
				.Where(row => row.gameObject.activeInHierarchy)
				.OrderBy(row => GameFixture.Field<Data.AchievementPoint>(row, "m_ap").rank)
				.Select(row => GameFixture.Field<UILabel>(row, "m_nickLabel").text).ToArray();
		}

		[Fact]
		public void TheRankingRanksTheFriendsByPointsAndShowsTheServersRanking()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_achievementBtn");

			// A category tapped: its achievements listed, with its progress.
			GameFixture.Do("tap AchievementCategoryItem#1");
			Assert.Equal("0 / 1  (0%)", GameFixture.Text("AchievementListPanel.m_progressLabel"));
			Assert.Equal(new[] { "First reward" }, Object.FindObjectsOfType(typeof(AchievementListItem)).OfType<AchievementListItem>()
				.Where(row => row.gameObject.activeInHierarchy).Select(row => GameFixture.Field<UILabel>(row, "m_titleLabel").text).ToArray());

			// The friends' tab (ReqGetFriendAchievementPoint): ranked here by their points, the player's own row marked.
			GameFixture.Do("tap AchievementPopup.m_rankingBtn");
			Assert.Equal(new[] { "Alice", "Bob", "Guest" }, RankingRows());

			// All players (ReqGetAchievementRanking): the server's ranks; the player, without a rank, is told so.
			GameFixture.Do("tap AchievementRankingPopup.m_allTab");
			Assert.Equal(new[] { "Rowan", "Mira", "Tess" }, RankingRows());
			AchievementRankingPopup popup = (AchievementRankingPopup)Object.FindObjectOfType(typeof(AchievementRankingPopup));
			Assert.Equal("No rank", GameFixture.Field<UILabel>(popup, "m_myRankElseLabel").text);
			Assert.Equal("Guest", GameFixture.Field<UILabel>(popup, "m_myNickLabel").text);

			GameFixture.Do("tap AchievementRankingPopup.m_closeBtn");
			Assert.Equal("Screen: Main (MainUI); popups: Achievement_Achievement (AchievementPopup)", GameFixture.Do("wait 1"));
		}
	}
}
