using Battle;
using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// BattleUtil: a skill's direct-hit effects on the attack range, the counter attribute, the saved
	// auto mode.
	public class BattleUtilTests
	{
		[Fact]
		public void DirectHitEffectsAddToOrTakeFromTheSkillsAttackInTheirAttribute()
		{
			GameFixture.LoadTablesAndUser();
			var im = BaseBehaviour.infoManager;
			using (new TestRows().Load(im.infoSkillMap, "t1/InfoSkill").Load(im.infoSkillEffectMap, "t1/InfoSkillEffect"))
			{
				// As BattleSkillData sums Flame Cut's effects at skill level 2 on the hero's attack
				// (fire 110): a fire direct hit of 20% + 10, the same as a deflation, and an attack
				// buff that is no direct hit.
				InfoSkill skill = im.infoSkillMap[9403];
				AttrValueSet atk = CharacterUtil.GetTotalAtk(CharacterUtil.GetMainCharacter());

				AttrRangeSet hit = BattleUtil.GetEffectAtk(atk, SkillUtil.GetInfoSkillEffect1(skill), 2);
				AttrRangeSet deflation = BattleUtil.GetEffectAtk(atk, SkillUtil.GetInfoSkillEffect2(skill), 2);
				AttrRangeSet buff = BattleUtil.GetEffectAtk(atk, SkillUtil.GetInfoSkillEffect3(skill), 2);

				Assert.Equal(32f, (float)hit.fire.min, 3);
				Assert.Equal(32f, (float)hit.fire.max, 3);
				Assert.Equal(0f, (float)hit.earth.max);
				Assert.Equal(-32f, (float)deflation.fire.min, 3);
				Assert.Equal(0f, (float)buff.fire.max);
			}
		}

		[Fact]
		public void CounterAttributeIsTheOneStrongAgainstTheTarget()
		{
			// Fire beats earth, water beats fire, earth beats air, air beats water (IsUp).
			Assert.Equal(AttrType.Fire, BattleUtil.GetCounterAttrType(AttrType.Earth));
			Assert.Equal(AttrType.Water, BattleUtil.GetCounterAttrType(AttrType.Fire));
			Assert.Equal(AttrType.Earth, BattleUtil.GetCounterAttrType(AttrType.Air));
			Assert.Equal(AttrType.Air, BattleUtil.GetCounterAttrType(AttrType.Water));
			Assert.Equal(AttrType.None, BattleUtil.GetCounterAttrType(AttrType.None));
		}

		[Fact]
		public void AutoModeTurnedOnIsNotKeptForPvP()
		{
			GameFixture.LoadTablesAndUser();
			try
			{
				BattleUtil.SetAutoMode(BattleType.Mission, true);
				BattleUtil.SetAutoMode(BattleType.PvP, true);

				Assert.True(BattleUtil.GetAutoMode(BattleType.Mission));
				Assert.False(BattleUtil.GetAutoMode(BattleType.PvP));
			}
			finally
			{
				BattleUtil.SetAutoMode(BattleType.Mission, false);
			}
		}
	}
}
