/*
 * Plays a scripted story battle. StartBattle builds both parties from an InfoStoryBattle record,
 * and each turn is driven by step rows keyed by battle SN, turn count and step rather than by
 * player input. SetTurn resets the step counter, then GoNextStep advances it and runs one of
 * several step kinds: a story script, an attack, smash or spell on a random target, a death
 * animation, a pass, or the Argo transformation. Most of these schedule the next step or turn
 * themselves. The party-alive checks always return true, so the battle ends when a step row is
 * missing, and EndBattle then opens the next story UI.
 */
using UnityEngine;
using System.Linq;
using Info;
using Data;
using Util;

namespace Battle
{
	/// <summary>
	/// StoryBattleManager
	/// </summary>
	public class StoryBattleManager : BattleManager
	{
		/***********************************************************************************************
		 * member variables
		 ***********************************************************************************************/

		private InfoStory           	m_is;
		private InfoStoryBattle         m_isb;
	
		/// <summary>
		/// SetTurn sets it to 0 and GoNextStep increments it before the lookup, so the first row
		/// read each turn is step 1.
		/// </summary>
		private int                     m_step;			// 0부터 1씩 증가..

		private static StoryBattleManager s_instance = null;

		/***********************************************************************************************
		 * properties
		 ***********************************************************************************************/

		public static StoryBattleManager    instance      
		{
			get
			{
				// Lazily creates a GameObject with this component on first access and caches it.
				if (s_instance == null)
				{
					GameObject go = new GameObject("StoryBattleManager", typeof(StoryBattleManager));
					s_instance = go.GetComponent<StoryBattleManager>();
				}
				return s_instance;
			}
		}

		public override BattleType	battleType		{ get { return BattleType.Story; }		}
		public static bool			hasInstance		{ get { return s_instance != null;   }	}
	

		/***********************************************************************************************
		 * 1. Public Methods
		 ***********************************************************************************************/

		public void		StartBattle(Info.InfoStory istory)
		{
			// A null story or a null battle record returns before the battle starts.
			m_is = istory;
			if (m_is == null)
				return;
			m_isb = infoManager.infoStoryBattleMap[m_is.moveto_cat_val];
			if (m_isb == null)
				return;

			m_battleFieldName = m_isb.map_filename;

			// A slot gets a character from CreateCharacter(sn, 1) only when its SN is positive;
			// otherwise it stays null. The fifth slot is always cleared.
			m_playerCharData [0] = m_isb.player_icsn1 > 0 ? CharacterUtil.CreateCharacter (m_isb.player_icsn1, 1) : null;
			m_playerCharData [1] = m_isb.player_icsn2 > 0 ? CharacterUtil.CreateCharacter (m_isb.player_icsn2, 1) : null;
			m_playerCharData [2] = m_isb.player_icsn3 > 0 ? CharacterUtil.CreateCharacter (m_isb.player_icsn3, 1) : null;
			m_playerCharData [3] = m_isb.player_icsn4 > 0 ? CharacterUtil.CreateCharacter (m_isb.player_icsn4, 1) : null;
			m_playerCharData [4] = null;

			m_enemyCharData [0] = m_isb.enemy_icsn1 > 0 ? CharacterUtil.CreateCharacter (m_isb.enemy_icsn1, 1) : null;
			m_enemyCharData [1] = m_isb.enemy_icsn2 > 0 ? CharacterUtil.CreateCharacter (m_isb.enemy_icsn2, 1) : null;
			m_enemyCharData [2] = m_isb.enemy_icsn3 > 0 ? CharacterUtil.CreateCharacter (m_isb.enemy_icsn3, 1) : null;
			m_enemyCharData [3] = m_isb.enemy_icsn4 > 0 ? CharacterUtil.CreateCharacter (m_isb.enemy_icsn4, 1) : null;
			m_enemyCharData [4] = null;

			// Clears all five guild buff slots on both sides, then pushes the cleared values into
			// any controllers that already exist so none keeps an earlier buff.
			for (int i = 0; i < 5; i++)
			{
				m_playerGuildBuffSkills[i] = null;
				m_enemyGuildBuffSkills[i] = null;
			}

			for (int i = 0; i < 5; i++)
			{
				if (m_playerCharCtrls[i])
					m_playerCharCtrls[i].guildBuffSkill = m_playerGuildBuffSkills[i];
				if (m_enemyCharCtrls[i])
					m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
			}

			if (!StartBattle())
			{
				return;
			}
		}

