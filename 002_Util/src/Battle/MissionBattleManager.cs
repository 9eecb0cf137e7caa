/*
 * Runs a mission battle as a series of phases, using enemy line-ups from a phase map and an
 * optional extra break-in phase that comes after the last mission phase. StartBattle fills the
 * player and enemy slots and sets battlePhase to 1. BeforeNextBattle, SetNextBattle and
 * StartNextBattle then move through the phases, each step wrapped in story scripts that pause auto
 * and fast mode. OnDead records card drops in m_dropedCards, and EndBattle sends the outcome to
 * the server through EndMissionBattle. OnAnsEndMissionBattle applies the reply to the local data
 * and opens the win or lose result popup, where rewards are sorted into drop order.
 * PlayStoryException plays scripted story effects chosen by an action code.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Util;

namespace Battle
{
	public class MissionBattleManager : BattleManager
	{
		private static MissionBattleManager s_instance = null;
		/// <summary>
		/// Lazily creates a GameObject carrying this component on first access and caches it, so
		/// reading this property always yields a manager, creating one if needed.
		/// </summary>
		public static MissionBattleManager instance
		{
			get
			{
				if (s_instance == null)
				{
					GameObject go = new GameObject("MissionBattleManager", typeof(MissionBattleManager));
					s_instance = go.GetComponent<MissionBattleManager>();
				}

				return s_instance;
			}
		}

		public override BattleType battleType { get { return BattleType.Mission; } }

		/// <summary>
		/// Reports whether the singleton exists without creating it, unlike instance.
		/// </summary>
		public static bool hasInstance
		{
			get { return (s_instance != null); }
		}

		private Info.InfoMission2 m_im;
		private Info.InfoMissionDetail m_imd;
		private Info.InfoMissionArea2 m_ima;
		/// <summary>
		/// Sum of CharacterUtil.GetFightPower over the filled player slots at battle start; it is
		/// sent unchanged as fpower in the end-of-battle request.
		/// </summary>
		private int m_fPower;
		private int m_order;
		private Info.InfoStory m_infoStory;
		private Data.MissionPhaseMonMap m_mpmm;
		private Data.MissionBreakIn m_mbi;
		/// <summary>
		/// Set from the break-in popup choice: true when the player fought the extra phase. It is
		/// sent as is_nbattle and, together with m_mbi, marks the result as a break-in win.
		/// </summary>
		private bool m_triedBreakIn;
		private BattleUI_DropsAddon m_dropsAddon;
		private BattleUI_QuestAddon m_questAddon;
		/// <summary>
		/// Latches true the first time the quest-fail check succeeds, so the fail banner shows once
		/// and the end request reports questClear as false.
		/// </summary>
		private bool m_questFailed;
		/// <summary>
		/// Set by the "argo_ultimate" story action so that OnEndCommand skips base turn handling
		/// for the one scripted command, then cleared.
		/// </summary>
		private bool m_argoTurnStop;

		/// <summary>
		/// Cards created in OnDead, kept in kill order; SortByDropOrder uses this order for the
		/// result popup. StartBattle replaces the list so that drops never carry over between
		/// battles.
		/// </summary>
		private List<Data.Card> m_dropedCards = new List<Data.Card>();

		public Info.InfoMissionDetail imd { get { return m_imd; } }
		public Info.InfoStory istory { get { return m_infoStory; } }
		/// <summary>
		/// Number of entries in the phase map, or 1 when no map has been set.
		/// </summary>
		public override int maxBattlePhase { get { return (m_mpmm != null) ? m_mpmm.Count : 1; } }
		/// <summary>
		/// With break-in data there is one more phase than the map holds. For a 3-entry map, phases
		/// 1 to 3 report a next battle and phase 4 is the break-in. Without break-in data only
		/// phases 1 and 2 do.
		/// </summary>
		public override bool hasNextBattle { get { return (m_mbi != null) ? (battlePhase <= maxBattlePhase) : (battlePhase < maxBattlePhase); } }
		/// <summary>
		/// In the break-in phase battlePhase is maxBattlePhase + 1, so this is false there.
		/// </summary>
		public override bool isLastPhase { get { return (battlePhase == maxBattlePhase); } }
		/// <summary>
		/// Auto play stays disabled until the tutorial state reaches Finish.
		/// </summary>
		public override bool canAutoPlay
		{
			get
			{
				// 튜토리얼이 끝나지 않은 경우
				if (BaseBehaviour.tutorialManager.currState != TutorialManager.State.Finish)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// After the base setup, picks the boss controller for the current phase and may move it to
		/// the field's dedicated boss spot.
		/// </summary>
		protected override void SetupEnemyCharCtrl()
		{
			base.SetupEnemyCharCtrl();

			m_enemyBoss = null;
			// The phase bound check keeps the break-in phase (battlePhase > maxBattlePhase) from
			// reading the map. A boss needs is_boss "Y" and a positive 1-based position.
			if (battlePhase <= maxBattlePhase
				&& m_mpmm[battlePhase].is_boss == "Y"
				&& m_mpmm[battlePhase].boss_mon_pos > 0)
			{
				// boss_mon_pos is 1-based, so position 2 selects controller index 1.
				// ElementAtOrDefault yields null for an index past the array.
				m_enemyBoss = m_enemyCharCtrls.ElementAtOrDefault(m_mpmm[battlePhase].boss_mon_pos - 1);
			}

			// 보스전 포지션이 원래 데이터 값대로라면 적 캐릭터로 인해 플레이어가 화면을 가리게 된다. 단순히 적 캐릭터가 1인데 포지션이 한쪽으로 몰려 있다는 이유로 위치를 바꾸는 것은 바람직하지 않아서
			// 직접 인덱스 계산해서 할당해 줌.
			if (m_enemyBoss)
			{
				// Counts the line-up slots that hold a character with ihsn > 0. Only a lone enemy
				// is moved, so a boss with companions keeps its data position.
				int enemyCharCount = 0;
				if (m_mpmm[battlePhase].chData1 != null && m_mpmm[battlePhase].chData1.ihsn > 0)
					++enemyCharCount;
				if (m_mpmm[battlePhase].chData2 != null && m_mpmm[battlePhase].chData2.ihsn > 0)
					++enemyCharCount;
				if (m_mpmm[battlePhase].chData3 != null && m_mpmm[battlePhase].chData3.ihsn > 0)
					++enemyCharCount;
				if (m_mpmm[battlePhase].chData4 != null && m_mpmm[battlePhase].chData4.ihsn > 0)
					++enemyCharCount;	

				if (1 == enemyCharCount)
				{
					// boss 의 포지션 설정
					if(m_enemyBoss && m_battleField.enemyBossPosition)
						m_enemyBoss.transform.position = m_battleField.enemyBossPosition.position;
				}
			}
		}

		/// <summary>
		/// Warms up effects before the battle: every enemy in every phase, two story effects in any
		/// story mode, and the fixed set used by the first tutorial battle, before the base
		/// preload.
		/// </summary>
		protected override void PreloadEffect()
		{
			if (m_mpmm != null)
			{
				foreach (var key in m_mpmm.Keys)
				{
					Data.MissionPhaseMon checkMPM = m_mpmm[key];
					if (checkMPM != null)
					{
						PreloadEffect(checkMPM.chData1);
						PreloadEffect(checkMPM.chData2);
						PreloadEffect(checkMPM.chData3);
						PreloadEffect(checkMPM.chData4);
					}
				}
			}

			if (Util.StoryUtil.currStoryMode != Util.StoryUtil.StoryMode.None)
			{
				PreloadEffect("vfx_story_argo_aura");
				PreloadEffect("vfx_story_tyr_curse");
			}

			// These table keys are fixed entries read only in the FirstBattle tutorial state.
			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.FirstBattle)
			{
				// 아스라 평타, 필살기, 개인기, 스펠 이팩트
				PreloadEffect(BaseBehaviour.infoManager.infoCharacterMap[6].attack_vfx);
				PreloadEffect(BaseBehaviour.infoManager.infoCharacterMap[6].smash_vfx);
				PreloadEffect(BaseBehaviour.infoManager.infoCharacterMap[6].ultimate_vfx);
				PreloadEffect(BaseBehaviour.infoManager.infoCharacterMap[6].spell_vfx);

				PreloadEffect(BaseBehaviour.infoManager.infoSkillMap[BaseBehaviour.infoManager.infoCardMap[1014].issn]);
			}

			base.PreloadEffect();
		}

		/// <summary>
		/// Stores the mission context and builds the player and first-phase enemy slots, then hands
		/// off to the base StartBattle. It must run before the base class loads UI or calls the
		/// phase hooks, since those read these fields.
		/// </summary>
		public void StartBattle(Info.InfoMission2 im, Info.InfoMissionDetail imd, int order, Info.InfoStory istory, Data.MissionPhaseMonMap mpmm, Data.MissionBreakIn mbi, bool fromPartyPopup)
		{
			m_im = im;
			m_imd = imd;
			m_order = order;
			m_infoStory = istory;
			m_mpmm = mpmm;
			m_mbi = mbi;

			// With missing mission, detail or phase data, the fields are still assigned but no
			// battle starts.
			if (m_im == null || m_imd == null || m_mpmm == null) return;

			m_ima = BaseBehaviour.infoManager.infoMissionArea2Map_raw[m_im.imasn];

			if (m_ima == null)
			{
				return;
			}

			Debug.Log(string.Format("<h1>StartBattle - {0}</h1>", GetTitle()));

			// The phase counter stays 0 while the slots are prepared and becomes 1 just before
			// base.StartBattle, so phase-based lookups during the start use phase 1.
			battlePhase = 0;
			m_battleFieldName = m_im.map_filename;

			Data.CharacterMap myCharacterMap = BaseBehaviour.dataManager.myCharacterMap;
			Data.CharacterMap otherUserCharacterMap = BaseBehaviour.dataManager.otherUserCharacterMap;
			// Story missions use the story party instead of the mission party. Entering from the
			// party popup means story mode; any other entry is treated as a replay.
			Data.Party party = PartyUtil.missionParty;
			// 스토리인 경우 스토리 파티 이용
			if (m_infoStory != null)
			{
				party = PartyUtil.storyParty;

				// 스토리를 통해 들어온 경우 StoryMode
				if (fromPartyPopup)
				{
					StoryUtil.currStoryMode = StoryUtil.StoryMode.StoryMode;
				}
				// 스토리 리플레이인 경우 ReplayMode
				else
				{
					StoryUtil.currStoryMode = StoryUtil.StoryMode.Replay;
				}
			}

			// Replays leave the saved last-played world, difficulty and new-mission marker
			// untouched.
			if (StoryUtil.currStoryMode != StoryUtil.StoryMode.Replay)
			{
				PlayerPrefs.SetInt("LPMW_ORDER_" + BaseBehaviour.dataManager.GetUSN().ToString(), MissionUtil.GetInfoMissionAreaByInfoSN(m_im.imasn).imwsn);
				PlayerPrefs.SetInt("LPMW_DIFFICULTY_" + BaseBehaviour.dataManager.GetUSN().ToString(), m_imd.difficulty);

				// Clears the "new" marker when the mission being started is the one that was
				// flagged.
				if (PlayerPrefs.GetInt("NewMission_" + BaseBehaviour.dataManager.GetUSN().ToString()) == m_imd.imdsn)
					PlayerPrefs.SetInt("NewMission_" + BaseBehaviour.dataManager.GetUSN().ToString(), 0);
			}

			Data.Party friendParty = PartyUtil.missionFriendParty;

			m_fPower = 0;
			// For each of the five slots a friend character takes priority over the player's own.
			// Example: friend party [0,0,0,0,F] with own party [A,B,C,D,E] fills slots 0 to 3 from
			// A to D and slot 4 with F, so E is not used.
			for (int i = 0; i < 5; ++i)
			{
				if (friendParty[i] > 0)
				{
					m_playerCharData[i] = otherUserCharacterMap[friendParty[i]];
					m_fPower += CharacterUtil.GetFightPower(otherUserCharacterMap[friendParty[i]]);
				}
				else if (party[i] > 0)
				{
					m_playerCharData[i] = myCharacterMap[party[i]];
					m_fPower += CharacterUtil.GetFightPower(myCharacterMap[party[i]]);
				}
				else
				{
					m_playerCharData[i] = null;
				}
			}

			// Buffs must be computed after m_playerCharData is filled, because empty slots get no
			// buff.
			SetPlayerGuildBuff();

			// Enemies for the first fight come from phase key 1; the fifth enemy slot is always
			// empty in missions.
			m_enemyCharData[0] = m_mpmm[1].chData1;
			m_enemyCharData[1] = m_mpmm[1].chData2;
			m_enemyCharData[2] = m_mpmm[1].chData3;
			m_enemyCharData[3] = m_mpmm[1].chData4;
			m_enemyCharData[4] = null;

			SetEnemyGuildBuff();

			// Controllers that already exist receive the new buff assignments; missing controllers
			// are skipped.
			for (int i = 0; i < 5; ++i)
			{
				if (m_playerCharCtrls[i])
					m_playerCharCtrls[i].guildBuffSkill = m_playerGuildBuffSkills[i];

				if (m_enemyCharCtrls[i])
					m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
			}

			m_dropedCards = new List<Data.Card>();

			++battlePhase;

			if (!base.StartBattle())
			{
				return;
			}
		}

		/// <summary>
		/// Shows or hides all five enemy-side slots together (false selects the enemy side in
		/// HideCharacter/ShowCharacter).
		/// </summary>
		private void HideEnemy(bool isHide)
		{
			for (int i = 0; i < 5; i++)
			{
				if (isHide)
				{
					HideCharacter(false, i);
				}
				else
				{
					ShowCharacter(false, i, true);
				}
			}
		}

		/// <summary>
		/// Every occupied player slot gets the same guild buff skill, or null when GuildUtil
		/// reports the buff unavailable. Empty slots always get null.
		/// </summary>
		private void SetPlayerGuildBuff()
		{
			Info.InfoSkill infoGuildBuffSkill = (GuildUtil.GuildBuffAvailable() ? BaseBehaviour.infoManager.infoSkillMap[BaseBehaviour.dataManager.myGuild.buff_issn] : null);

			for (int i = 0; i < 5; ++i)
			{
				Data.Character character = m_playerCharData[i];
				if (!character)
				{
					m_playerGuildBuffSkills[i] = null;
					continue;
				}

				m_playerGuildBuffSkills[i] = infoGuildBuffSkill;
			}
		}

		/// <summary>
		/// Enemies in missions never carry a guild buff; all five entries are cleared.
		/// </summary>
		private void SetEnemyGuildBuff()
		{
			for (int i = 0; i < 5; ++i)
			{
				m_enemyGuildBuffSkills[i] = null;
			}
		}

		/// <summary>
		/// Adds the drops and quest addons to the battle UI and keeps their components. Later code
		/// calls m_dropsAddon and m_questAddon directly, so both addons are expected to load here.
		/// </summary>
		protected override void OnLoadUI(GameObject go)
		{
			base.OnLoadUI(go);

			GameObject dropsAddon = battleUI.AddAddon(BattleUI.AddonType.Drops);
			if (dropsAddon)
			{
				m_dropsAddon = dropsAddon.GetComponent<BattleUI_DropsAddon>();
			}

			GameObject questAddon = battleUI.AddAddon(BattleUI.AddonType.Quest);
			if (questAddon)
			{
				m_questAddon = questAddon.GetComponent<BattleUI_QuestAddon>();
				m_questAddon.SetQuest(m_imd);
			}


			// 리플레이에서 전투씬 진입하는 경우 오토

			if (StoryUtil.currStoryMode == StoryUtil.StoryMode.Replay)
			{
				Debug.Log("replay");
				// Story replays start in auto mode.
				autoMode = true;
			}
		}

		/// <summary>
		/// When a story mission has a script entry for group 0, part 1, the enemies stay hidden
		/// until ShowBattleStartAni's script callback shows them again.
		/// </summary>
		protected override void OnEndPreload()
		{
			// 스토리 미션이면 첫번째 전투 이전에 시나리오를 읽는다.
			if (battlePhase == 1
					&& m_infoStory != null
					&& BaseBehaviour.infoManager.
						infoStoryGroupMap[m_infoStory.issn][0][1] != null)
			{
				// 스토리 있으면 적 캐릭터는 안보여 준다.
				HideEnemy(true);
			}

			base.OnEndPreload();
		}

		/// <summary>
		/// Plays the pre-battle story script (phase 0, part 1) and runs the base start animation
		/// only after it ends. For story 3 it first swaps two slots for temp character 11.
		/// </summary>
		protected override void ShowBattleStartAni()
		{
			// 스토리 미션 추가 변경 사항
			if (m_infoStory != null && m_infoStory.issn == 3)
			{
				// 조우 - 포지션이 동일한 유진과 스팔디를 숨긴 후 임시 캐릭터에 아르고 추가
				HideCharacter(true, 2);
				HideCharacter(true, 3);
				SetTempCharacter(11, true, 0);
			}

			// Same pattern as every ShowStoryScript call here: the first callback turns off fast
			// and auto mode while the script runs, and the second restores the saved modes once
			// the script ends.
			StoryUtil.ShowStoryScript(m_infoStory, 0, 1, () =>
			{
          fastMode = false;
          autoMode = false;
			}, (delay) =>
			{
				// 스테이지 종료 후 UI가 붙을 때까지 딜레이
				SetTimeout(delay, () =>
				{
					// Undoes the hiding done in OnEndPreload for story missions.
					if (m_infoStory != null)
					{
						HideEnemy(false);
					}

					BaseShowBattleStartAni();

					autoMode = BattleUtil.GetAutoMode(battleType);
					fastMode = BattleUtil.GetFastMode(battleType);

					if (m_battleStartAni)
					{
						m_battleStartAni.SetMissionQuest(m_imd);
					}
				});
			});
		}

		/// <summary>
		/// Calls the BattleManager start animation from inside the delayed callback, without
		/// repeating this override's story step.
		/// </summary>
		private void BaseShowBattleStartAni()
		{
			base.ShowBattleStartAni();
		}

		/// <summary>
		/// After the base handling, creates the drop card for a killed enemy and shows it on the
		/// drops addon.
		/// </summary>
		public override void OnDead(BattleCharCtrl battleCharCtrl)
		{
			base.OnDead(battleCharCtrl);

			// 플레이어가 아닌 상대방 캐릭터가 DIE 된 경우 => 실제 적 캐릭터가 죽음
			if (IsEnemyParty(battleCharCtrl))
			{
				// 표시할 카드
				Data.Card card = null;

				// 카드 드랍하도록 설정
				int idx = System.Array.IndexOf(m_enemyCharCtrls, battleCharCtrl);

				// 미션 몬스터 드랍. 보스몬스터까지만
				if (battlePhase <= maxBattlePhase)
				{
					// Controller index 0 to 3 maps to drop columns 1 to 4 of the current phase
					// entry. Index 4 or an index that is not found (-1) creates no card.
					if (idx == 0)
					{
						card = CardUtil.CreateCardByInfoSN(m_mpmm[battlePhase].drop_icsn1, m_mpmm[battlePhase].drop_icsn_lv1, m_mpmm[battlePhase].drop_icsn_rank1, 1);
					}
					else if (idx == 1)
					{
						card = CardUtil.CreateCardByInfoSN(m_mpmm[battlePhase].drop_icsn2, m_mpmm[battlePhase].drop_icsn_lv2, m_mpmm[battlePhase].drop_icsn_rank2, 1);
					}
					else if (idx == 2)
					{
						card = CardUtil.CreateCardByInfoSN(m_mpmm[battlePhase].drop_icsn3, m_mpmm[battlePhase].drop_icsn_lv3, m_mpmm[battlePhase].drop_icsn_rank3, 1);
					}
					else if (idx == 3)
					{
						card = CardUtil.CreateCardByInfoSN(m_mpmm[battlePhase].drop_icsn4, m_mpmm[battlePhase].drop_icsn_lv4, m_mpmm[battlePhase].drop_icsn_rank4, 1);
					}
				}
				// 미션에서 조우한 몬스터는 여기서 드랍
				else if (m_mbi != null && (idx + 1) == m_mbi.drop_mon_pos)
				{
					// In the break-in phase only the enemy at drop_mon_pos (1-based) drops, and
					// that card's rank is 0.
					card = CardUtil.CreateCardByInfoSN(m_mbi.drop_icsn, m_mbi.drop_icsn_lv, 0, 1);
				}

				// The card is also recorded so SortByDropOrder can order the server's rewards the
				// same way.
				if (card != null)
				{
					Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[card.icsn];

					m_dropsAddon.ShowDrops(battleCharCtrl, battlePhase, idx, infoCard);
					m_dropedCards.Add(card);
				}
			}
		}

		/// <summary>
		/// Plays the closing script of the finished phase (part 2), then advances battlePhase and
		/// chooses one of four transitions for the new phase: the final-battle scene, a boss
		/// entrance, a normal start effect, or the break-in offer when there is no phase entry.
		/// </summary>
		protected override void BeforeNextBattle()
		{
			// 이전 전투의 Last 시나리오가 재생되고, 다음 전투의 Start 읽기 수행.
			StoryUtil.ShowStoryScript(m_infoStory, battlePhase, 2, () =>
			{
          fastMode = false;
          autoMode = false;
			}, (delay) =>
			{
				// 스토리 스크립트 실행 후 처리한다.
				autoMode = BattleUtil.GetAutoMode(battleType);
				fastMode = BattleUtil.GetFastMode(battleType);

				// From here on battlePhase refers to the upcoming fight.
				++battlePhase;

				Data.MissionPhaseMon checkMPM = m_mpmm[battlePhase];

				if (checkMPM != null)
				{
					// Final-battle scene: 4 s of effect and camera, then the transform effect. The
					// next line-up is built 1.5 s later (without buffs) and the fight starts 2 s
					// later, so setup comes before start.
					if (MissionUtil.IsFinalBattle(m_imd) && battlePhase == maxBattlePhase)
					{
						// 아르고 최종 전투 - 아르고 구름중 날아가는 모습..
						// vfx_story_argo_aura 노출
						m_enemyCharCtrls[0].AddVFX("vfx_story_argo_aura", EffectDummyType.d_body_c);

						// 아르고 수구리기
						m_enemyCharCtrls[0].Play(AnimationType.Events_2);

						// 카메라 이동 
						battleField.DoCameraAction(AnimationType.attacked);

						// 이펙트 날아가는 것을 보여줌
						SetTimeout(4f, () =>
						{
							// 변신 연출
							m_battleUI.TurnOnArgoTransform(true);

							// 다음 전투를 바로 생성
							SetTimeout(1.5f, SetNextBattle, false);

							SetTimeout(2f, StartNextBattle);
						});
					}
					else if (checkMPM.is_boss == "Y")
					{
						// 보스 등장 효과 추가
						string bossModelingName = string.Empty;

						// The default spot for the boss circle is the controller at the boss's
						// 1-based position; a lone enemy uses the field's boss spot, matching
						// SetupEnemyCharCtrl.
						Transform bossPosition = m_enemyCharCtrls.ElementAtOrDefault(checkMPM.boss_mon_pos - 1).transform;

						int enemyCharCount = 0;
						if (checkMPM.chData1 != null && checkMPM.chData1.ihsn > 0)
							++enemyCharCount;
						if (checkMPM.chData2 != null && checkMPM.chData2.ihsn > 0)
							++enemyCharCount;
						if (checkMPM.chData3 != null && checkMPM.chData3.ihsn > 0)
							++enemyCharCount;
						if (checkMPM.chData4 != null && checkMPM.chData4.ihsn > 0)
							++enemyCharCount;	

						if (1 == enemyCharCount)
						{
							bossPosition = m_battleField.enemyBossPosition;
						}


						// Picks the modeling name of the line-up slot that holds the boss.
						if (checkMPM.boss_mon_pos == 1)
						{
							bossModelingName = BaseBehaviour.infoManager.infoCharacterMap[checkMPM.chData1.ihsn].modeling;
						}
						else if (checkMPM.boss_mon_pos == 2)
						{
							bossModelingName = BaseBehaviour.infoManager.infoCharacterMap[checkMPM.chData2.ihsn].modeling;
						}
						else if (checkMPM.boss_mon_pos == 3)
						{
							bossModelingName = BaseBehaviour.infoManager.infoCharacterMap[checkMPM.chData3.ihsn].modeling;
						}
						else if (checkMPM.boss_mon_pos == 4)
						{
							bossModelingName = BaseBehaviour.infoManager.infoCharacterMap[checkMPM.chData4.ihsn].modeling;
						}

						// The circle is raised 0.1 above the boss spot and placed on the
						// battlefield's layer.
						GameObject bossCircleObject = new GameObject();
						bossCircleObject.name = "bossCircle";
						bossCircleObject.layer = m_battleField.gameObject.layer;
						bossCircleObject.transform.position = bossPosition.position + new Vector3(0f, 0.1f, 0f);

						GameObject bossModeling = null;
						// The modeling loads asynchronously into the captured local. The 1 s timer
						// below reads it when it fires, so the model is shown only if the load
						// callback has run by then.
						BaseBehaviour.resourceManager.LoadModelingPrefab(gameObject, bossModelingName, delegate (string name, Object asset)
						{
							bossModeling = asset as GameObject;
						});

						// The background is switched off now and on again in EndBossStart.
						m_battleField.TurnOffBackground();

						SetTimeout(0.3f, () =>
						{
							PrefabManager.LoadUIEffectLoop(bossCircleObject, PrefabManager.UIEffect.Battle_vfx_BossMagicCircle);
						});

						// 보스 등장 효과 실행
						SetTimeout(1f, () =>
						{
							// The next line-up is built here while the long entrance plays;
							// StartNextBattle is called later from EndBossStart.
							ShowBossStart(bossModeling, bossCircleObject);

							// 보스 등장 효과 시간이 길어서 적만 만들어 놓는다.
							SetNextBattle(true);

							// 보스 이팩트는 배경 보여지고 바로 뜨도록
							m_battleUI.TurnOnBossEffect(true);
						});
					}
					else
					{
						// battlePhase is at least 2 here, so phase 2 shows the "2nd" effect with
						// its sound and phase 3 or later shows "Final". The "1st" branch applies
						// only when the value is 1 or less.
						PrefabManager.UIEffect effectType = PrefabManager.UIEffect.None;
						if (battlePhase <= 1)
						{
							effectType = PrefabManager.UIEffect.Battle_UI_BattleStartAni1st;
						}
						else if (battlePhase == 2)
						{
							effectType = PrefabManager.UIEffect.Battle_UI_BattleStartAni2nd;

							BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_start_2nd);
						}
						else
						{
							effectType = PrefabManager.UIEffect.Battle_UI_BattleStartAniFinal;

							BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_start_final);
						}

						GameObject goEffect = PrefabManager.LoadUIEffect(m_battleUI.effectPanel, effectType);
						var effectDuration = PrefabManager.GetEffectDuration(goEffect);

						// The line-up is built once the effect finishes and the fight starts 1 s
						// later.
						SetTimeout(effectDuration, () =>
						{
							SetNextBattle(true);

							SetTimeout(1f, StartNextBattle);
						});
					}
				}
				else
				{
					// 전투횟수 depleted로 인해 조우 성공 연출
					fastMode = false;

					// No phase entry means the break-in phase. The break-in line-up is built after
					// 0.3 s (with buffs), the popup opens at 1.5 s and its sound plays 0.5 s
					// later. OnClickSelectBreakIn receives the choice.
					SetTimeout(0.3f, (nextBattle) =>
					{
						SetNextBattle(nextBattle);
					}, true);

					SetTimeout(1.5f, () =>
					{
						BaseBehaviour.popupManager.Show(PopupManager.Popup.Battle_BreakIn, (popup, popupObject) =>
						{
							popupObject.GetComponent<BreakInPopup>().SetData(m_mbi.reward_icsn, m_mbi.reward_icsn_lv, OnClickSelectBreakIn);
							popupObject.GetComponent<BreakInPopup>().StartAnimation();

							this.SetTimeout(0.5f, BaseBehaviour.audioManager.PlaySE, AudioManager.SE_SOUND.sfx_encounter);
						});
					});
				}
			});
		}

		/// <summary>
		/// Instantiates the boss entrance prefab, plays boss music and sound, shows the boss model
		/// under the prefab's dummy after 4 s, and turns off the field and UI cameras. The flow
		/// continues only when the prefab is destroyed, which triggers EndBossStart. Without the
		/// prefab it goes straight to EndBossStart.
		/// </summary>
		private void ShowBossStart(GameObject bossModeling, GameObject bossCircleObject)
		{
			GameObject go = Resources.Load("Map/map_boss_start") as GameObject;
			if (go != null)
			{
				BaseBehaviour.audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_bossbattle);
				BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_boss, true);

				GameObject bossStart = Instantiate(go) as GameObject;

				SetActive(bossStart, true);

				Transform dummy = FindDummy(bossStart, "d_boss_position");

				GameObject modelingObject = null;
				SetTimeout(4f, () =>
				{
					if (!bossModeling) {
						return;
					}
					modelingObject = InstantiatePrefab(dummy.gameObject, bossModeling, false, false, true);
					if (modelingObject != null)
					{
						BaseBehaviour.resourceManager.ResetShader(modelingObject);
						GameObjectUtil.SetLayerAllChild(modelingObject, dummy.gameObject.layer);
						modelingObject.transform.localPosition = Vector3.zero;
						modelingObject.transform.localRotation = Quaternion.identity;
					}


					modelingObject.SetActive(true);
					// Plays "boss" when the model has that clip, otherwise "buff", and queues
					// "idle_battle" when it exists.
					if (modelingObject.animation.GetClip("boss"))
					{
						modelingObject.animation.Play("boss");
					}
					else
					{
						modelingObject.animation.Play("buff");
					}

					if (modelingObject.animation.GetClip("idle_battle"))
					{
						modelingObject.animation.PlayQueued("idle_battle");
					}
				});


				// 배경 전처리 과정때 쓰여진 카메라를 꺼줌
				m_battleField.TurnOffCamera();

				// The field camera is turned back on by EndBossStart and the UI camera 1 s after
				// that.
				m_battleUI.TurnOffCamera();

				// 연출 종료 후 동작 추가
				LifeCycleEventListener.Get(bossStart).onDestroy += delegate (GameObject destroyed)
				{
					EndBossStart(bossCircleObject);
				};

			} else {
				EndBossStart(bossCircleObject);
			}
		}

		/// <summary>
		/// Restores the field camera at once, then after 1 s the background and UI camera, and
		/// starts the prepared fight.
		/// </summary>
		private void EndBossStart(GameObject bossCircleObject)
		{
			// 연출 끝나고 카메라 원위치
			m_battleField.TurnOnCamera();
			SetTimeout(1f, () =>
			{
				m_battleField.TurnOnBackground();

				m_battleUI.TurnOnCamera();

				StartNextBattle();
			});
		}

		/// <summary>
		/// Accepting the break-in starts the extra fight. Declining ends the battle as a win,
		/// because all mission phases were already cleared.
		/// </summary>
		private void OnClickSelectBreakIn(bool startNextBattle)
		{
			m_triedBreakIn = startNextBattle;

			if (startNextBattle)
			{
				StartNextBattle();
			}
			else
			{
				EndBattle(true);
			}
		}

		/// <summary>
		/// Loads enemies for the current phase from the phase entry, or from the break-in data when
		/// there is no entry, then clears enemy buffs before the base rebuilds the side.
		/// </summary>
		protected override void SetNextBattle(bool playBuff)
		{
			Data.MissionPhaseMon checkMPM = m_mpmm[battlePhase];
			m_enemyCharData[0] = (checkMPM != null) ? checkMPM.chData1 : m_mbi.chData1;
			m_enemyCharData[1] = (checkMPM != null) ? checkMPM.chData2 : m_mbi.chData2;
			m_enemyCharData[2] = (checkMPM != null) ? checkMPM.chData3 : m_mbi.chData3;
			m_enemyCharData[3] = (checkMPM != null) ? checkMPM.chData4 : m_mbi.chData4;
			m_enemyCharData[4] = null;

			SetEnemyGuildBuff();

			for (int i = 0; i < 5; ++i)
			{
				if (m_enemyCharCtrls[i])
					m_enemyCharCtrls[i].guildBuffSkill = m_enemyGuildBuffSkills[i];
			}

			base.SetNextBattle(playBuff);
		}

		/// <summary>
		/// Plays the current phase's opening script (part 1) before the base starts the fight.
		/// </summary>
		protected override void StartNextBattle()
		{
			StoryUtil.ShowStoryScript(m_infoStory, battlePhase, 1,
			() =>
			{
          fastMode = false;
				  autoMode = false;
			},
			(delay) =>
			{
				autoMode = BattleUtil.GetAutoMode(battleType);
				fastMode = BattleUtil.GetFastMode(battleType);

				BaseStartNextBattle();
			});
		}

		private void BaseStartNextBattle()
		{
			base.StartNextBattle();
		}

		/// <summary>
		/// Runs the tutorial battle-start check and the phase 1 opening script before the base
		/// closes the start effect, because the first battle can take input before setup ends.
		/// </summary>
		protected override void OnEnd_CloseStartEffect()
		{
			// 첫번째 전투에서는 전투준비가 끝나기 전에 조작이 가능하여 여기서 첫번째 전투의 튜토리얼을 실행 시켜 준다.
			BaseBehaviour.tutorialManager.TutorialCheckStepAtBattleStart(m_imd);

			// 전투 시작 대사 보여 주기
			StoryUtil.ShowStoryScript(m_infoStory, 1, 1, () =>
			{
          fastMode = false;
				  autoMode = false;
			},
			(delay) =>
			{
				autoMode = BattleUtil.GetAutoMode(battleType);
				fastMode = BattleUtil.GetFastMode(battleType);

				BaseOnEnd_CloseStartEffect();
			});
		}

		private void BaseOnEnd_CloseStartEffect()
		{
			base.OnEnd_CloseStartEffect();
		}

		/// <summary>
		/// Quest progress is refreshed only during mission phases, never in the break-in phase.
		/// </summary>
		protected override void OnBattleStatisticsChanged(BattleStatistics.Type type, int prevValue, int newValue)
		{
			if (battlePhase <= maxBattlePhase)
			{
				m_questAddon.RefeshQuest();
			}
		}

		/// <summary>
		/// A command started by the "argo_ultimate" story action ends here without base turn
		/// handling, so the scripted scene keeps control.
		/// </summary>
		protected override void OnEndCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target)
		{
			// 아르고 소환 연출 턴이라면 종료시키지 않도록!
			if (m_argoTurnStop)
			{
				m_argoTurnStop = false;
				return;
			}

			base.OnEndCommand(attacker, command, target);

			// Quest failure is checked only in mission phases; m_questFailed ensures the banner
			// shows once.
			if (battlePhase <= maxBattlePhase)
			{
				bool isQuestFail = QuestUtil.CheckQuestFail(m_battleStatistics, m_imd, true);
				if (isQuestFail && m_questFailed == false)
				{
					m_questFailed = true;
					m_questAddon.ShowQuestFail();
				}
			}
		}

		/// <summary>
		/// Stops the battle and clears it, then returns to the story list for replays or reopens
		/// the previous UI, which is the world map for this mission and difficulty. Story mode is
		/// always reset afterwards.
		/// </summary>
		public override void ExitBattle()
		{
			m_battleStarted = false;
			autoMode = false;
			fastMode = false;

			Cleanup();

			// 스토리 리플레이로 스테이지에 들어온 경우
			if (StoryUtil.currStoryMode == StoryUtil.StoryMode.Replay)
			{
				StoryUtil.ReturnToStoryList();
			}
			// 일반 스테이지로 들어온 경우
			else
			{
				BaseBehaviour.uiManager.OpenPrevUI(
					UIManager.Effect.FadeBlack,
					delegate (GameObject popup)
					{
						WorldMapUI comp = popup.GetComponent<WorldMapUI>();
						if (comp != null)
						{
							comp.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty, true, false);
						}
					},
					null
				);
			}

			// 스토리 읽기 종료
			StoryUtil.currStoryMode = StoryUtil.StoryMode.None;
		}

		// win이 가지는 의미는 '끝까지 갔는가?'임
		public override bool EndBattle(bool win)
		{
			// Returns false without ending during the first tutorial battle, and also when the
			// base refuses to end. A true result means the end flow was started: the replay
			// scripts for replays, or the server request for normal missions.
			if (TutorialChangeState() == false)
				return false;

			// 부모 구조 수행시 다음 전투를 하지 않도록 한다.
			// 다음 전투로 넘어가는 것을 방지
			if (base.EndBattle(win) == false)
				return false;

			// 스토리 리플레이의 경우
			if (StoryUtil.currStoryMode == StoryUtil.StoryMode.Replay)
			{
				// A replay win plays the closing script. If the story has a follow-up and no
				// subtitle, the next UI opens with history reset to Main and script group 4, part
				// 1 plays; otherwise the game returns to the story list.
				if (win)
				{
					StoryUtil.ShowStoryScript(m_infoStory, battlePhase, 2,
					() =>
					{
						// 전투 중 캐릭터에 적용된 이팩트는 제거한다. (시나리오 중 계속 보이지 않도록)
						foreach (var charCtrl in m_playerCharCtrls)
						{
							if (charCtrl && charCtrl.isSetup && charCtrl.status.isAlive)
							{
								charCtrl.RemoveAllSkillEffect();
								charCtrl.RemoveAllLoopVFXs();
							}
						}
					},
					(delay) =>
					{
						if (StoryUtil.HasPostStory(m_infoStory) && !StoryUtil.HasSubTitle(m_infoStory))
						{
							UIManager.State nextUIState = StoryUtil.GetNextUIState(m_infoStory);

							// 월드맵 복귀안하고 바로 다음 스토리를 볼 수 있도록 트리를 타고 이동
							BaseBehaviour.uiManager.OpenUI(
								state: nextUIState,
								effect: UIManager.Effect.FadeBlack,
								onLoad: delegate (GameObject popup)
								{
									WorldMapUI comp = popup.GetComponent<WorldMapUI>();
									if (comp != null)
									{
										comp.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty, false, false);
									}
								},
								onShow: delegate (GameObject popup)
								{
									BaseBehaviour.uiManager.ClearHistory();
									BaseBehaviour.uiManager.AddHistory(UIManager.State.Main);

									StoryUtil.ShowStoryScript(m_infoStory, 4, 1, null, null);
								});
						}
						else {
							StoryUtil.ReturnToStoryList();
						}
					});
				}
				else {
					StoryUtil.ReturnToStoryList();
				}
			}
			// 일반 미션의 경우
			else {
				// A normal win hides the boss effect and reports the quest as cleared unless it
				// failed during the fight.
				if (win)
				{
					m_battleUI.TurnOnBossEffect(false);
					EndMissionBattle(true, !m_questFailed);
				}
				else
				{
					EndMissionBattle(false, false);
				}
			}

			return true;
		}

		/// <summary>
		/// Builds the end-of-mission request from the battle outcome and sends it;
		/// OnAnsEndMissionBattle handles the reply.
		/// </summary>
		private void EndMissionBattle(bool win, bool questClear)
		{
			Msg.Mission.ReqEndMissionBattle msgReq = new Msg.Mission.ReqEndMissionBattle();
			msgReq.imdsn = m_imd.imdsn;
			Data.Party party = PartyUtil.missionParty;
			if (m_infoStory != null)
			{
				party = PartyUtil.storyParty;
			}
			msgReq.clear = win;
			msgReq.questClear = questClear;
			msgReq.is_nbattle = m_triedBreakIn;

			// is_alive1 to 4 follow the occupied own-party slots in order, skipping empty ones.
			// Example: slots 1, 3 and 4 filled map to is_alive1, is_alive2 and is_alive3, and
			// is_alive4 stays unset. Friend slots count only when the own party also has a
			// character there.
			int aliveCharCount = 0;
			for (int i = 0; i < party.maxParty; i++)
			{
				if (party[i] > 0)
				{
					if (aliveCharCount == 0) { msgReq.is_alive1 = m_playerCharCtrls[i].status.isAlive; }
					else if (aliveCharCount == 1) { msgReq.is_alive2 = m_playerCharCtrls[i].status.isAlive; }
					else if (aliveCharCount == 2) { msgReq.is_alive3 = m_playerCharCtrls[i].status.isAlive; }
					else if (aliveCharCount == 3) { msgReq.is_alive4 = m_playerCharCtrls[i].status.isAlive; }
					aliveCharCount++;
				}
			}
			// Battle history is sent only for a win in a battle where a boss controller was set;
			// otherwise bh is an empty string.
			msgReq.fpower = m_fPower;

			//히스토리 쌓는 부분 (mission 승리 시에만)
			msgReq.bh = win && m_enemyBoss != null ? m_battleHistory.ToString(true) : string.Empty;

			BaseBehaviour.dataManager.Request<Msg.Mission.ReqEndMissionBattle>(msgReq, OnAnsEndMissionBattle);
		}

		/// <summary>
		/// Snapshots of the party characters taken before the reply's character data is loaded, so
		/// the result popup can show before and after values.
		/// </summary>
		Data.Character oldCharacter1 = new Data.Character();
		Data.Character oldCharacter2 = new Data.Character();
		Data.Character oldCharacter3 = new Data.Character();
		Data.Character oldCharacter4 = new Data.Character();
		/// <summary>
		/// On success, updates stamina, currencies, mission and quest progress, achievements, mail
		/// and cards from the reply. On a win it then plays the closing script and shows the quest
		/// or win result; on a loss it shows the lose result. Failure codes lead to logout or to
		/// clearing the battle field.
		/// </summary>
		void OnAnsEndMissionBattle(string serverFile, Msg.Mission.ReqEndMissionBattle requestData, string answerData, string error)
		{
			Msg.Mission.AnsEndMissionBattle msgAns = Msg.Mission.AnsEndMissionBattle.Parse(answerData);

			if (msgAns.msgCode > 0)
			{
				DailyMissionUtil.UpdateDailyMission(msgAns.dmDataMap);

				if (msgAns.d_stamina > 0)
				{
					UserUtil.ResetStamina(msgAns.c_stamina);
				}

				// The snapshots must be copied before CharacterUtil.Load below replaces the stored
				// characters.
				if (msgAns.uhsn1 > 0)
				{
					oldCharacter1 = new Data.Character();
					oldCharacter1.CopyFrom(BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn1]);
				}
				if (msgAns.uhsn2 > 0)
				{
					oldCharacter2 = new Data.Character();
					oldCharacter2.CopyFrom(BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn2]);
				}
				if (msgAns.uhsn3 > 0)
				{
					oldCharacter3 = new Data.Character();
					oldCharacter3.CopyFrom(BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn3]);
				}
				if (msgAns.uhsn4 > 0)
				{
					oldCharacter4 = new Data.Character();
					oldCharacter4.CopyFrom(BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn4]);
				}

				if (msgAns.is_win == "Y")
				{
					// 전투 승리 후 값 Update
					CharacterUtil.Load(msgAns.chDataMap);
				}

				// The reported gold includes the boost gold; the total is also passed to the
				// result popup.
				int rewardGold = msgAns.d_gold + msgAns.d_boost_gold;
				if (rewardGold > 0)
				{
					UserUtil.updateGold(msgAns.c_gold);
				}

				if (msgAns.d_fp > 0)
				{
					BaseBehaviour.dataManager.myUser.fp = msgAns.c_fp;
				}

				if (msgAns.d_cash > 0)
				{
					UserUtil.updateCash(msgAns.c_cash);
				}

				// 스테이지 진행 상황 Update
				BaseBehaviour.dataManager.myMissionMap[msgAns.umData.imsn] = msgAns.umData;

				// Stores the quest record under its two keys only when the quest was cleared.
				if (msgAns.is_questclear)
				{
					// 퀘스트 정보를 갱신
					BaseBehaviour.dataManager.myMissionQuestMap[msgAns.mqData.GetPK1()][msgAns.mqData.GetPK2()] = msgAns.mqData;
				}

				// 전투 승리 후 값 Update
				AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
				MailUtil.OnAddMailData(msgAns.mDataMap);

				if (msgAns.is_win == "Y")
				{
					// 다음 미션을 아직 플레이하지 않은 경우 New 아이콘 노출
					Info.InfoMission2 nextImData = MissionUtil.GetNextMission(m_im, (MissionUtil.Difficulty)m_imd.difficulty);
					// Flags the next mission at the same difficulty as new only if it has never
					// been played; StartBattle clears this flag when that mission starts.
					if (nextImData != null)
					{
						Info.InfoMissionDetail nextImdData = BaseBehaviour.infoManager.infoMissionDetailMap[nextImData.imsn][m_imd.difficulty];
						if (MissionUtil.GetPlayCount(nextImdData) == 0)
						{
							PlayerPrefs.SetInt("NewMission_" + BaseBehaviour.dataManager.GetUSN().ToString(), nextImdData.imdsn);
						}
					}

					// Card 관련 정보 갱신
					if (msgAns.cDataMap != null)
					{
						// Cards marked is_new are added to the collection, and every returned card
						// is stored in the player's card map.
						foreach (Data.Card newCData in msgAns.cDataMap.Values)
						{
							// 새로 획득한 카드인 경우 도감 등록
							if (newCData.is_new == "Y")
							{
								CardUtil.AddCardCollection(newCData.icsn);
							}

							// 새로운 카드를 저장한다.
							BaseBehaviour.dataManager.myCardMap.Add(newCData.ucsn, newCData);
						}
					}

					// Skill effects and looping effects are removed from living player characters
					// so they do not show during the closing script.
					StoryUtil.ShowStoryScript(m_infoStory, battlePhase, 2, () =>
					 {
						 // 전투 중 캐릭터에 적용된 이팩트는 제거한다. (시나리오 중 계속 보이지 않도록)
						 foreach (var charCtrl in m_playerCharCtrls)
						 {
							 if (charCtrl && charCtrl.isSetup && charCtrl.status.isAlive)
							 {
								 charCtrl.RemoveAllSkillEffect();
								 charCtrl.RemoveAllLoopVFXs();
							 }
						 }
					 },
					(delay) =>
					{
						// A story with a follow-up is registered and its story mode kept;
						// otherwise story mode ends here.
						if (StoryUtil.HasPostStory(m_infoStory))
						{
							StoryUtil.RegisterStory(m_infoStory);
						}
						else
						{
							// 스토리 끝남
							StoryUtil.currStoryMode = StoryUtil.StoryMode.None;
						}

						ShowQuestComplete(requestData, msgAns, rewardGold);
					});
				}
				else
				{
					ShowLoseResult(requestData, msgAns);
				}
			}
			else
			{
				// These error codes show the server message and then log out; any other error
				// shows it and clears the battle field.
				if(msgAns.msgCode == -1202 || 
					msgAns.msgCode == -1203 || 
					msgAns.msgCode == -1205 || 
					msgAns.msgCode == -1206)
				{
					CommonOkPopup.Show(string.Empty, msgAns.msgStr, delegate (GameObject go)
					{
						// 로그아웃
						BaseBehaviour.gameManager.Logout();
					});
				}
				else
				{
					CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), msgAns.msgStr, delegate (GameObject a) { });

                    // 팝업 띄우고 전투를 종료시키기 위함
                    ClearBattleField();
                }
            }
        }

		// 퀘스트 클리어 하였다로 연출 수행
		private void ShowQuestComplete(Msg.Mission.ReqEndMissionBattle requestData, Msg.Mission.AnsEndMissionBattle msgAns, int rewardGold)
		{
			// A cleared quest shows its success banner before the win result; otherwise the win
			// result shows at once.
			if (msgAns.is_questclear)
			{
				ShowQuestResult(requestData, msgAns, rewardGold);
			}
			else
			{
				ShowWinResult(requestData, msgAns, rewardGold);
			}
		}

		private void ShowQuestResult(Msg.Mission.ReqEndMissionBattle requestData, Msg.Mission.AnsEndMissionBattle msgAns, int rewardGold)
		{
			// The delay is the duration returned by the quest banner, so the win popup opens after
			// the banner.
			float delay = (msgAns.is_questclear) ? m_questAddon.ShowQuestSuccess() : 0f;

			// 퀘스트 했다 뜨고, 승리한 부분 표현
			SetTimeout(delay, ShowWinResult, requestData, msgAns, rewardGold);
		}

		/// <summary>
		/// Builds the win popup's data: per-character before, after and experience values, reward
		/// cards in drop order, reward items and the friend's user number. The battle UI is hidden
		/// afterwards.
		/// </summary>
		private void ShowWinResult(Msg.Mission.ReqEndMissionBattle requestData, Msg.Mission.AnsEndMissionBattle msgAns, int rewardGold)
		{
			BaseBehaviour.tutorialManager.TutorialCheckStepAtBattleEnd(m_imd);

			BaseBehaviour.popupManager.Show(PopupManager.Popup.Battle_BattleResult, (popup, popupGO) =>
			{
				List<BattleResultPopup.CharacterData> characterDataList = new List<BattleResultPopup.CharacterData>();
				if (msgAns.uhsn1 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter1,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn1],
													msgAns.chExpDataMap[msgAns.uhsn1],
													requestData.is_alive1));
				}
				if (msgAns.uhsn2 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter2,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn2],
													msgAns.chExpDataMap[msgAns.uhsn2],
													requestData.is_alive2));
				}
				if (msgAns.uhsn3 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter3,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn3],
													msgAns.chExpDataMap[msgAns.uhsn3],
													requestData.is_alive3));
				}
				if (msgAns.uhsn4 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter4,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn4],
													msgAns.chExpDataMap[msgAns.uhsn4],
													requestData.is_alive4));
				}

				// The reward card with the extra mb_cData is stored in otherUserCardMap, replacing
				// any entry with the same key, and added to the rewards before sorting.
				List<Data.Card> rewardCards = CardUtil.AddBattleRewardCards(msgAns.cDataMap);
				if (msgAns.mb_cData != null)
				{
					if (BaseBehaviour.dataManager.otherUserCardMap.ContainsKey(msgAns.mb_cData.ucsn))
						BaseBehaviour.dataManager.otherUserCardMap.Remove(msgAns.mb_cData.ucsn);

					BaseBehaviour.dataManager.otherUserCardMap.Add(msgAns.mb_cData.ucsn, msgAns.mb_cData);
					rewardCards.Add(msgAns.mb_cData);
				}

				// 드랍한 순서대로 소팅
				rewardCards = SortByDropOrder(rewardCards);

				bool hasGiftCard = false;
				List<BattleResultPopup.ItemData> rewardItems = new List<BattleResultPopup.ItemData>();
				// Gift items are only flagged for the popup, while other items go into the
				// inventory; both kinds are listed as rewards.
				foreach (Data.Item itemData in msgAns.iDataMap.Values)
				{
					if (itemData.is_gift == "Y")
					{
						hasGiftCard = true;
					}
					else
					{
						ItemShopUtil.InsertItem(itemData);
					}

					rewardItems.Add(new BattleResultPopup.ItemData(itemData.iisn, itemData.cnt));
				}

				BaseBehaviour.uiManager.headerUI.Refresh();

				int usn = 0;
				// A non-zero fuhsn identifies the friend character; its owner's user number goes
				// to the popup.
				if (msgAns.fuhsn > 0)
				{
					usn = BaseBehaviour.dataManager.otherUserCharacterMap[msgAns.fuhsn].usn;
				}

				// The result counts as a break-in only when break-in data existed and the player
				// accepted it.
				bool breakin = (m_mbi != null && m_triedBreakIn);

				popupGO.GetComponent<BattleResultPopup>().ShowMissionResult(
					m_im,
					m_imd,
					m_infoStory,
					characterDataList,
					msgAns.d_cash,
					rewardGold,
					msgAns.d_fp,
					0,
					rewardCards,
					rewardItems,
					usn,
					true,
					hasGiftCard,
					breakin);

				HideBattleUI();
			});
		}

		/// <summary>
		/// The drops addon is hidden before the base hides the rest of the battle UI.
		/// </summary>
		public override void HideBattleUI()
		{
			m_dropsAddon.SetActive(false);

			base.HideBattleUI();
		}

		/// <summary>
		/// Returns the rewards that match a recorded drop on icsn, level and rank first, in drop
		/// order. Each reward is used at most once, so two identical drops need two identical
		/// rewards. Rewards with no matching drop, including mb_cData, follow at the end of the
		/// returned list.
		/// </summary>
		private List<Data.Card> SortByDropOrder(List<Data.Card> rewards)
		{
			// Example: drops [A1, B2, A1] and rewards [B2, A1, C3, A1] give [A1, B2, A1, C3]. The
			// caller's list is changed, because matched cards are removed from it.
			List<Data.Card> list = new List<Data.Card>();
			foreach (var dropedCard in m_dropedCards)
			{
				for (int offset = 0, count = rewards.Count; offset < count; ++offset)
				{
					Data.Card card = rewards[offset];
					if (dropedCard.icsn == card.icsn && dropedCard.level == card.level && dropedCard.rank == card.rank)
					{
						list.Add(card);
						// Removing shifts later items, so the search stops at the first match and
						// the next drop searches the shortened list from the start.
						rewards.RemoveAt(offset);
						break;
					}
				}
			}

			list.AddRange(rewards);
			return list;
		}

		/// <summary>
		/// The lose popup gets no experience data, story mode is reset because a loss during a
		/// story ends it, and the battle UI is hidden.
		/// </summary>
		private void ShowLoseResult(Msg.Mission.ReqEndMissionBattle requestData, Msg.Mission.AnsEndMissionBattle msgAns)
		{
			BaseBehaviour.popupManager.Show(PopupManager.Popup.Battle_BattleResult, (popup, popupGO) =>
			{
				List<BattleResultPopup.CharacterData> characterDataList = new List<BattleResultPopup.CharacterData>();

				if (msgAns.uhsn1 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter1,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn1],
													null,
													requestData.is_alive1));
				}
				if (msgAns.uhsn2 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter2,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn2],
													null,
													requestData.is_alive2));
				}
				if (msgAns.uhsn3 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter3,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn3],
													null,
													requestData.is_alive3));
				}
				if (msgAns.uhsn4 > 0)
				{
					characterDataList.Add(new BattleResultPopup.CharacterData(
													oldCharacter4,
													BaseBehaviour.dataManager.myCharacterMap[msgAns.uhsn4],
													null,
													requestData.is_alive4));
				}

				BaseBehaviour.uiManager.headerUI.Refresh();
				popupGO.GetComponent<BattleResultPopup>().ShowMissionResult(m_im, m_imd, characterDataList);

				// 스토리 읽는 중에 패배한 경우 체크
				StoryUtil.currStoryMode = StoryUtil.StoryMode.None;

				HideBattleUI();
			});
		}

		/// <summary>
		/// Finish passes through. FirstBattle moves to Step0_1, ends the tutorial pause and returns
		/// false so EndBattle stops. MissionBattle1 starts step 0_2 and lets the battle end.
		/// </summary>
		private bool TutorialChangeState()
		{
			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.Finish)
			{
				return true;
			}

			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.FirstBattle)
			{
				BaseBehaviour.tutorialManager.currState = TutorialManager.State.Step0_1;
				BaseBehaviour.tutorialManager.TutorialEndPause();
				return false;
			}
			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.MissionBattle1)
			{
				BaseBehaviour.tutorialManager.StartStep0_2();
			}

			return true;
		}

		private void TutorialWinFirstBattle()
		{
			BaseBehaviour.tutorialManager.ClearScreen();
			BaseBehaviour.tutorialManager.TutorialStartPause();
			EndBattle(true);
		}

		/// <summary>
		/// Example outside replays: area "A", order 3, mission "M", phase 2 of 3 gives "A-3. M
		/// (2/3)".
		/// </summary>
		public override string GetTitle()
		{
			string title;
			if (StoryUtil.currStoryMode == StoryUtil.StoryMode.Replay)
			{
				title = BaseBehaviour.FormatScript(
						"STORY_REPLAYBATTLE",
						m_infoStory.title_no,
						m_infoStory.title);
			}
			else
			{
				title = string.Format(
						"{0}-{1}. {2} ({3}/{4})",
						m_ima.title,
						m_order,
						m_im.title,
						battlePhase,
						maxBattlePhase);
			}

			return title;
		}

		/// <summary>
		/// Plays a scripted story action, calls nextStep after the action's returned duration, and
		/// returns that duration to the caller.
		/// </summary>
		public float StoryException(string acode, System.Action nextStep)
		{
			float t = PlayStoryException(acode);
			SetTimeout(t, () =>
			{
				if (nextStep != null)
				{
					nextStep();
				}
			});
			return t;
		}

		/// <summary>
		/// Each action code triggers its effect and returns the seconds to wait before the story
		/// continues; timers started here may run past that wait.
		/// </summary>
		private float PlayStoryException(string acode)
		{
			Debug.Log(acode);
			if (acode == "party_appear")
			{
				ShowCharacter(true, 2, true);
				ShowCharacter(true, 3, true);
				return 1f;
			}
			else if (acode == "gerard_disappear")
			{
				ClearAllTempCharacters(false);
				return 0f;
			}
			else if (acode == "atk_spaldi")
			{
				// 커맨드 내려주기
				if (m_playerCharCtrls[1] != null && m_playerCharCtrls[1].isSetup && m_playerCharCtrls[1].status.isAlive)
				{
					// The attack from slot 1 is queued only while that character is set up and
					// alive; otherwise the action does nothing and takes no time.
					SetTimeout(0.5f, RunCommand, m_playerCharCtrls[1], Command.Attack, m_enemyCharCtrls[0]);
				}
				else
				{
					return 0f;
				}
				// The hit animation and effect on enemy actor 0 start 1 s in, after the 0.5 s
				// attack begins.
				SetTimeout(1f, () =>
				{
					// 아르고 히트 애니메이션 재생
					StoryUtil.enemyActor[0].transform.GetChild(0).GetComponent<Animation>().Play("attacked");
					StoryUtil.enemyActor[0].transform.GetChild(0).GetComponent<Animation>().PlayQueued("idle_battle");
					// 이펙트 가능하면 출력
					SetTimeout(0.0f, () =>
					{
						GameObject effect = BaseBehaviour.battleManager.GetResource("vfx_hit02");
						if (effect != null)
						{
							GameObject unitEffect = InstantiatePrefab(StoryUtil.enemyActor[0].transform.GetChild(0).FindChild("Bip001").gameObject, effect);
							BaseBehaviour.resourceManager.ResetShader(unitEffect);
							SetActive(unitEffect, true);
						}
					});
				});
				return 1.5f;
			}
			else if (acode == "spaldi_disapear")
			{
				SetTimeout(0.5f, () =>
				{
					ClearAllTempCharacters(false);
				});
				return 0f;
			}
			else if (acode == "shake")
			{
				battleField.DoCameraAction(AnimationType.attacked);
				return 0f;
			}
			else if (acode == "argo_appear")
			{
				// The returned temp character is stored as enemy actor 0, which the other actions
				// animate.
				StoryUtil.enemyActor[0] = SetTempCharacter(10102, false, 0, 1.2f, 0.5f);
				return 0.8f;
			}
			else if (acode == "argo_disappear")
			{
				BaseBehaviour.TweenAlphaChildren(StoryUtil.enemyActor[0], 0.5f, 0f);
				EffectUtil.FadeOutEffect(StoryUtil.enemyActor[0], 0.5f);
				return 0f;
			}
			else if (acode == "tyr_poison")
			{
				StoryUtil.enemyActor[0].transform.GetChild(0).GetComponent<Animation>().Play("buff");
				SetTimeout(0.8f, () =>
				{
					m_playerCharCtrls[0].PlayHit();
					m_playerCharCtrls[0].AddVFX("vfx_story_tyr_curse", m_playerCharCtrls[0].modelingObject.transform.FindChild("Bip001"));
				});
				return 2.5f;
			}
			else if (acode == "tyr_cure")
			{
				// Shrinks the curse particles in three steps: a start size of 1 becomes 0.6 now,
				// 0.3 after 0.4 s and 0 after 0.7 s.
				Transform m_temp = m_playerCharCtrls[0].modelingObject.transform.FindChild("Bip001");
				if (m_temp != null)
				{
					m_temp = m_temp.FindChild("vfx_story_tyr_curse");
				}
				if (m_temp != null)
				{
					foreach (ParticleSystem ps in m_temp.GetComponentsInChildren<ParticleSystem>())
					{
						ps.startSize = ps.startSize * 0.6f;
					}
					SetTimeout(0.4f, () =>
					{
						foreach (ParticleSystem ps in m_temp.GetComponentsInChildren<ParticleSystem>())
						{
							ps.startSize = ps.startSize * 0.5f;
						}
					});
					SetTimeout(0.7f, () =>
					{
						foreach (ParticleSystem ps in m_temp.GetComponentsInChildren<ParticleSystem>())
						{
							ps.startSize = 0;
						}
					});
				}
				return 0f;
			}
			else if (acode == "gaia_appear")
			{
				StoryUtil.enemyActor[0] = SetTempCharacter(10104, false, 0, 1.5f, 1.0f);
				SetTimeout(1.5f, () =>
				{
					EffectUtil.TweenAlphaEffect(StoryUtil.enemyActor[0], 0.8f, 1f, 0.5f);
				});
				return 0.2f;
			}
			else if (acode == "argo_ultimate")
			{
				// 커맨드 내려주기
				m_argoTurnStop = true;

				// 버프기를 쓸 경우 다는 무조건 hero의 값을 타겟으로 잡음
				RunCommand(m_enemyCharCtrls[0], Command.Smash, m_playerCharCtrls[0]);

				// The flag set above makes OnEndCommand ignore the end of this scripted Smash
				// command.
				return 2.3f;
			}
			else if (acode == "revive_tyr")
			{
				if (m_playerCharCtrls[0].status.isAlive)
				{
					return 0f;
				}
				// An already living leader is left alone; otherwise status is reset and the
				// revival animation plays.
				m_playerCharCtrls[0].status.Reset();
				m_playerCharCtrls[0].PlayRevival();
				GameObject m_temp2 = m_playerCharCtrls[0].AddVFX("vfx_revival", EffectDummyType.d_body_c);
				if (m_temp2)
				{
					// The revival effect is detached from the character and destroyed after 2 s.
					m_temp2.transform.parent = null;
					Destroy(m_temp2, 2f);
				}
				return 2f;
			}
			else if (acode == "atk_argo")
			{
				// The leader uses a normal attack when its character sn is 1 and Smash otherwise;
				// the death animation and camera shake follow at 0.5 s.
				if (m_playerCharCtrls[0].infoCharacter.sn == 1)
				{
					SetTimeout(0.1f, RunCommand, m_playerCharCtrls[0], Command.Attack, m_enemyCharCtrls[0]);
				}
				else
				{
					SetTimeout(0.1f, RunCommand, m_playerCharCtrls[0], Command.Smash, m_enemyCharCtrls[0]);
				}
				SetTimeout(0.5f, () =>
				{
					m_enemyCharCtrls[0].PlayArgo2Die();
					battleField.DoCameraAction(AnimationType.Attacked2);
				});
				return 1.8f;
			}
			else if (acode == "finish_argo")
			{
				m_enemyCharCtrls[0].PlayArgo2Die2();
				battleField.DoCameraAction(AnimationType.attacked);
				return 2f;
			}
			else if (acode == "delay")
			{
				return 1.5f;
			}
			else if (acode == "argo_sound")
			{
				// 아르고 사망 사운드 추가
				BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_argo);
				return 0f;
			}
			// Unknown action codes do nothing and take no time.
			return 0f;
		}

		private void PlayEnemyActorHit()
		{
			StoryUtil.enemyActor[0].transform.GetChild(0).GetComponent<Animation>().Play("attacked");
			StoryUtil.enemyActor[0].transform.GetChild(0).GetComponent<Animation>().PlayQueued("idle_battle");
			// 이펙트 가능하면 출력
			SetTimeout(0.0f, () =>
			{
				GameObject effect = BaseBehaviour.battleManager.GetResource("vfx_hit02");
				if (effect != null)
				{
					GameObject unitEffect = InstantiatePrefab(StoryUtil.enemyActor[0].transform.GetChild(0).FindChild("Bip001").gameObject, effect);
					BaseBehaviour.resourceManager.ResetShader(unitEffect);
					SetActive(unitEffect, true);
				}
			});
		}
		private void ClearTempCharacters()
		{
			ClearAllTempCharacters(false);
		}
		private void PlayCurseOnLeader()
		{
			m_playerCharCtrls[0].PlayHit();
			m_playerCharCtrls[0].AddVFX("vfx_story_tyr_curse", m_playerCharCtrls[0].modelingObject.transform.FindChild("Bip001"));
		}
		private static void FadeInEnemyActor()
		{
			EffectUtil.TweenAlphaEffect(StoryUtil.enemyActor[0], 0.8f, 1f, 0.5f);
		}
		private void PlayEnemyDeath()
		{
			m_enemyCharCtrls[0].PlayArgo2Die();
			battleField.DoCameraAction(AnimationType.Attacked2);
		}
	}
}
