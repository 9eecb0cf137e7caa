/*
 * Adds PvP behaviour on top of BattleManager. During the start animation it spawns two PvP_user
 * panels under the start-animation object: the local user on the left and the enemy on the right.
 * Both panels are destroyed when the start effect closes. m_enemy_nick and m_enemy_iagsn must be
 * set before the animation runs, because the enemy panel reads them.
 */
using UnityEngine;
using Info;
using Util;

namespace Battle
{
	public abstract class PvPBattleManager : BattleManager
	{
		protected string				m_enemy_nick;
		private PvP_user 				m_myParty;
		private PvP_user 				m_enemyParty;
		protected int					m_enemy_iagsn;

		/// <summary>
		/// Always false for PvP battles.
		/// </summary>
		public override bool	canContinue { get { return false; } }

		protected override void ShowBattleStartAni()
		{
			base.ShowBattleStartAni();

			// With no start animation object, neither panel is created and both fields stay null,
			// which the null checks in OnEnd_CloseStartEffect allow for.
			if (!m_battleStartAni)
			{
				Debug.LogWarning("PvPBattleManager.OnShowUI : Not exist 'battlestart_ani'!");
				return;
			}

			GameObject myParty = PrefabManager.LoadPrefab(m_battleStartAniGO, PrefabManager.Prefab.PvP_PvPUser);
			m_myParty = myParty.GetComponent<PvP_user>();
			m_myParty.Set(UIAnchor.Side.Left, new Vector2(220, 230), BaseBehaviour.dataManager.myUser.nick, m_playerCharData, BaseBehaviour.dataManager.myUser.arena_iagsn);
			SetActive(myParty, true);

			GameObject enemyParty = PrefabManager.LoadPrefab(m_battleStartAniGO, PrefabManager.Prefab.PvP_PvPUser);
			m_enemyParty = enemyParty.GetComponent<PvP_user>();
			m_enemyParty.Set(UIAnchor.Side.Right, new Vector2(-220, -230), m_enemy_nick, m_enemyCharData, m_enemy_iagsn);
			SetActive(enemyParty, true);
		}

		protected override void OnEnd_CloseStartEffect()
		{
			base.OnEnd_CloseStartEffect();

			if (m_myParty)
				Destroy(m_myParty.gameObject);

			if (m_enemyParty)
				Destroy(m_enemyParty.gameObject);
		}

		/// <summary>
		/// Searches only the first four player slots for a controller whose status SN matches. An
		/// SN that matches no slot reads as not alive.
		/// </summary>
		protected bool IsAlive(int infoSN)
		{
			for (int i = 0; i < 4; i++)
			{
				if (m_playerCharCtrls[i] != null && m_playerCharCtrls[i].status.GetInfoSN() == infoSN)
				{
					return m_playerCharCtrls[i].status.isAlive;
				}
			}
			return false;
		}
	}
}
