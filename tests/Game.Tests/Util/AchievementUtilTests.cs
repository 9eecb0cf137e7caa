using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
			var held = new Data.Achieve();
			held.CopyFrom(dm.myAchieve);
			int apt = dm.myUser.apt;
			using (new T2Rows().Load(BaseBehaviour.infoManager.infoAchievementMap, "InfoAchievement").Track(dm.myAchieveCompleteMap)
				.Undo(() => { dm.myAchieve.CopyFrom(held); dm.myUser.apt = apt; }))
			{
				// As a battle or shop screen hands on the answer's achievement results.
				var results = new Data.AchieveDataMap();
				Assert.True(results.Load(T2Rows.Text("AchieveData")));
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
			using (new T2Rows().Load(BaseBehaviour.infoManager.infoAchievementMap, "InfoAchievement")
				.Load(dm.myAchieveCompleteMap, "AchieveComplete"))
			{
				// 90103 (10 arena wins) is not complete yet, 90101 is.
				dm.myAchieveCompleteMap.Remove(90103);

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
			using (new T2Rows().Load(BaseBehaviour.dataManager.myAchieveCompleteMap, "AchieveComplete"))
			{
				Assert.Equal(new List<int> { 90102, 90103 }, AchievementUtil.GetRecentCompleteAchievement(2));
				Assert.Equal(new List<int> { 90102, 90103, 90101 }, AchievementUtil.GetRecentCompleteAchievement(5));
				Assert.Empty(AchievementUtil.GetRecentCompleteAchievement(0));
			}
		}
	}

	// Rows a t2 test adds from tests/Game.Tests/data/t2/<name>.json, loaded as InfoManager and DataManager load a
	// table or user data (map.Load(text)). When the test ends, every key a tracked map did not hold before is taken
	// out again (also those the code under test added) and the other changes registered with Undo are undone.
	sealed class T2Rows : IDisposable
	{
		readonly List<Action> m_undo = new List<Action>();
		readonly HashSet<object> m_tracked = new HashSet<object>();

		public static string Text(string name)
		{
			return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "t2", name + ".json"));
		}

		public T2Rows Load<TKey, TValue>(Dictionary<TKey, TValue> map, string name)
		{
			Track(map);
			Assert.True(((IJsonClassMap)map).Load(Text(name)));
			return this;
		}

		public T2Rows Track<TKey, TValue>(Dictionary<TKey, TValue> map)
		{
			if (m_tracked.Add(map))
			{
				var before = new HashSet<TKey>(map.Keys);
				m_undo.Add(() =>
				{
					foreach (TKey key in map.Keys.Where(k => !before.Contains(k)).ToList())
					{
						map.Remove(key);
					}
				});
			}
			return this;
		}

		public T2Rows Undo(Action undo)
		{
			m_undo.Add(undo);
			return this;
		}

		public void Dispose()
		{
			for (int i = m_undo.Count - 1; i >= 0; i--)
			{
				m_undo[i]();
			}
		}
	}

	// Sets the server clock (TimeUtil) to a wall-clock time in server time zone 0 for a test, and back after.
	sealed class ServerClock : IDisposable
	{
		static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		readonly int m_gap;
		readonly int m_zone;

		public ServerClock(int year, int month, int day, int hour, int minute)
		{
			m_gap = TimeUtil.now - UnixNow();
			m_zone = (int)Math.Round((TimeUtil.GetNowDateTime(global::DateTimeKind.Server) - TimeUtil.GetNowDateTime(global::DateTimeKind.Utc)).TotalHours);
			TimeUtil.SetServerTime(TimeUtil.DateTime2TimeStamp(new DateTime(year, month, day, hour, minute, 0, System.DateTimeKind.Utc)), 0);
		}

		static int UnixNow()
		{
			return (int)(DateTime.UtcNow - s_epoch).TotalSeconds;
		}

		public void Dispose()
		{
			TimeUtil.SetServerTime(UnixNow() + m_gap, m_zone);
		}
	}
}