		/***********************************************************************************************
		 * 3. BattleManager override
		 ***********************************************************************************************/

		protected override void	PreloadEffect()
		{
			PreloadEffect("vfx_story_argo_aura");
			PreloadEffect("vfx_story_soulstone");

			base.PreloadEffect();
		}

		protected override void SetupEnemyCharCtrl()
		{
			base.SetupEnemyCharCtrl();

			// Counts the filled enemy slots and remembers the last filled one, 1-based. With only
			// enemy_icsn3 set, count is 1 and idx is 3, so controller 2 moves to the boss
			// position. With two or more enemies the base positions are kept.
			int count = 0;
			int idx = 0;
			if (m_isb.enemy_icsn1 > 0) {count++; idx = 1;}
			if (m_isb.enemy_icsn2 > 0) {count++; idx = 2;}
			if (m_isb.enemy_icsn3 > 0) {count++; idx = 3;}
			if (m_isb.enemy_icsn4 > 0) {count++; idx = 4;}

			if (count == 1)
			{
				m_enemyCharCtrls.ElementAtOrDefault(idx - 1).transform.position = m_battleField.enemyBossPosition.position;
			}
		}

		protected override void SetupMyCharCtrl()
		{
			base.SetupMyCharCtrl();

			int count = 0;
			int idx = 0;
			// Same rule for the player side: a lone character is moved to the field's center
			// position.
			if (m_isb.player_icsn1 > 0) {count++; idx = 1;}
			if (m_isb.player_icsn2 > 0) {count++; idx = 2;}
			if (m_isb.player_icsn3 > 0) {count++; idx = 3;}
			if (m_isb.player_icsn4 > 0) {count++; idx = 4;}
		
			if (count == 1)
			{
				m_playerCharCtrls.ElementAtOrDefault(idx - 1).transform.position = m_battleField.playerCenterPosition.position;
			}
		}

		protected override void OnLoadUI(GameObject go)
		{
			base.OnLoadUI(go);

			// Hides the battle UI and the header so the scene plays without the normal battle
			// controls.
			m_battleUI.TurnOnStoryEffect(true);
			m_battleUI.Hide();

			uiManager.headerUI.PreChangeHeader(false, HeaderUI.HeaderState.Hide);
		}

		protected override void ShowBattleStartAni()
		{
			// Skips the base start animation and calls the close handler directly, so the start
			// effect ends at once.
			OnEnd_CloseStartEffect();
		}

		/// <summary>
		/// Replaces the base turn handling: rather than waiting for a command, the turn replays its
		/// scripted steps from step 1.
		/// </summary>
		protected override void SetTurn(BattleCharCtrl currentCharacter)
		{
			RefreshBattleUI(currentCharacter);

			m_step = 0;
			GoNextStep(0.0f);
		}

		/// <summary>
		/// Both always report alive, so the base never ends the battle by defeat; the end comes
		/// from GoNextStep.
		/// </summary>
		protected override bool IsEnemyPartyAlive() { return true; }
		protected override bool IsPlayerPartyAlive() { return true; }

