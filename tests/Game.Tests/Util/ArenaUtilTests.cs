using System.Linq;
using Data.Arena;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// ArenaUtil: the arena season running now and the grade a player's ranking earns.
	public class ArenaUtilTests
	{
		[Fact]
		public void CurrentSeasonIsTheOneWhoseWindowHoldsNow()
		{
			GameFixture.LoadTablesAndUser();
			// Only the test's seasons (the server's current one is put back after).
			var seasons = BaseBehaviour.infoManager.infoArenaMap;
			var serverSeasons = seasons.ToList();
			seasons.Clear();
			using (new TestRows().Undo(() => { foreach (var season in serverSeasons) seasons[season.Key] = season.Value; }).Load(seasons, "t2/InfoArena"))
			{
				Assert.Equal(902, ArenaUtil.GetCurrentSeason());

				BaseBehaviour.infoManager.infoArenaMap.Remove(902);

				Assert.Null(ArenaUtil.GetInfoCurrentSeason());
				Assert.Equal(0, ArenaUtil.GetCurrentSeason());
			}
		}

		[Fact]
		public void GradeIsTheFirstWhoseRankOrShareCapHoldsThePlayer()
		{
			GameFixture.LoadTablesAndUser();
			ArenaRecord record = BaseBehaviour.dataManager.myArenaRecord;
			using (OnlyTestGrades().Load(BaseBehaviour.infoManager.infoArenaMap, "t2/InfoArena").Keep(record))
			{
				// As the login answer's arena record is taken in and the arena tab shows its grade.
				var loaded = new ArenaRecord();
				Assert.True(loaded.Load(TestRows.Text("t2/ArenaRecord")));
				record.CopyFrom(loaded);
				Assert.Equal(901, ArenaUtil.GetRankingGrade(record).iagsn);

				record.rank = 40;
				record.rank_ratio = 0.237f;
				Assert.Equal(903, ArenaUtil.GetRankingGrade(record).iagsn);
				record.rank_ratio = 0.05f;
				Assert.Equal(902, ArenaUtil.GetRankingGrade(record).iagsn);
				record.rank_ratio = 0.5f;
				Assert.Equal(904, ArenaUtil.GetRankingGrade(record).iagsn);
			}
		}

		[Fact]
		public void RankingIsAskedOnceWhileARequestIsOnItsWay()
		{
			GameFixture.LoadTablesAndUser();
			using (new TestRows().Load(BaseBehaviour.infoManager.infoArenaMap, "t2/InfoArena"))
			{
				// As the arena tab asks for the rankings; a second ask before the server answers is dropped.
				int loads = 0;
				ArenaUtil.GetArenaRanking(true, 0, 0, result => loads++);
				ArenaUtil.GetArenaRanking(true, 0, 0, result => loads++);
				FrameLoop.Run(900, () => !ArenaUtil.m_isLoading);

				Assert.False(ArenaUtil.m_isLoading);
				Assert.Equal(1, loads);
				Assert.Equal(0, ArenaUtil.myTotalRanking);
			}
		}

		// Only the test's grades (the server's are put back after).
		static TestRows OnlyTestGrades()
		{
			var grades = BaseBehaviour.infoManager.infoArenaGradeMap;
			var serverGrades = grades.ToList();
			grades.Clear();
			return new TestRows().Undo(() => { foreach (var grade in serverGrades) grades[grade.Key] = grade.Value; }).Load(grades, "t2/InfoArenaGrade");
		}

		[Fact]
		public void TutorialOrUnrankedPlayerGetsTheLastGrade()
		{
			GameFixture.LoadTablesAndUser();
			using (OnlyTestGrades())
			{
				Assert.Equal(904, ArenaUtil.GetRankingGrade(true, 1, 0.001f).iagsn);
				Assert.Equal(904, ArenaUtil.GetRankingGrade(new ArenaSeasonResult(902, 0, 0, 0, 0, 0, 3, 0.001f)).iagsn);
				Assert.Equal(901, ArenaUtil.GetRankingGrade(new ArenaSeasonResult(902, 0, 0, 0, 3, 0, 3, 0.001f)).iagsn);
			}
		}
	}
}
