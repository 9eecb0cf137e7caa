/*
 * Base battle component for a character's data. It looks up the sibling BattleCharCtrl and
 * BattleCharStatus on first access, adding them if absent, and exposes the battle manager's UI and
 * field. It sets itself disabled whenever it is enabled.
 */
using System;
using UnityEngine;


namespace Battle
{
	[Serializable]
	public class BattleData : BaseBehaviour
	{
		protected static BattleUI battleUI { get { return battleManager.battleUI; } }
		protected static BattleField battleField { get { return battleManager.battleField; } }
		
		private BattleCharCtrl m_battleCharCtrl = null;
		public BattleCharCtrl battleCharCtrl
		{ get
		{
			// Unity's overloaded null check also treats a destroyed component as null, so a
			// destroyed one is fetched or added again.
			if(m_battleCharCtrl == null)
			{
				m_battleCharCtrl = GetOrAddComponent<BattleCharCtrl>(gameObject);
			}
			return m_battleCharCtrl;
		}}
		
		private BattleCharStatus m_battleStatus = null;
		public BattleCharStatus battleStatus
		{ get
		{
			if(m_battleStatus == null)
			{
				m_battleStatus = GetOrAddComponent<BattleCharStatus>(gameObject);
			}
			return m_battleStatus;
		}}
		
		public BattleCharModelingCtrl modelingCtrl
		{ get
		{
			return battleCharCtrl.modelingCtrl;
		}}

		void OnEnable()
		{
			enabled = false;
		}
	}
}