		private void GoNextStep(float delay)
		{
			m_step ++;
			Debug.Log(turnCount + " , " + m_step);
			// A null row ends the whole battle, not just the turn: after one second
			// EndBattle(true) runs.
			var istepData = infoManager.infoStoryBattleDetailMap[m_isb.isbsn][turnCount][m_step];
			if (istepData == null)
			{
				Debug.Log("null");
				SetTimeout(1.0f, () => 
					{
						EndBattle(true);
					}
				);
				return;
			}
			
			if (istepData.isgsn > 0)
			{
				Debug.Log ("script");
				// The script's finish callback is GoNextStep itself, so the next step runs when
				// the dialogue ends.
				StoryUtil.ShowStoryBattleScript(istepData.isgsn, new StoryUtil.OnFinish(GoNextStep));
			}
			else if(!string.IsNullOrEmpty(istepData.action_str))
			{
				Debug.Log ("action : " + istepData.action_str);
				// Only atk, smash and spell set a command. die, pass and transform schedule their
				// own continuation and leave cmd at None. Any other string sets nothing and
				// schedules nothing here.
				Command cmd = Command.None;
				if (istepData.action_str == "atk") cmd = Command.Attack;
				else if (istepData.action_str == "smash") cmd = Command.Smash;
				else if (istepData.action_str == "spell") cmd = Command.Spell;
				else if (istepData.action_str == "die") {
					currentCharacter.Play(AnimationType.die);
					SetTimeout(2.5f, () => { GoNextStep(0.0f); });
				}
				else if (istepData.action_str == "pass") {
					SetTimeout(0.5f, GoNextTurn);
				}
				else if (istepData.action_str == "transform") {
					TransformArgo();
				}
					
				if (cmd != Command.None) {
					BattleCharCtrl target = SelectRandomTarget(currentCharacter, cmd);

					if (target != null)
					{
						Debug.Log (target.characterName);
						SetTimeout(0.1f, RunCommand, currentCharacter, cmd, target);
					}
				}
			}
			else
			{
				// A row with neither a script nor an action ends the turn immediately.
				Debug.Log("????");
				GoNextTurn();
			}
		}

		/// <summary>
		/// The soulstone spawns at a random attack target's ground dummy and tweens over 3s to the
		/// current character. At 2.5s it fades over 0.5s and is destroyed, the character gains the
		/// aura and taunts, and the camera zooms. The next turn starts 4s after that, 6.5s in
		/// total.
		/// </summary>
		private void TransformArgo()
		{
			Command cmd = Command.Attack;
			BattleCharCtrl target = SelectRandomTarget(currentCharacter, cmd);
			GameObject soulStone = InstantiatePrefab(null, GetResource("vfx_story_soulstone"));
			soulStone.transform.position = target.GetEffectDummy(EffectDummyType.d_ground).position;
			resourceManager.ResetShader(soulStone);

			SetActive(soulStone, true);
			TweenPositionBegin(soulStone, 3.0f, currentCharacter.GetEffectDummy(EffectDummyType.d_ground).position, true, UITweener.Method.EaseInOut);

			SetTimeout(2.5f, 
				() =>
				{
					EffectUtil.FadeOutEffect(soulStone, 0.5f);
					SetTimeout(0.5f, () => { GameObject.Destroy(soulStone); });

					currentCharacter.AddVFX("vfx_story_argo_aura", EffectDummyType.d_ground);
					currentCharacter.Play(AnimationType.Taunt);
				
					battleField.DoCameraAction(AnimationType.CenterZoom);
					SetTimeout(4.0f, GoNextTurn);
				}
			);
		}

		/// <summary>
		/// Ignores win and does not call base.EndBattle; it always returns true. The UI opened is
		/// chosen from the story. If it is the world map, the world for the story's mission detail
		/// is shown. The second callback resets the history to Main and then shows the story
		/// script.
		/// </summary>
		public override bool EndBattle(bool win)
		{
			UIManager.State nextState = StoryUtil.GetNextUIState(m_is);
			uiManager.OpenUI(nextState, UIManager.Effect.FadeWhite, (GameObject go) => {
				WorldMapUI worldmap = go.GetComponent<WorldMapUI>();
				if (worldmap != null)
				{
					InfoMissionDetail imd = MissionUtil.GetInfoMissionDetailByInfoSN(m_is.imdsn);
					worldmap.ShowWorld(MissionUtil.GetInfoMissionByInfoSN(imd.imsn),(MissionUtil.Difficulty)imd.difficulty,false, false);
				}

			}, (GameObject go) => { 		
				uiManager.ClearHistory();
				uiManager.AddHistory(UIManager.State.Main);
				StoryUtil.ShowStoryScript(m_is, 4, 2, null, null);				
			});
			return true;
		}
	}
}
