/*
 * Skill slot backed by an item. Set looks up the item by id, then uses the item's effect value as
 * a skill id at that skill's minimum level. An unknown item clears the slot. Each access to canUse
 * and notEquipped reads the current item count again.
 */
using System;
using UnityEngine;
using Battle;

namespace Battle
{
	[Serializable]
	public class BattleItemSkillData : BattleSkillData
	{
		private Info.InfoItem m_infoItem = null;
		public Info.InfoItem infoItem { get { return m_infoItem; } }
		
		private SecureTypeForUnity.SecureInt m_iisn = 0;

		public void Set(Command command, int iisn)
		{
			this.command = command;
			m_iisn = iisn;
			m_infoItem = infoManager.infoItemMap[m_iisn];
			
			if(m_infoItem)
			{
				Info.InfoSkill infoSkill = infoManager.infoSkillMap[(int)m_infoItem.itemeffect_val];
				int skillLevel = Info.InfoSkill.Get_lv_min(infoSkill);
				Set(command, infoSkill, skillLevel);
			}
			else
			{
				Clear();
			}
		}

		public int itemCount
		{ get
		{
			return Util.ItemShopUtil.GetItemCount(m_iisn);
		}}

		public override bool canUse { get { if(itemCount < 1) return false; return base.canUse; } }
		public override bool notEquipped
		{ get
		{
			// While m_used is set, the slot stays equipped even with no items left.
			return !m_used && itemCount < 1;
		}}

		public override bool isLocked { get { return false; } }
		public override bool isSealed { get { return false; } }
	}
}
