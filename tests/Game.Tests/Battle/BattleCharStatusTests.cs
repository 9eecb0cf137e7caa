using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Battle;
using Info;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// BattleCharStatus: what a skill's hit does to its targets, in the order BattleManager.UseSkill
	// applies it (targets, hit roll, damage), and the battle statistics it counts.
	// A whole battle cannot run in the stand-in: its field, the fighters' slots and the turn bar's items
	// come from the map and battle UI prefabs, which load as blank placeholders.
	public class BattleCharStatusTests
	{
		[Fact]
		public void HitDealsAttackTimesRateMinusDefenceAndCountsForTheAttackersSide()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);

				// The hero's plain attack (rate 1): attack 310 (100/110/50/50 with its cards), less
				// the goblin's defence 10.
				battle.Hit(hero, Command.Attack, goblin);
				// The goblin's Claw (rate 1.5, +20) on the earth hero: 50 in each element, fire
				// halved and air doubled against earth, less the hero's defence 50.
				battle.Hit(goblin, Command.Smash, hero);

				Assert.True(goblin.status.isHit);
				Assert.Equal(700, goblin.status.hp);
				Assert.Equal(590 - 175, hero.status.hp);
				BattleStatistics statistics = battle.battleStatistics;
				Assert.Equal(1, statistics.Get(BattleStatistics.Type.PlayerHitCount));
				Assert.Equal(1, statistics.Get(BattleStatistics.Type.EnemyHitCount));
				Assert.Equal(107, statistics.Get(BattleStatistics.Type.PlayerFireDamageAmount));
				Assert.Equal(87, statistics.Get(BattleStatistics.Type.EnemyAirDamageAmount));
				Assert.Equal(1, statistics.Get(BattleStatistics.Type.HitByCount, 9351));
			}
		}

		[Fact]
		public void ReflectionHurtsTheAttackerAndAMissDealsNothing()
		{
			using (var battle = T3Battle.Start())
			{
				BattleCharCtrl hero = battle.Add(BaseBehaviour.dataManager.myCharacterMap[1], true, 0);
				BattleCharCtrl goblin = battle.Add(T3Battle.Monster(9351), false, 0);
				// Thorn Skin: the goblin reflects 25% of the damage it takes.
				battle.Cast(goblin, BaseBehaviour.infoManager.infoSkillMap[9353], goblin);

				battle.Hit(hero, Command.Attack, goblin);

				Assert.Equal(700, goblin.status.hp);
				Assert.Equal(590 - 75, hero.status.hp);
				Assert.Equal(75, battle.battleStatistics.Get(BattleStatistics.Type.EnemyTotalDamageAmount));

				// With the battle table's miss rate at 1 every attack misses; the next turn's refresh
				// clears the last hit's flags.
				BaseBehaviour.infoManager.infoBattle.minMissRate = 1;
				BaseBehaviour.infoManager.infoBattle.maxMissRate = 1;
				goblin.status.Refresh(false);
				battle.Hit(hero, Command.Attack, goblin);

				Assert.True(goblin.status.isMissed);
				Assert.False(goblin.status.damaged);
				Assert.Equal(700, goblin.status.hp);
				Assert.Equal(1, battle.battleStatistics.Get(BattleStatistics.Type.PlayerMissCount));
			}
		}
	}

	// A battle as the map and the battle manager set it up: the fighters stand in the player's and the
	// enemy's slots and are set from their Character data (BattleManager.SetupBattleCharCtrls), with
	// the tables the battle reads loaded from data/t3. Disposing takes the rows and the objects away.
	sealed class T3Battle : BattleManager, IDisposable
	{
		TestRows m_rows;

		public override BattleType battleType { get { return BattleType.Simulator; } }

		public static T3Battle Start()
		{
			GameFixture.LoadTablesAndUser();
			// After the login the startup checks find the tutorial complete (UserUtil.CheckStartup).
			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.None) BaseBehaviour.tutorialManager.TutorialStartup();
			var im = BaseBehaviour.infoManager;
			// InfoManager loads each table into the map it keeps under the table's name.
			var byName = GameFixture.Field<Dictionary<string, IJsonClassMap>>(im, "m_infoMapByName");
			TestRows rows = new TestRows().Load(byName["InfoBattle"], "t3/InfoBattle").Load(im.infoCharacterMap, "t3/InfoCharacter")
				.Load(im.infoSkillMap, "t3/InfoSkill").Load(im.infoSkillEffectMap, "t3/InfoSkillEffect");
			T3Battle battle = new GameObject("T3Battle").AddComponent<T3Battle>();
			battle.m_rows = rows;
			return battle;
		}

		public BattleCharCtrl Add(Data.Character character, bool player, int position)
		{
			BattleCharCtrl ctrl = new GameObject((player ? "Player" : "Enemy") + (position + 1)).AddComponent<BattleCharCtrl>();
			(player ? m_playerCharCtrls : m_enemyCharCtrls)[position] = ctrl;
			m_allPartyCharCtrls.Clear();
			m_allPartyCharCtrls.AddRange(m_playerCharCtrls.Where(c => c));
			m_allEnemyCharCtrls.Clear();
			m_allEnemyCharCtrls.AddRange(m_enemyCharCtrls.Where(c => c));
			m_allCharCtrls.Clear();
			m_allCharCtrls.AddRange(m_allPartyCharCtrls);
			m_allCharCtrls.AddRange(m_allEnemyCharCtrls);
			ctrl.Set(character, null, Color.black);
			ctrl.battlePosition = position;
			return ctrl;
		}

		// A damage skill's use as UseSkill resolves it: its targets, the hit roll, then the damage.
		public void Hit(BattleCharCtrl attacker, Command command, BattleCharCtrl target)
		{
			InfoSkill infoSkill = attacker.GetInfoSkill(command);
			List<BattleCharCtrl> targets = GetSkillTargets(attacker, infoSkill, target);
			foreach (BattleCharCtrl t in targets) t.status.CheckHit(attacker, infoSkill);
			foreach (BattleCharCtrl t in targets) t.status.ApplySkill(attacker, infoSkill);
		}

		// A skill's effects as UseSkill adds them to each effect's targets.
		public void Cast(BattleCharCtrl caster, InfoSkill infoSkill, BattleCharCtrl target)
		{
			List<BattleCharCtrl> targets = GetSkillTargets(caster, infoSkill, target);
			foreach (InfoSkillEffect effect in Util.SkillUtil.GetInfoSkillEffects(infoSkill).Where(e => e))
				foreach (BattleCharCtrl t in GetSkillEffectTargets(caster, infoSkill, effect, target, targets))
					t.status.AddSkillEffect(caster, infoSkill, 1, effect);
		}

		// The turn counter moves on as GoNextTurn moves it.
		public void NextTurn() { m_turnCount += 1; }

		public bool enemyPartyAlive { get { return IsEnemyPartyAlive(); } }
		public bool playerPartyAlive { get { return IsPlayerPartyAlive(); } }

		// The turn bar of the battle UI with its nine slots, as the battle UI prefab holds it.
		public BattleUI_Turn TurnBar()
		{
			GameObject go = new GameObject("Turn");
			go.SetActive(false);
			BattleUI_Turn bar = go.AddComponent<BattleUI_Turn>();
			BattleUI_TurnItem[] items = new BattleUI_TurnItem[9];
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = FrameLoop.CreateSceneObject("Item" + i, typeof(BattleUI_TurnItem)).GetComponent<BattleUI_TurnItem>();
				items[i].transform.parent = go.transform;
				// The portrait (a UIAdvTexture in the prefab) is left out.
				typeof(BattleUI_TurnItem).GetField("m_thumbnail", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(items[i], null);
			}
			typeof(BattleUI_Turn).GetField("m_items", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bar, items);
			go.transform.parent = transform;
			go.SetActive(true);
			return bar;
		}

		public void Dispose()
		{
			foreach (BattleCharCtrl ctrl in m_allCharCtrls) DestroyImmediate(ctrl.gameObject);
			DestroyImmediate(gameObject);
			m_rows.Dispose();
		}

		// Monsters come as Character data from the server (a mission's phase monsters).
		public static Data.Character Monster(int uhsn)
		{
			var map = new Data.CharacterMap();
			Assert.True(map.Load(TestRows.Text("t3/Character")));
			return map[uhsn];
		}
	}
}
