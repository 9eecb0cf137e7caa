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
			// A null skill falls back to basicAttackSkill, so an attack always has a skill.
			base.Set(command, infoSkill ?? basicAttackSkill, skillLevel);
		}

		public override bool isLocked { get { return false; } }
		public override bool isSealed { get { return false; } }
	}
	
	[Serializable]
	public class BattleCardSkillData : BattleSkillData
	{
		[SerializeField]
		private Data.Card m_card = null;
		public Data.Card card { get { return m_card; } }

		[SerializeField]
		private Info.InfoCard m_infoCard = null;
		public Info.InfoCard infoCard { get { return m_infoCard; } }
		
		[SerializeField]
		private SecureTypeForUnity.SecureInt m_attrType = 0;
		public AttrType attrType { get { return (AttrType)(int)m_attrType; } }

		/// <summary>
		/// A card slot counts as unequipped only when no card is set.
		/// </summary>
		public override bool notEquipped { get { return (m_card == null); } }
		
		/// <summary>
		/// With a null card, only the card is cleared; the info card, attribute and skill stay from
		/// the previous Set.
		/// </summary>
		public void Set(Command command, Data.Card card)
		{
			m_card = card;
			
			if(card)
			{
				m_infoCard = infoManager.infoCardMap[card.icsn];
				// Attribute is 0 when the card's info entry is missing.
				m_attrType = m_infoCard != null ? (int)m_infoCard.attrtype : 0;
				
				Info.InfoSkill infoSkill = infoManager.infoSkillMap[card.issn];
				Set(command, infoSkill, card.skill_lv);
			}
		}
	}
	
	[Serializable]
	public class BattleItemSkillData : BattleSkillData
	{
		private Info.InfoItem m_infoItem = null;
		public Info.InfoItem infoItem { get { return m_infoItem; } }
		
		private SecureTypeForUnity.SecureInt m_iisn = 0;

		/// <summary>
		/// The item's effect value is a skill sn, used at that skill's minimum level. An unknown
		/// item clears the data.
		/// </summary>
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

		/// <summary>
		/// Unusable with no items left, whatever the base rules say.
		/// </summary>
		public override bool canUse { get { if(itemCount < 1) return false; return base.canUse; } }
		public override bool notEquipped
		{ get
		{
			// Reported unequipped only when out of stock and not yet used.
			return !m_used && itemCount < 1;
		}}

		public override bool isLocked { get { return false; } }
		public override bool isSealed { get { return false; } }
	}
}
