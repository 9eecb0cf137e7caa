using Util;
using Xunit;

namespace Game.Tests
{
	// GachaUtil: the friend-point gacha's price with the hero group discount.
	public class GachaUtilTests
	{
		[Fact]
		public void FriendPointGachaIsCheaperOnceAHeroOfTheDiscountGroupIsOwned()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			var dm = BaseBehaviour.dataManager;
			// The gacha costs 200 friend points; the Scouts group takes 25% off for its owners.
			using (var rows = new TestRows().Load(im.infoHeroGroupMap, "t1/InfoHeroGroup").Load(im.infoHeroMap, "t1/InfoHero2"))
			{
				Assert.Equal(200, GachaUtil.GetFPGachaPrice());

				rows.Load(dm.myCharacterMap, "t1/Character");

				Assert.Equal(150, GachaUtil.GetFPGachaPrice());
			}
		}
	}
}
