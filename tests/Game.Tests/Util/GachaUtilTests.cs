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
			using (var rows = new T1Rows().Load(im.infoHeroGroupMap, "InfoHeroGroup").Load(im.infoHeroMap, "InfoHero2"))
			{
				Assert.Equal(200, GachaUtil.GetFPGachaPrice());

				rows.Load(dm.myCharacterMap, "Character");

				Assert.Equal(150, GachaUtil.GetFPGachaPrice());
			}
		}
	}
}
