using Battle;
using Xunit;

namespace Game.Tests
{
	// BattleSkillData: whether a fighter's skill can be used now, and its cooldown after use.
	public class BattleSkillDataTests
	{
		[Fact]
		public void UsedSkillWaitsOutItsCooldownBeforeItCanBeUsedAgain()
		{
			using (var battle = T3Battle.Start())
			{
				battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);
				// The goblin's ultimate Fury: cooldown 2, ready from the start.
				BattleSkillData fury = goblin.ultimateSkillData;
				Assert.True(fury.canUse);

				// As OnEndCommand marks the skill used and the turn's end starts the cooldown.
				fury.used = true;
				goblin.OnTurnEnd(true);
				Assert.True(fury.isCoolTime);
				Assert.False(fury.canUse);

				battle.NextTurn();
				goblin.OnTurnEnd(true);
				Assert.False(fury.canUse);

				battle.NextTurn();
				goblin.OnTurnEnd(true);
				Assert.True(fury.canUse);
			}
		}
	}
}
