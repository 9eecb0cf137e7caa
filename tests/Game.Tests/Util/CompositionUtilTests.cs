using Util;
using Xunit;

namespace Game.Tests
{
	// CompositionUtil: the prices and chances the card growth, strengthen and awaken screens show.
	public class CompositionUtilTests
	{
		[Fact]
		public void StrengthenChanceIsTheAttributeRateForAMaterialOfTheBasesAttribute()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoCardStrengthenChanceMap, "t1/InfoCardStrengthenChance"))
			{
				// As the strengthen screen shows Smash (fire) with Fire Bolt (fire) or Strike (earth).
				Assert.Equal(60, CompositionUtil.GetStrengthenBaseSuccessRate(2, 3));
				Assert.Equal(40, CompositionUtil.GetStrengthenBaseSuccessRate(2, 1));
				Assert.Equal(5, CompositionUtil.GetStrengthenAddSuccessRate(2, 1));
				Assert.Equal(0, CompositionUtil.GetStrengthenBaseSuccessRate(2, 9999));
			}
		}

		[Fact]
		public void GrowthCostRisesWithTheBaseCardsLevelAndTheMaterialCount()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoCardGrowthGoldMap, "t1/InfoCardGrowthGold"))
			{
				// Rarity 1 costs 500 plus 100 a level for each material card.
				Assert.Equal(1700, CompositionUtil.GetGrowthPrice(1, 3, 4));
				Assert.Equal(0, CompositionUtil.GetGrowthPrice(1, 3, 0));
			}
		}

		[Fact]
		public void AwakeningCostsGoldUpToTheChainsLastStep()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoCardMap, "t1/InfoCard").Load(im.infoCardAwakeningMap, "t1/InfoCardAwakening"))
			{
				// Ember awakens into Blaze, the last step of a chain with no third step.
				Data.Card ember = CardUtil.CreateCardByInfoSN(9501);
				Data.Card blaze = CardUtil.CreateCardByInfoSN(9502);

				Assert.True(CompositionUtil.IsAwakeCard(ember));
				Assert.Equal(1000, CompositionUtil.GetAwakeCost(ember));
				Assert.False(CompositionUtil.IsAwakeCard(blaze));
				Assert.True(CardUtil.IsMaxAwaken(blaze));
				Assert.False(CompositionUtil.IsAwakeCard(BaseBehaviour.dataManager.myCardMap[1]));
			}
		}
	}
}
