using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Util;
using Xunit;

namespace Game.Tests
{
	// CardUtil: the card rules of the card screens (level from exp, the previewed card's stats).
	public class CardUtilTests
	{
		[Fact]
		public void GrowthPreviewTakesTheLevelTheExpReachesInTheLevelTable()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new T1Rows().Load(im.infoCardLevelMap, "InfoCardLevel")
				.Load(im.infoCardGrowthRateMap, "InfoCardGrowthRate")
				.Load(im.infoCardMaxStrengthenMap, "InfoCardMaxStrengthen"))
			{
				// As CardGrowthUI previews the base card (Strike, rarity 1, exp 0) after 120 exp of
				// material cards: the level the sum reaches, then the card at that level.
				Data.Card baseCard = BaseBehaviour.dataManager.myCardMap[1];
				int level = CardUtil.GetCardLevel(baseCard.exp + 120, 1);
				Data.Card preview = CardUtil.CreateCardByInfoSN(baseCard.icsn, level);

				Assert.Equal(5, level);
				Assert.Equal(6, CardUtil.GetCardLevel(500, 1));
				Assert.Equal(100, preview.exp);
				Assert.Equal(50, preview.atk);
				Assert.Equal(50, preview.hp);
				Assert.Equal(20, preview.level_max);
				Assert.Equal(101, preview.issn);
				Assert.Equal(1, preview.skill_lv);
			}
		}

		[Fact]
		public void RaisedCardStopsAtItsMaxLevelAndKeepsItsRankBonus()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new T1Rows().Load(im.infoCardGrowthRateMap, "InfoCardGrowthRate")
				.Load(im.infoCardMaxStrengthenMap, "InfoCardMaxStrengthen"))
			{
				// Strike is rank 1: its max-level stats (100) plus one rank of 10% of them.
				Data.Card raised = CardUtil.ChangeCardLevel(BaseBehaviour.dataManager.myCardMap[1], 100);

				Assert.Equal(20, raised.level);
				Assert.Equal(110, raised.atk);
				Assert.Equal(110, raised.hp);
				Assert.Equal(1, raised.rank);
			}
		}
	}

	// Rows a test adds from tests/Game.Tests/data/t1/<name>.json, loaded as InfoManager and DataManager
	// load a table or user data (map.Load(text)), and taken out again when the test ends.
	sealed class T1Rows : IDisposable
	{
		readonly List<Action> m_undo = new List<Action>();

		public static string Text(string name)
		{
			return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "t1", name + ".json"));
		}

		public T1Rows Load<TKey, TValue>(Dictionary<TKey, TValue> map, string name)
		{
			var before = new HashSet<TKey>(map.Keys);
			Assert.True(((IJsonClassMap)map).Load(Text(name)));
			foreach (TKey key in map.Keys.Where(k => !before.Contains(k)).ToList())
			{
				m_undo.Add(() => map.Remove(key));
			}
			return this;
		}

		public T1Rows Undo(Action undo)
		{
			m_undo.Add(undo);
			return this;
		}

		public void Dispose()
		{
			foreach (Action undo in m_undo)
			{
				undo();
			}
		}
	}
}
