/*
 * Builds a short battle log by hand on a T3Battle with the hero and the goblin, then checks every
 * line of the resulting text and that the compressed text decompresses back to the same string.
 */
using System.Collections.Generic;
using Battle;
using Info;
using Util;
using Xunit;

namespace Game.Tests
{
	// BattleHistory: the log of a battle sent to the server with its result, one tab-separated record a
	// line.
	public class BattleHistoryTests
	{
		[Fact]
		public void EachEventIsOneTabSeparatedLineAndTheLogIsSentCompressed()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);
				InfoSkill thornSkin = BaseBehaviour.infoManager.infoSkillMap[9353];
				// Fighters appear in the records by uid, so the expected lines are built from
				// these runtime values rather than fixed numbers.
				int h = hero.uid, g = goblin.uid;
				var history = new BattleHistory();

				history.SetCharacters(battle.allPartyCharCtrls, battle.allEnemyCharCtrls);
				history.AddTurn(1, true);
				history.AddStatus(battle.allCharCtrls);
				history.AddCommand(goblin, Command.Spell, goblin);
				history.AddSkill(goblin, thornSkin, 1, new List<BattleCharCtrl> { goblin });
				// The effect record lists its targets joined by '|' in the order of this list,
				// goblin then hero; 9362 in the expected line is the effect id that
				// GetInfoSkillEffect1 gives for this skill.
				history.AddSkillEffect(goblin, Util.SkillUtil.GetInfoSkillEffect1(thornSkin), 1, new List<BattleCharCtrl> { goblin, hero });
				history.AddTurn(1, false);

				// TrimEnd on the whole text means a trailing newline leaves no empty last element,
				// so the split holds the version line plus one line per record.
				string[] lines = history.ToString().TrimEnd().Split('\n');
				Assert.Equal("Version\t" + GameManager.version, lines[0].TrimEnd());
				// The records follow the call order above. The pc and ec lines come from
				// SetCharacters, one per side. The hp line from AddStatus puts each fighter as
				// uid|hp in its own tab-separated field.
				Assert.Equal(new[] {
					"pc\t" + h + "|1|1",
					"ec\t" + g + "|9351|1",
					"ts\t1",
					"hp\t" + h + "|590\t" + g + "|1000",
					"c\t" + g + "\tSpell\t" + g,
					"s\t" + g + "\t9353\t1\t" + g,
					"se\t" + g + "\t9362\t1\t" + g + "|" + h,
					"te\t1" }, System.Array.ConvertAll(lines[1..], l => l.TrimEnd()));
				// ToString(true) gives the compressed form as a string, and GZipUtil.Decompress
				// must restore exactly the plain ToString() text.
				Assert.Equal(history.ToString(), GZipUtil.Decompress(history.ToString(true)));
			}
		}
	}
}
