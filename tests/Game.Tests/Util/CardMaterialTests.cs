using Util;
using Xunit;

namespace Game.Tests
{
	// The rules the recipe, awakening, strengthen, evolution and collection screens rest on: which cards a
	// recipe or an awakening takes, what the next step costs, when a collection is complete.
	public class CardMaterialTests
	{
		static TestRows Rows()
		{
			var im = BaseBehaviour.infoManager;
			return new TestRows().Load(im.infoCardMap, "t5/InfoCard").Load(im.infoCardRecipeMap, "t5/InfoCardRecipe")
				.Load(im.infoCardAwakeningMap, "t5/InfoCardAwakening").Load(im.infoCardAwakeningMaterialMap, "t5/InfoCardAwakeningMaterial");
		}

		[Fact]
		public void ARecipeAndAnAwakeningTakeTheCardsTheirRowsAskForInTheirCounts()
		{
			GameFixture.LoadTablesAndUser();
			var dm = BaseBehaviour.dataManager;
			using (var rows = Rows())
			{
				var recipe = BaseBehaviour.infoManager.infoCardRecipeMap[96];
				int before = CompositionUtil.GetAvailableRecipeCnt();
				rows.Load(dm.myCardMap, "t5/Card");

				// Three Pebbles and one Spark make one Golem (two Pebbles and a Spark each); the request names
				// two Pebbles and the Spark.
				Assert.True(CompositionUtil.HaveMForRecipe(recipe));
				Assert.Equal(before + 1, CompositionUtil.GetAvailableRecipeCnt());
				int[][] sns = CardUtil.GetCardRecipeMCardsSNs(recipe);
				Assert.Equal(new[] { 96001, 96002, 0, 0, 0 }, sns[0]);
				Assert.Equal(new[] { 96004, 0, 0, 0, 0 }, sns[1]);

				// Cinder's awakening needs two Sparks: with one it cannot start, with two it can.
				Data.Card cinder = dm.myCardMap[96005];
				Assert.True(CompositionUtil.IsAwakeCard(cinder));
				Assert.False(CompositionUtil.HaveMForAwake(cinder));
				rows.Load(dm.myCardMap, "t5/Card2");
				Assert.True(CompositionUtil.HaveMForAwake(cinder));
				Assert.Equal(before + 2, CompositionUtil.GetAvailableRecipeCnt());
				Assert.Equal(500, CompositionUtil.GetAwakeCost(cinder));
			}
		}

		[Fact]
		public void StrengthenCostsTheGoldOfTheNextRankAndEvolutionTheGoldOfTheRarity()
		{
			GameFixture.LoadTablesAndUser();
			// The server's tables: rank n of rarity 1 costs 100 n, evolution 300 for rarity 1 and 600 for 2.
			Assert.Equal(300, CompositionUtil.GetStrengthenCost(CardUtil.CreateCardByInfoSN(1, 1, 2, 1)));
			Assert.Equal(200, CompositionUtil.GetStrengthenCost(CardUtil.CreateCardByInfoSN(1, 1, 1, 1)));
			Assert.Equal(0, CompositionUtil.GetStrengthenCost(null));
			Assert.Equal(300, CompositionUtil.GetEvolCost(CardUtil.CreateCardByInfoSN(5)));
			Assert.Equal(600, CompositionUtil.GetEvolCost(CardUtil.CreateCardByInfoSN(6)));
		}

		[Fact]
		public void ACollectionIsCompleteOnceEachOfItsCardsWasCollectedAndCountsByAttribute()
		{
			GameFixture.LoadTablesAndUser();
			var dm = BaseBehaviour.dataManager;
			using (var rows = Rows().Load(BaseBehaviour.infoManager.infoCardCollectionMap, "t5/InfoCardCollection")
				.Track(dm.myCardCollectionMap))
			{
				var stones = BaseBehaviour.infoManager.infoCardCollectionMap[96];
				int earth = CardUtil.GetCardCollectionAttrCnt(AttrType.Earth);

				CardUtil.AddCardCollection(9601);
				Assert.False(CardUtil.IsCompleteCardCollection(stones));
				CardUtil.AddCardCollection(9603);
				CardUtil.AddCardCollection(9603);
				Assert.True(CardUtil.IsCompleteCardCollection(stones));
				Assert.False(CardUtil.GotRewardCardCollection(stones));
				Assert.Equal(earth + 2, CardUtil.GetCardCollectionAttrCnt(AttrType.Earth));
				Assert.Same(stones, CardUtil.GetCardCollectionByICSN(9603));

				// A card the collection does not show (is_collection N) is kept but not counted.
				int fire = CardUtil.GetCardCollectionAttrCnt(AttrType.Fire);
				CardUtil.AddCardCollection(9605);
				Assert.True(dm.myCardCollectionMap.ContainsKey(9605));
				Assert.Equal(fire, CardUtil.GetCardCollectionAttrCnt(AttrType.Fire));
			}
		}
	}
}
