using System.Collections.Generic;
using Battle;
using Info;
using Xunit;

namespace Game.Tests
{
	// BattleTurnCtrl: who acts next, by the time each fighter has left until its turn.
	public class BattleTurnCtrlTests
	{
		[Fact]
		public void FighterWithLeastTimeLeftActsAndEveryoneElsesWaitShrinksByIt()
		{
			using (var battle = T3Battle.Start())
			{
				// Time to the first turn: goblin 80, hero 100, orc 150; a turn takes speed 120, 100, 150.
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				battle.Add(T3Battle.Monster(9351), false, 0);
				battle.Add(T3Battle.Monster(9352), false, 1);
				battle.turnCtrl.Set(battle, battle.TurnBar(), battle.allCharCtrls);

				var order = new List<string>();
				for (int i = 0; i < 5; i++)
				{
					order.Add(battle.currentCharacter.characterName);
					battle.turnCtrl.GoNextTurn();
				}

				Assert.Equal(new[] { "Goblin", "Hero", "Orc", "Hero", "Goblin" }, order);
			}
		}

		[Fact]
		public void SkillCostDelaysTheUsersNextTurnAndAGivenTurnTakesNoTime()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);
				BattleCharCtrl orc = battle.Add(T3Battle.Monster(9352), false, 1);
				battle.turnCtrl.Set(battle, battle.TurnBar(), battle.allCharCtrls);

				// The goblin uses Claw (speed cost 100), as OnEndCommand charges it.
				goblin.status.dSpentTimeBySkill = InfoSkill.Get_d_speed(goblin.GetInfoSkill(Command.Smash));
				battle.turnCtrl.GoNextTurn();

				Assert.Same(hero, battle.currentCharacter);
				Assert.Equal(120 + 100, goblin.status.timeToTurn);
				Assert.Equal(20, hero.status.timeToTurn);

				// The hero gives the orc a turn (GiveTurn): it comes next and no time passes in it.
				battle.turnCtrl.SetExtraTurn(orc);
				battle.turnCtrl.GoNextTurn();
				Assert.Same(orc, battle.currentCharacter);
				Assert.True(battle.turnCtrl.isExtraTurn);
				int goblinWait = goblin.status.timeToTurn;

				battle.turnCtrl.GoNextTurn();
				Assert.False(battle.turnCtrl.isExtraTurn);
				Assert.Equal(goblinWait, goblin.status.timeToTurn);
			}
		}
	}
}
