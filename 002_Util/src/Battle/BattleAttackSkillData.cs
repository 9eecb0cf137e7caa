/*
 * Skill slot for the plain attack: a null skill falls back to basicAttackSkill, and the slot is
 * never locked or sealed.
 */
using System;
using UnityEngine;
using Battle;

namespace Battle
{
	[Serializable]
	public class BattleAttackSkillData : BattleSkillData
	{
		public override void Set(Command command, Info.InfoSkill infoSkill, int skillLevel)
		{
			base.Set(command, infoSkill ?? basicAttackSkill, skillLevel);
		}

		public override bool isLocked { get { return false; } }
		public override bool isSealed { get { return false; } }
	}
}
