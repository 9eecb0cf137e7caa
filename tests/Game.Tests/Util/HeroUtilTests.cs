using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// HeroUtil: when the hero shop lets a costume of the player's hero be unlocked.
	public class HeroUtilTests
	{
		[Fact]
		public void CostumeUnlocksByTheHerosLevelOnceItsPrerequisiteIsOwned()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			// Two costumes of the player's hero group: 9201 unlocks for gold at hero level 5 (never
			// for soul stones); 9202 is free but needs 9201 first.
			using (new TestRows().Load(im.infoHeroMap, "t1/InfoHero2"))
			{
				InfoHero2 byLevel = im.infoHeroMap[9201];
				InfoHero2 afterIt = im.infoHeroMap[9202];
				Data.Character hero = HeroUtil.GetCharacter(byLevel.ihgsn);
				int level = hero.level;
				try
				{
					Assert.False(HeroUtil.CanUnlockByGold(byLevel));
					Assert.False(HeroUtil.CanUnlock(byLevel));

					hero.level = 5;
					Assert.True(HeroUtil.CanUnlockByGold(byLevel));
					Assert.False(HeroUtil.CanUnlockByCash(byLevel));
					Assert.True(HeroUtil.CanUnlock(byLevel));

					Assert.True(HeroUtil.CanUnlockByGold(afterIt));
					Assert.False(HeroUtil.HaveNeedHero(afterIt));
					Assert.False(HeroUtil.CanUnlock(afterIt));
				}
				finally
				{
					hero.level = level;
				}
			}
		}
	}
}
