/*
 * Runs battles for the skill simulator through a lazily created singleton. On UI load it attaches
 * a quest addon to the battle UI and refreshes it whenever battle statistics change. After a
 * battle the base accepts as ended, it fades back to the previous UI and reopens the simulator's
 * setting object. StartBattle taking a mission area has an empty body.
 */
using UnityEngine;
using System;
using Info;
using Data;
using Util;

namespace Battle
{
	/// <summary>
	/// SimulatorBattleManager
	/// </summary>
	public class SimulatorBattleManager : BattleManager
	{
		/// <summary>
		/// Stays null if the UI has no quest addon, and OnBattleStatisticsChanged then skips
		/// the refresh.
		/// </summary>
		BattleUI_QuestAddon m_addon;

		private Data.Character oldCharacter1 = new Data.Character();
		private Data.Character oldCharacter2 = new Data.Character();
		private Data.Character oldCharacter3 = new Data.Character();

		private static SimulatorBattleManager s_instance = null;

		/// <summary>
		/// The first access creates a new GameObject carrying this component and caches it.
		/// hasInstance reads the cache without creating anything.
		/// </summary>
		public static SimulatorBattleManager    instance      
		{
			get
			{
				if (s_instance == null)
				{
					GameObject go = new GameObject("SimulatorBattleManager", typeof(SimulatorBattleManager));
					s_instance = go.GetComponent<SimulatorBattleManager>();
				}
				return s_instance;
			}
		}

		public override BattleType	battleType		{ get { return BattleType.Simulator; }	}
		public static bool			hasInstance		{ get { return s_instance != null;   }	}
	

		#region Public: 
		public void		StartBattle(Info.InfoMissionArea2 infoMissionArea)
		{
		}

		/// <summary>
		/// Starts true; the setter lets callers turn enemy-turn skipping off.
		/// </summary>
		bool			m_canSkipEnemyTurn = true;

		public override bool		canSkipEnemyTurn		
		{ 
			get { return m_canSkipEnemyTurn; }
			set { m_canSkipEnemyTurn = value; }
		}
		#endregion

		#region BattleManager override
		protected override void OnLoadUI(GameObject go)
		{
			base.OnLoadUI(go);

			GameObject addonGo = battleUI.AddAddon(BattleUI.AddonType.Quest);
			if (addonGo)
			{
				m_addon = addonGo.GetComponent<BattleUI_QuestAddon>();
			}
		}

		protected override void OnBattleStatisticsChanged(BattleStatistics.Type type, int prevValue, int newValue)
		{
			if (m_addon != null)
				m_addon.RefeshQuest();
		}

		protected override void OnEndCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target)
		{
			base.OnEndCommand(attacker, command, target);
		}

		/// <summary>
		/// If the base refuses to end, this returns false and does not navigate. Otherwise the
		/// callback runs once the previous UI opens and looks up the object named "Skill
		/// Simulator", so that object must be present in the scene then.
		/// </summary>
		public override bool EndBattle(bool win)
		{
			if (!base.EndBattle(win))
				return false;
					
			uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, (GameObject go) =>
			{
				GameObject go2 = GameObject.Find("Skill Simulator");
				SkillSimulator ss = go2.GetComponent<SkillSimulator>();
				ss.ShowSettingObject();
			});

			return true;
		}
		#endregion
	}
}
