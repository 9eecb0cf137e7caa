using Battle;
using Xunit;

namespace Game.Tests
{
	// BattleSkillEffectData: an effect a skill leaves on its targets, its turns to live and its stat
	// change on the fighter.
	public class BattleSkillEffectDataTests
	{
		[Fact]
		public void AttackBuffLastsItsTurnsFromTheNextTurnOnThenWearsOff()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				battle.Add(T3Battle.Monster(9351), false, 0);

				// War Cry: attack +50% on the caster for 2 turns.
				battle.Cast(hero, BaseBehaviour.infoManager.infoSkillMap[9352], hero);
				BattleSkillEffectData buff = hero.status.GetActiveSkillEffectData(SkillEffectType.Atk);

				Assert.Equal(465f, hero.status.atk.sum);
				Assert.Equal(2, buff.ttl);
				// The turn it was cast in does not count.
				hero.OnTurnEnd(true);
				Assert.Equal(2, buff.ttl);

				battle.NextTurn();
				hero.OnTurnEnd(true);
				Assert.Equal(1, buff.ttl);
				Assert.Equal(465f, hero.status.atk.sum);

				battle.NextTurn();
				hero.OnTurnEnd(true);
				Assert.False(hero.status.HasActiveSkillEffect(SkillEffectType.Atk));
				Assert.Equal(310f, hero.status.atk.sum);
			}
		}
	}
}
