using System.Linq;
using Util;
using Xunit;

namespace Game.Tests
{
	// CardUtil: the card rules of the card screens (level from exp, the previewed card's stats).
	public class CardUtilTests
	{
		[Fact]
		public void GrowthPreviewTakesTheLevelTheExpReachesUpToTheMaxLevelAndKeepsTheRankBonus()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			// The level table is the test's own six rows, in place of the server's.
			var levels = im.infoCardLevelMap.Values.ToList();
			im.infoCardLevelMap.Clear();
			using (new TestRows().Undo(() => levels.ForEach(l => im.infoCardLevelMap[l.lv] = l)).Load(im.infoCardLevelMap, "t1/InfoCardLevel")
				.Load(im.infoCardGrowthRateMap, "t1/InfoCardGrowthRate")
				.Load(im.infoCardMaxStrengthenMap, "t1/InfoCardMaxStrengthen"))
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

				// Strike is rank 1: raised past its max level, its max-level stats (100) plus one rank of 10% of them.
				Data.Card raised = CardUtil.ChangeCardLevel(baseCard, 100);

				Assert.Equal(20, raised.level);
				Assert.Equal(110, raised.atk);
				Assert.Equal(110, raised.hp);
				Assert.Equal(1, raised.rank);
			}
		}
	}
}
