using System.Reflection;
using Battle;
using Xunit;

namespace Game.Tests
{
	// BattleManager: the monster's choice of command on its auto turn, and when a battle is won or lost.
	public class BattleManagerTests
	{
		[Fact]
		public void MonsterWithoutAnAITableUsesItsSmashByItsRatio()
		{
			using (var battle = T3Battle.Start())
			{
				battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				// The goblin has no AI group; its smash ratio is 100 and its other ratios 0.
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);

				// AutoTurn picks the command with GetRandomCommand.
				MethodInfo pick = typeof(BattleManager).GetMethod("GetRandomCommand", BindingFlags.NonPublic | BindingFlags.Instance);

				Assert.Equal(Command.Smash, pick.Invoke(battle, new object[] { goblin }));
				goblin.smashSkillData.currentCooldown = 1;
				Assert.Equal(Command.Attack, pick.Invoke(battle, new object[] { goblin }));
			}
		}

		[Fact]
		public void BattleIsWonWhenNoEnemyLivesAndLostWhenOnlyFriendsLive()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				// A friend's hero (another user's) fights in the party.
				battle.Add(T3Battle.Monster(9353), true, 1);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);
				BattleCharCtrl orc = battle.Add(T3Battle.Monster(9352), false, 1);
				Assert.True(battle.enemyPartyAlive);
				Assert.True(battle.playerPartyAlive);

				goblin.status.SetDamage(goblin.status.hp);
				Assert.True(battle.enemyPartyAlive);
				orc.status.SetDamage(orc.status.hp);
				Assert.False(battle.enemyPartyAlive);

				hero.status.SetDamage(hero.status.hp);
				Assert.False(battle.playerPartyAlive);
			}
		}
	}
}
