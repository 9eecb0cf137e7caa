using Battle;
using Util;
using Xunit;

namespace Game.Tests
{
	// SkillUtil: a card's skill text with its numbers at the card's skill level, and which side a skill aims at.
	public class SkillUtilTests
	{
		[Fact]
		public void SkillTextShowsTheEffectNumbersAtTheCardsSkillLevel()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoCardMap, "t1/InfoCard").Load(im.infoSkillMap, "t1/InfoSkill")
				.Load(im.infoSkillEffectMap, "t1/InfoSkillEffect"))
			{
				// As the card screens show a War Cry card whose skill is at level 2.
				Data.Card card = CardUtil.CreateCardByInfoSN(9503, 1, 0, 2);

				Assert.Equal("War Cry", CardUtil.GetSkillName(card));
				Assert.Equal("Attack +20 and +25% for 3 turns, 40% chance to stun. Cooldown 3.",
					CardUtil.GetSkillDescription(card));
			}
		}

		[Fact]
		public void EnemySkillsAimAtLivingEnemiesAndHealsAtLivingFriends()
		{
			GameFixture.LoadTablesAndUser();
			// The start data's first card skill hits one enemy, as BattleManager's auto mode asks of it.
			var oneEnemy = BaseBehaviour.infoManager.infoSkillMap[101];

			Assert.True(SkillUtil.IsTargetEnemy(oneEnemy));
			Assert.True(SkillUtil.IsTargetAlive(oneEnemy));
			Assert.False(SkillUtil.IsTargetParty(oneEnemy));
			Assert.True(SkillUtil.IsTargetEnemy(SkillTargetType.AllEnemy) && SkillUtil.IsTargetAlive(SkillTargetType.AllEnemy));
			Assert.True(SkillUtil.IsTargetParty(SkillTargetType.OneParty) && SkillUtil.IsTargetAlive(SkillTargetType.OneParty));
			Assert.True(SkillUtil.IsTargetParty(SkillTargetType.AllDeadParty) && SkillUtil.IsTargetDead(SkillTargetType.AllDeadParty));
		}
	}
}
