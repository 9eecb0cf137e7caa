/*
 * Records a battle as tab-separated text, one record per line. It starts with a version header,
 * then holds the rosters, turn starts and ends, hp changes, commands, skills, skill effects and
 * combined damage/heal amounts. Each Add method appends to one StringBuilder. ToString builds the
 * string again only after a change, and can gzip-compress it through GZipUtil.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Info;
using Data;
using Battle;
using Util;

namespace Battle
{
	[Serializable]
	public class BattleHistory :NullCheck
	{
		public enum BattleHistoryType
		{
			Version,
			PlayerCharacter,
			PlayerCard,
			EnemyCharacter,
			EnemyCard,
		}

		StringBuilder m_historySB = new StringBuilder();
		/// <summary>
		/// Last hp logged per character uid, so AddStatus writes only the characters whose hp
		/// changed.
		/// </summary>
		SafeDictionary<int, int> m_hpCache = new SafeDictionary<int, int>();

		/// <summary>
		/// Starts true so the first ToString builds the text.
		/// </summary>
		bool m_changed = true;
		string m_toString = string.Empty;

		public BattleHistory()
		{
			m_historySB.Append(BattleHistoryType.Version).Append('\t').AppendLine(GameManager.version);
		}
		
		public static InfoManager infoManager { get { return InfoManager.instance; } }
		public static DataManager dataManager { get { return DataManager.instance; } }
		public static BattleManager battleManager { get { return BattleManager.currentInstance; } }

		/// <summary>
		/// Writes "pc" and "ec" lines of uid|ihsn|level entries, one per slot. An empty, unset or
		/// characterless player slot is written as 0|0|0 so entry positions match slots. Enemy
		/// slots are checked only for a missing character.
		/// </summary>
		public void SetCharacters(List<BattleCharCtrl> playerCharCtrls, List<BattleCharCtrl> enemyCharCtrls)
		{
			m_changed = true;

			m_historySB.Append("pc");
			foreach(BattleCharCtrl playerCharCtrl in playerCharCtrls)
			{
				if(!playerCharCtrl || !playerCharCtrl.isSetup || !playerCharCtrl.character)
				{
					m_historySB.Append("\t0|0|0");
					continue;
				}

				Character character = playerCharCtrl.character;
				m_historySB.AppendFormat("\t{0}|{1}|{2}", playerCharCtrl.uid, character.ihsn, character.level);
			}
			m_historySB.AppendLine();

			m_historySB.Append("ec");
			foreach(BattleCharCtrl enemyCharCtrl in enemyCharCtrls)
			{
				Character character = enemyCharCtrl.character;
				if(!character)
				{
					m_historySB.Append("\t0|0|0");
					continue;
				}
				
				m_historySB.AppendFormat("\t{0}|{1}|{2}", enemyCharCtrl.uid, character.ihsn, character.level);
			}
			m_historySB.AppendLine();
		}

		/// <summary>
		/// For example, turn 3 gives "ts\t3" at its start and "te\t3" at its end.
		/// </summary>
		public void AddTurn(int turn, bool turnStart)
		{
			m_changed = true;

			m_historySB.Append(turnStart ? "ts\t" : "te\t");
			m_historySB.Append(turn);
			m_historySB.AppendLine();
		}

		/// <summary>
		/// Writes one "hp" line only for characters whose hp differs from the cache, for example
		/// "hp\t12|340\t15|0". No line is written when nothing changed, and m_changed is then left
		/// as it was.
		/// </summary>
		public void AddStatus(List<BattleCharCtrl> battleCharCtrls)
		{
			bool first = true;
			foreach(BattleCharCtrl battleCharCtrl in battleCharCtrls)
			{
				int uid = battleCharCtrl.uid;
				int cacheHp = m_hpCache[uid];
				int hp = battleCharCtrl.status.hp;
				if(cacheHp == hp)
				{
					continue;
				}

				if(first)
				{
					m_historySB.AppendFormat("hp");
					first = false;
				}
				m_historySB.AppendFormat("\t{0}|{1}", uid, hp);
				m_hpCache[battleCharCtrl.uid] = hp;
			}

			if(!first)
			{
				m_historySB.AppendLine();
			}

			m_changed = m_changed || !first;
		}

		/// <summary>
		/// The command enum is formatted by its name, for example "c\t12\tAttack\t15".
		/// </summary>
		public void AddCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target)
		{
			m_changed = true;
			m_historySB.AppendFormat("c\t{0}\t{1}\t{2}", attacker.uid, command, target.uid);
			m_historySB.AppendLine();
		}

		/// <summary>
		/// A null skill writes nothing. Target uids are joined by '|', for example
		/// "s\t12\t305\t2\t15|16"; an empty target list leaves the line ending in a tab.
		/// </summary>
		public void AddSkill(BattleCharCtrl attacker, InfoSkill infoSkill, int skillLevel, List<BattleCharCtrl> skillTargets)
		{
			if(!infoSkill) return;
			
			m_changed = true;
			m_historySB.AppendFormat("s\t{0}\t{1}\t{2}\t", attacker.uid, infoSkill.sn, skillLevel);
			bool first = true;
			foreach(BattleCharCtrl skillTarget in skillTargets)
			{
				m_historySB.AppendFormat(first ? "{0}" : "|{0}", skillTarget.uid);
				first = false;
			}
			m_historySB.AppendLine();
		}

		public void AddSkillEffect(BattleCharCtrl attacker, InfoSkillEffect infoSkillEffect, int skillLevel, List<BattleCharCtrl> skillEffectTargets)
		{
			if(!infoSkillEffect) return;
			
			m_changed = true;
			m_historySB.AppendFormat("se\t{0}\t{1}\t{2}\t", attacker.uid, infoSkillEffect.sn, skillLevel);
			bool first = true;
			foreach(BattleCharCtrl skillEffectTarget in skillEffectTargets)
			{
				m_historySB.AppendFormat(first ? "{0}" : "|{0}", skillEffectTarget.uid);
				first = false;
			}
			m_historySB.AppendLine();
		}

		/// <summary>
		/// Logs damagedAmount + healedAmount per character and skips those whose sum is 0, for
		/// example "dhp\t15|-120". No line is written when every sum is 0.
		/// </summary>
		public void AddDHP(List<BattleCharCtrl> battleCharCtrls)
		{
			bool first = true;
			foreach(BattleCharCtrl battleCharCtrl in battleCharCtrls)
			{
				int uid = battleCharCtrl.uid;
				int dhp = battleCharCtrl.status.damagedAmount + battleCharCtrl.status.healedAmount;
				if(dhp == 0)
				{
					continue;
				}
				
				if(first)
				{
					m_historySB.AppendFormat("dhp");
					first = false;
				}
				m_historySB.AppendFormat("\t{0}|{1}", uid, dhp);
			}

			if(!first)
			{
				m_historySB.AppendLine();
			}

			m_changed = m_changed || !first;
		}

		void Restore(string history)
		{
			Restore();
		}

		void Restore()
		{
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Only the plain string is cached; the compress path compresses it again on each call.
		/// </summary>
		public string ToString(bool compress)
		{
			if(m_changed)
			{
				m_toString = m_historySB.ToString();
				m_changed = false;
			}

			return compress ? GZipUtil.Compress(m_toString) : m_toString;
		}
	}
}
