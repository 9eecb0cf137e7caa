/*
 * Skill slot backed by a card. Set(command, card) stores the card, looks up the card's info and
 * its skill through infoManager by the card's ids, and passes the skill at the card's skill level
 * to the base Set. The slot counts as not equipped while no card is stored.
 */
using System;
using UnityEngine;
using Battle;

namespace Battle
{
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

		public override bool notEquipped { get { return (m_card == null); } }
		
		public void Set(Command command, Data.Card card)
		{
			m_card = card;
			
			if(card)
			{
				m_infoCard = infoManager.infoCardMap[card.icsn];
				// The attribute is 0 when the card info lookup returns null.
				m_attrType = m_infoCard != null ? (int)m_infoCard.attrtype : 0;
				
				Info.InfoSkill infoSkill = infoManager.infoSkillMap[card.issn];
				Set(command, infoSkill, card.skill_lv);
			}
		}
	}
}
