/*
 * Drives one battle character in Unity. Set fills its status and skill data from character data,
 * then loads the model prefab asynchronously; the load callback builds the effect-dummy map, the
 * animation controller and the idle pose. The OnTurnStart coroutine and OnTurnEnd run each turn:
 * passives, damage, death and revival, cooldowns, and effect expiry. Animation, visual and sound
 * effects are scheduled with SetTimeout and anchored to "d_"-prefixed dummy transforms. Looping
 * effects are tracked per active skill-effect type. The static autoModeTarget and the
 * battleManager singletons are shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Battle
{
	/// <summary>
	/// 전투 캐릭터 컨트롤러.
	/// </summary>
	public class BattleCharCtrl : BaseBehaviour
	{
		#region Fields

		/// <summary>
		/// Each instance takes the next value of the static counter when it is constructed, so the
		/// first controller created gets 0, the next 1, and so on. The uid property exposes it as
		/// the per-character effect id.
		/// </summary>
		[SerializeField] int m_uid = s_uid++;
		/// <summary>
		/// Cache for the model's CharModelData. The load callback replaces it, Clear nulls it, and
		/// the charModelData getter searches the children again while it is null.
		/// </summary>
		[SerializeField] private CharModelData m_charModelData;
		/// <summary>
		/// Filled lazily by the status getter. It stays disabled, so Unity never runs its per-frame
		/// callbacks, and it serves as the character's stat and skill-effect store.
		/// </summary>
		[SerializeField] private BattleCharStatus m_status;
		[SerializeField] private BattleCharModelingCtrl m_modelingCtrl;
		/// <summary>
		/// Each skill-data slot is created on first access through its property, as a disabled
		/// component on this GameObject. GetBattleSkillDataIter touches every property, so every
		/// slot exists after the first iteration, even on monsters.
		/// </summary>
		[SerializeField] private BattleAttackSkillData m_attackSkillData;
		[SerializeField] private BattleSmashSkillData m_smashSkillData;
		[SerializeField] private BattleSpellSkillData m_spellSkillData;
		[SerializeField] private BattleUltimateSkillData m_ultimateSkillData;
		[SerializeField] private BattleCardSkillData m_cardSkill_1_Data;
		[SerializeField] private BattleCardSkillData m_cardSkill_2_Data;
		[SerializeField] private BattleCardSkillData m_cardSkill_3_Data;
		[SerializeField] private BattleItemSkillData m_itemSkillData;
		[SerializeField] private BattleSkillData m_noneSkillData;

		/// <summary>
		/// Backing value for selectable. Together with isAutoModeTarget it decides whether the
		/// target mark is shown.
		/// </summary>
		private bool m_selectable;
		/// <summary>
		/// Lazily loaded target-mark effect, parented under the d_ui dummy or its fallback.
		/// </summary>
		private GameObject m_targetMark;
		private bool m_hideTurnMark;
		private GameObject m_turnMark;
		/// <summary>
		/// Shared by all instances, so at most one character is the auto-mode target at a time.
		/// Assign it only through the autoModeTarget setter, which refreshes both the old and the
		/// new holder.
		/// </summary>
		private static BattleCharCtrl s_autoModeTarget;
		/// <summary>
		/// Slot index within the party. isFrontRow and logName read it, and Set and Clear leave it
		/// unchanged.
		/// </summary>
		public int battlePosition;
		private Info.InfoMonsterAI m_currentAI;
		/// <summary>
		/// Counts turns this character actually used. OnTurnStart applies Duration-type passive
		/// effects only while it is still 0.
		/// </summary>
		private int m_playTurnCnt;
		/// <summary>
		/// Becomes true only at the end of a successful Set. Clear and a failed Set leave it false.
		/// isUnbeatable and OnTurnEnd depend on it.
		/// </summary>
		private bool m_isSetup;

		private Data.Character m_character;
		private Info.InfoCharacter m_infoCharacter;
		private int m_userSN;
		private string m_characterName;
		private AttrType m_attrType;
		private Info.InfoSkill m_guildBuffSkill;
		private bool m_isHero;
		private bool m_isMonster;
		private bool m_inited;
		/// <summary>
		/// True from SetModeling until the load callback runs. While it is true, modelingCtrl and
		/// the dummy map are not ready yet.
		/// </summary>
		private bool m_isLoadingModeling;

		/// <summary>
		/// Invoked with this controller once a model has been instantiated and fully prepared. It
		/// is not invoked when the prefab is missing.
		/// </summary>
		public System.Action<BattleCharCtrl> onLoadModeling;
		/// <summary>
		/// Cleared by both Set and Clear so that counts never carry over between characters.
		/// </summary>
		public SafeDictionary<int, int> doAiCount = new SafeDictionary<int, int>();
		/// <summary>
		/// Maps dummy names such as d_body_c to transforms inside the current model. It is rebuilt
		/// on each model load, and a missing key is treated as a null transform by GetEffectDummy.
		/// </summary>
		SafeDictionary<string, Transform> m_effectDummyMap = new SafeDictionary<string, Transform>();
		/// <summary>
		/// A key's presence means loop visuals have been instantiated for that skill-effect type.
		/// AddLoopFX and ShowLoopVFX skip types that already have an entry.
		/// </summary>
		SafeDictionary<SkillEffectType, List<GameObject>> m_loopVfxMap = new SafeDictionary<SkillEffectType, List<GameObject>>();
		GameObject m_modelingPosition;
		GameObject m_modelingObject;
		Renderer[] m_modelingRenderers;
		/// <summary>
		/// Name of the instantiated model. It is reset to empty when Set fails.
		/// </summary>
		string m_modelName = string.Empty;
		/// <summary>
		/// Cached display label. Set and Clear reset it to null so logName rebuilds it from the new
		/// name and position.
		/// </summary>
		string m_logName;

		#endregion

		#region Static Fields

		private static int s_uid = 0;
		/// <summary>
		/// Static shortcuts into the battleManager singleton, so every instance talks to the same
		/// UI and field.
		/// </summary>
		static BattleUI battleUI { get { return battleManager.battleUI; } }
		static BattleField battleField { get { return battleManager.battleField; } }

		#endregion

		#region Static
		/// <summary>
		/// 세팅이 완료되었는지 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if setup was ised, <c>false</c> otherwise.</returns>
		/// <param name="battleCharCtrls">Battle char control.</param>
		public static bool IsSetup(params BattleCharCtrl[] battleCharCtrls)
		{
			// LINQ All returns true for an empty argument list, so IsSetup() with no controllers
			// is true. Any null element makes the whole result false.
			return battleCharCtrls.All(battleCharCtrl => IsSetup(battleCharCtrl));
		}

		/// <summary>
		/// 세팅이 완료되었는지 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if setup was ised, <c>false</c> otherwise.</returns>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static bool IsSetup(BattleCharCtrl battleCharCtrl)
		{
			// A null controller counts as not set up, which lets callers pass empty party slots
			// without checking.
			if (battleCharCtrl == null)
			{
				return false;
			}

			return battleCharCtrl.m_isSetup;
		}

		/// <summary>
		/// 죽었는지 여부를 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if alive was ised, <c>false</c> otherwise.</returns>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static bool IsAlive(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				return false;
			}

			// Reading status creates a BattleCharStatus component if none exists yet.
			return battleCharCtrl.status.isAlive;
		}

		/// <summary>
		/// 공격이 가능한지 여부를 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if attack was ised, <c>false</c> otherwise.</returns>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static bool CanAttack(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				return false;
			}

			// Null yields false. Otherwise the result follows the canAttack rules: alive, not
			// stunned, no seal turn, and no ChairmanImmobilize effect.
			return battleCharCtrl.canAttack;
		}

		/// <summary>
		/// 공격을 받을 수 있는지 여부를 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if be attacked was ised, <c>false</c> otherwise.</returns>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static bool CanBeAttacked(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				return false;
			}

			// Null yields false. Otherwise the result is true only for a living character that
			// isUnbeatable does not exclude.
			return battleCharCtrl.canBeAttacked;
		}

		/// <summary>
		/// 초기화.
		/// </summary>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static void Clear(BattleCharCtrl battleCharCtrl)
		{
			// Null is ignored. Otherwise the call does the full instance reset, including
			// destroying the model.
			if (battleCharCtrl == null)
			{
				return;
			}

			battleCharCtrl.Clear();
		}

		/// <summary>
		/// 셋업.
		/// </summary>
		/// <param name="battleCharCtrl">Battle char control.</param>
		/// <param name="character">Character.</param>
		/// <param name="guildBuffSkill">Guild buff skill.</param>
		/// <param name="rimColor">Rim color.</param>
		public static void Set(BattleCharCtrl battleCharCtrl, Data.Character character, Info.InfoSkill guildBuffSkill, Color rimColor)
		{
			// Forwards to the non-break-in overload. A null controller makes the call do nothing.
			if (battleCharCtrl == null)
			{
				return;
			}

			battleCharCtrl.Set(character, guildBuffSkill, rimColor);
		}

		/// <summary>
		/// 선택여부를 설정하는 함수.
		/// </summary>
		/// <param name="battleCharCtrl">Battle char control.</param>
		/// <param name="value">If set to <c>true</c> value.</param>
		public static void SetSelectable(BattleCharCtrl battleCharCtrl, bool value)
		{
			if (battleCharCtrl == null)
			{
				return;
			}

			// Goes through the property setter, so the target mark and status UI are refreshed,
			// not just the flag.
			battleCharCtrl.selectable = value;
		}

		/// <summary>
		/// 하이라이트 시키는 함수.
		/// </summary>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static void Highlight(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				return;
			}

			battleCharCtrl.Highlight();
		}

		/// <summary>
		/// 하이라이트를 중지 시키는 함수.
		/// </summary>
		/// <param name="battleCharCtrl">Battle char control.</param>
		public static void StopHighlight(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				return;
			}

			battleCharCtrl.StopHighlight();
		}
		#endregion

		#region Properties
		/// <summary>
		/// VFX와 SFX를 생성하기 위해 사용되는 fxId 역할을 하는 id.
		/// </summary>
		/// <value>The uid.</value>
		public int uid { get { return m_uid; } }

		/// <summary>
		/// 캐릭터 모델링 데이터.
		/// </summary>
		/// <value>The char model data.</value>
		public CharModelData charModelData
		{
			get
			{
				if (m_charModelData == null)
				{
					// The search includes inactive children. FirstOrDefault gives null when none
					// exists, so the search repeats on each access until a component is found.
					m_charModelData = GetComponentsInChildren<CharModelData>(true).FirstOrDefault();
				}

				return m_charModelData;
			}
		}

		/// <summary>
		/// 전투 캐릭터 정보(체력, 스킬효과 등등).
		/// </summary>
		/// <value>The status.</value>
		public BattleCharStatus status
		{
			get
			{
				if (m_status == null)
				{
					// Reuses an existing BattleCharStatus on this GameObject or adds one. It is
					// disabled at once so that it acts only as data.
					m_status = GetOrAddComponent<BattleCharStatus>(gameObject);
					m_status.enabled = false;
				}

				return m_status;
			}
		}

		/// <summary>
		/// 캐릭터 모델 제어하기 위함 (에니메이션 재생, Clip 길이 조회).
		/// </summary>
		/// <value>The modeling control.</value>
		public BattleCharModelingCtrl modelingCtrl
		{
			get
			{
				return m_modelingCtrl;
			}
		}

		/// <summary>
		/// 공격 스킬 데이터.
		/// </summary>
		/// <value>The attack skill data.</value>
		public BattleAttackSkillData attackSkillData
		{
			get
			{
				if (m_attackSkillData == null)
				{
					// A destroyed component compares equal to null in Unity, so a fresh disabled
					// component is added on the next access.
					m_attackSkillData = gameObject.AddComponent<BattleAttackSkillData>();
					m_attackSkillData.enabled = false;
				}

				return m_attackSkillData;
			}
		}

		/// <summary>
		/// 강타 스킬 데이터.
		/// </summary>
		/// <value>The smash skill data.</value>
		public BattleSmashSkillData smashSkillData
		{
			get
			{
				if (m_smashSkillData == null)
				{
					m_smashSkillData = gameObject.AddComponent<BattleSmashSkillData>();
					m_smashSkillData.enabled = false;
				}

				return m_smashSkillData;
			}
		}

		/// <summary>
		/// 마법 스킬 데이터.
		/// </summary>
		/// <value>The spell skill data.</value>
		public BattleSpellSkillData spellSkillData
		{
			get
			{
				if (m_spellSkillData == null)
				{
					m_spellSkillData = gameObject.AddComponent<BattleSpellSkillData>();
					m_spellSkillData.enabled = false;
				}

				return m_spellSkillData;
			}
		}

		/// <summary>
		/// 궁극기 스킬 데이터.
		/// </summary>
		/// <value>The ultimate skill data.</value>
		public BattleUltimateSkillData ultimateSkillData
		{
			get
			{
				if (m_ultimateSkillData == null)
				{
					m_ultimateSkillData = gameObject.AddComponent<BattleUltimateSkillData>();
					m_ultimateSkillData.enabled = false;
				}

				return m_ultimateSkillData;
			}
		}

		/// <summary>
		/// 카드 스킬1 데이터.
		/// </summary>
		/// <value>The card1 skill data.</value>
		public BattleCardSkillData cardSkill_1_Data
		{
			get
			{
				if (m_cardSkill_1_Data == null)
				{
					m_cardSkill_1_Data = gameObject.AddComponent<BattleCardSkillData>();
					m_cardSkill_1_Data.enabled = false;
				}

				return m_cardSkill_1_Data;
			}
		}

		/// <summary>
		/// 카드 스킬 2 데이터.
		/// </summary>
		/// <value>The card2 skill data.</value>
		public BattleCardSkillData cardSkill_2_Data
		{
			get
			{
				if (m_cardSkill_2_Data == null)
				{
					m_cardSkill_2_Data = gameObject.AddComponent<BattleCardSkillData>();
					m_cardSkill_2_Data.enabled = false;
				}

				return m_cardSkill_2_Data;
			}
		}

		/// <summary>
		/// 카드 스킬 3 데이터.
		/// </summary>
		/// <value>The card3 skill data.</value>
		public BattleCardSkillData cardSkill_3_Data
		{
			get
			{
				if (m_cardSkill_3_Data == null)
				{
					m_cardSkill_3_Data = gameObject.AddComponent<BattleCardSkillData>();
					m_cardSkill_3_Data.enabled = false;
				}

				return m_cardSkill_3_Data;
			}
		}

		/// <summary>
		/// 아이템 스킬 데이터.
		/// </summary>
		/// <value>The item skill data.</value>
		public BattleItemSkillData itemSkillData
		{
			get
			{
				if (m_itemSkillData == null)
				{
					m_itemSkillData = gameObject.AddComponent<BattleItemSkillData>();
					m_itemSkillData.enabled = false;
				}

				return m_itemSkillData;
			}
		}

		/// <summary>
		/// 아직무것도 안하는 스킬 데이터.
		/// </summary>
		/// <value>The none skill data.</value>
		public BattleSkillData noneSkillData
		{
			get
			{
				if (m_noneSkillData == null)
				{
					m_noneSkillData = gameObject.AddComponent<BattleSkillData>();
					// The fallback slot is initialised once with Command.None, no skill and 0.
					// GetSkillData returns it for any unmapped command.
					m_noneSkillData.Set(Command.None, null, 0);
					m_noneSkillData.enabled = false;
				}

				return m_noneSkillData;
			}
		}

		/// <summary>
		/// 선택 가능여부.
		/// </summary>
		/// <value><c>true</c> if selectable; otherwise, <c>false</c>.</value>
		public bool selectable
		{
			get
			{
				return m_selectable;
			}

			set
			{
				// The flag is stored even when no model exists yet. The mark is then created and
				// synced later, when targetMark or RefreshTargetMark is next touched.
				m_selectable = value;

				// There is no dummy to hang the mark on and no status UI worth updating until a
				// model is present.
				if (modelingObject == null)
				{
					return;
				}

				RefreshTargetMark();

				// The status widget may not exist for this character, so it is updated only when
				// found.
				BattleUI_StatusUI battleUI_Status = battleUI.GetStatusUI(this);
				if (battleUI_Status)
				{
					battleUI_Status.selectable = value;
				}
			}
		}

		GameObject targetMark
		{
			get
			{
				// The mark is loaded once under the d_ui dummy, which falls back to the model root
				// when missing. The player and enemy sides use different effects.
				if (!m_targetMark)
				{
					Transform targetMarkDummy = GetEffectDummy(EffectDummyType.d_ui);
					m_targetMark = PrefabManager.LoadUIEffectLoop(targetMarkDummy.gameObject, battleManager.IsPlayerParty(this) ? PrefabManager.UIEffect.Battle_vfx_BattleTargetPlayer : PrefabManager.UIEffect.Battle_vfx_BattleTargetEnemy);
					if (m_targetMark)
					{
						var localPosition = m_targetMark.transform.localPosition;
						// Only the local z is overridden, to 0.01, and x and y keep the prefab's
						// values.
						localPosition.z = 0.01f;
						m_targetMark.transform.localPosition = localPosition;

						// m_targetMark is already assigned at this point, so the nested getter
						// call inside RefreshTargetMark returns the cached object instead of
						// loading again.
						RefreshTargetMark();
					}
				}

				return m_targetMark;
			}
		}

		/// <summary>
		/// Sets the target mark enable.
		/// </summary>
		public void RefreshTargetMark() { BaseBehaviourBase.SetActive(targetMark, m_selectable || isAutoModeTarget); }

		/// <summary>
		/// 현재 캐릭터의 턴인지 여부를 알려옵니다.
		/// </summary>
		/// <value><c>true</c> if my turn; otherwise, <c>false</c>.</value>
		public bool myTurn { get { return battleManager.currentCharacter == this; } }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> show turn mark.
		/// </summary>
		/// <value><c>true</c> if show turn mark; otherwise, <c>false</c>.</value>
		public bool showTurnMark
		{
			get
			{
				// Story battles suppress the turn mark entirely.
				if (StoryBattleManager.hasInstance)
				{
					return false;
				}

				// Example: hideTurnMark false with myTurn true gives true. The same case with
				// hideTurnMark true gives false, whatever the turn or auto mode says.
				return !m_hideTurnMark && (myTurn || isAutoModeTarget);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> hide turn mark.
		/// </summary>
		/// <value><c>true</c> if hide turn mark; otherwise, <c>false</c>.</value>
		public bool hideTurnMark
		{
			get
			{
				return m_hideTurnMark;
			}
			set
			{
				// Each assignment refreshes the mark, which loads it if it does not exist yet.
				m_hideTurnMark = value;
				RefreshTurnMark();
			}
		}

		GameObject turnMark
		{
			get
			{
				// Same lazy pattern as targetMark, using the turn-mark effects for the player and
				// enemy sides.
				if (m_turnMark == null)
				{
					Transform dummy = GetEffectDummy(EffectDummyType.d_ui);
					bool isMyChar = battleManager.IsPlayerParty(this);
					m_turnMark = PrefabManager.LoadUIEffectLoop(dummy.gameObject, isMyChar? PrefabManager.UIEffect.Battle_UI_TurnMarkPlayerEffect : PrefabManager.UIEffect.Battle_UI_TurnMarkEnemyEffect);

					if (m_turnMark)
					{
						Vector3 localPosition = m_turnMark.transform.localPosition;
						localPosition.z = 0.01f;
						m_turnMark.transform.localPosition = localPosition;

						RefreshTurnMark();
					}
				}

				return m_turnMark;
			}
		}

		/// <summary>
		/// Sets the turn mark enable.
		/// </summary>
		public void RefreshTurnMark() { BaseBehaviourBase.SetActive(turnMark, showTurnMark); }

		/// <summary>
		/// 자동 플레이에서 다음 액션을 실행하는 유닛.
		/// </summary>
		/// <value>The auto mode target.</value>
		public static BattleCharCtrl autoModeTarget
		{
			get { return s_autoModeTarget; }
			set
			{
				// Reassigning the same controller does nothing. Otherwise the previous holder
				// refreshes first so that its marks turn off, and then the new one turns its marks
				// on.
				if (s_autoModeTarget == value)
				{
					return;
				}

				var lastAM = s_autoModeTarget;

				s_autoModeTarget = value;

				if (lastAM)
				{
					lastAM.RefreshAutoMode();
				}
				
				if (s_autoModeTarget)
				{
					s_autoModeTarget.RefreshAutoMode();
				}
			}
		}

		/// <summary>
		/// Refreshes the mode.
		/// </summary>
		public void RefreshAutoMode()
		{
			// Updates the status widget, if one exists, then both marks, because all three depend
			// on isAutoModeTarget.
			var uiStatus = battleUI.GetStatusUI(this);
			if (uiStatus)
			{
				uiStatus.Refresh();
			}

			RefreshTargetMark();
			RefreshTurnMark();
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> is auto mode target.
		/// </summary>
		/// <value><c>true</c> if is auto mode target; otherwise, <c>false</c>.</value>
		public bool isAutoModeTarget { get { return battleManager.autoMode && this == s_autoModeTarget; } }


		/// <summary>
		/// 앞 줄인지 여부.
		/// </summary>
		/// <value><c>true</c> if is front row; otherwise, <c>false</c>.</value>
		public bool isFrontRow { get { return battleManager.IsFrontRow(battlePosition); } }

		/// <summary>
		/// 현재 대상자.
		/// </summary>
		/// <value>The current AI.</value>
		public Info.InfoMonsterAI currentAI { get { return m_currentAI; } set { m_currentAI = value; } }

		/// <summary>
		/// 플레이 한 턴 수.
		/// </summary>
		/// <value>The play turn count.</value>
		public int playTurnCnt { get { return m_playTurnCnt; } }

		/// <summary>
		/// 세팅이 완료되었는지 알려옵니다.
		/// </summary>
		/// <value><c>true</c> if is setup; otherwise, <c>false</c>.</value>
		public bool isSetup { get { return m_isSetup; } }

		/// <summary>
		/// 캐릭터 정보.
		/// </summary>
		/// <value>The ch base data.</value>
		public Data.Character character { get { return m_character; } }

		/// <summary>
		/// Taken from status.infoCharacter during Set and nulled by Clear. Many members dereference
		/// it without a check, so they need a successful Set first.
		/// </summary>
		public Info.InfoCharacter infoCharacter { get { return m_infoCharacter; } }

		/// <summary>
		/// 캐릭터 주인의 시리얼 번호.
		/// </summary>
		/// <value>The usn.</value>
		public int userSN { get { return m_userSN; } }

		/// <summary>
		/// 캐릭터 이름.
		/// </summary>
		/// <value>The name of the character.</value>
		public string characterName
		{
			get
			{
				return m_characterName;
			}
		}

		/// <summary>
		/// 캐릭터 속성.
		/// </summary>
		/// <value>The type of the attribute.</value>
		public AttrType attrType
		{
			get
			{
				return m_attrType;
			}
		}

		/// <summary>
		/// 길드 버프 얻기/세팅
		/// </summary>
		/// <value>The type of the attribute.</value>
		public Info.InfoSkill guildBuffSkill
		{
			get
			{
				return m_guildBuffSkill;
			}

			set
			{
				m_guildBuffSkill = value;
			}
		}

		/// <summary>
		/// 영웅 여부.
		/// </summary>
		/// <value><c>true</c> if this instance is hero; otherwise, <c>false</c>.</value>
		public bool isHero { get { return m_isHero; } }

		/// <summary>
		/// 몬스터 여부.
		/// </summary>
		/// <value><c>true</c> if this instance is monster; otherwise, <c>false</c>.</value>
		public new bool isMonster { get { return m_isMonster; } set { m_isMonster = value; } }

		/// <summary>
		/// 친구 의뢰 도우미 영입 여부입니다
		/// </summary>
		/// <value><c>true</c> if this instance is monster; otherwise, <c>false</c>.</value>
		public bool isFriend { get { return battleManager.IsPlayerParty(this) && !(m_userSN == dataManager.GetUSN()); } }
		#endregion

		/// <summary>
		/// Looks up the ModelingPosition child once. Both OnEnable and Set call this, so a Set that
		/// runs before the object is enabled still finds it.
		/// </summary>
		private void Init()
		{
			m_modelingPosition = FindChild("ModelingPosition");

			m_inited = true;
		}

		private void OnEnable()
		{
			if (!m_inited)
			{
				Init();
			}
		}

		/// <summary>
		/// Set the specified character.
		/// </summary>
		/// <param name="character">Character.</param>
		/// <param name="rimColor">Rim color.</param>
		public void Set(Data.Character character, Info.InfoSkill guildBuffSkill, Color rimColor)
		{
			// Regular setup. The model starts in idle, not in the break-in buff pose.
			Set(character, guildBuffSkill, rimColor, false);
		}

		/// <summary>
		/// Set from the Set argument and consumed when the model finishes loading, to choose the
		/// buff animation over idle.
		/// </summary>
		bool m_isBreakIn = false;

		/// <summary>
		/// 침투스 몬스터.
		/// </summary>
		/// <param name="character">Character.</param>
		/// <param name="rimColor">Rim color.</param>
		/// <param name="isBreakIn">시작할 때 보이지 않는 상태.</param>
		public void Set(Data.Character character, Info.InfoSkill guildBuffSkill, Color rimColor, bool isBreakIn)
		{
			// Set first wipes all previous state, then succeeds only if status accepts the
			// character. On failure the controller stays cleared with isSetup false.
			if (!m_inited)
			{
				Init();
			}

			m_isSetup = false;

			Clear();

			// 캐릭터 정보
			if (status.Set(character))
			{
				m_character = character;
				m_userSN = Data.Character.Get_usn(character);
				m_infoCharacter = status.infoCharacter;
				m_characterName = m_infoCharacter.name;
				m_attrType = m_infoCharacter.attribution;
				m_logName = null;
				m_guildBuffSkill = guildBuffSkill;
				// A character is a hero when any hero info entry points at its character serial
				// number. Every other character is treated as a monster.
				m_isHero = infoManager.infoHeroMap.Values.Any(infoHero => infoHero.icsn == m_infoCharacter.sn);
				m_isMonster = !m_isHero;
				m_isBreakIn = isBreakIn;
				// The model loads asynchronously, so isSetup becomes true before the model exists.
				// Check isLoadingModeling or use onLoadModeling before animating.
				SetModeling(rimColor);
				SetSkillData();

				// Removes any Fadeout clip left from a previous death so the reused object does
				// not stay faded.
				BaseBehaviour.RemoveClip(gameObject, "Fadeout");
				doAiCount.Clear();
				// Goes through the setter, so the turn mark is refreshed and created if needed.
				hideTurnMark = false;

				m_isSetup = true;
			}
			else
			{
				m_modelName = string.Empty;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> is loading modeling.
		/// </summary>
		/// <value><c>true</c> if is loading modeling; otherwise, <c>false</c>.</value>
		public bool isLoadingModeling { get { return m_isLoadingModeling; } }

		void SetModeling(Color rimColor)
		{
			// Raised before the request, so the flag is already set if the loader calls back
			// synchronously.
			m_isLoadingModeling = true;

			// m_status is used directly. Set has already created it through status.Set, so it is
			// not null here.
			string modelName = Util.CharacterUtil.GetModelingName(m_status.character);
			resourceManager.LoadModelingPrefab(this.gameObject, modelName, OnLoadModelingPrefab);
		}

		void OnLoadModelingPrefab(string name, Object asset)
		{
			// Cleared first so the flag drops even when the asset turns out missing.
			m_isLoadingModeling = false;

			var prefab = asset as GameObject;
			// The previous model is removed first, so ModelingPosition holds at most the one newly
			// instantiated model.
			DestroyAllChildren(modelingPosition);
			modelingObject = InstantiatePrefab(modelingPosition, prefab, false, false, true);
			if (modelingObject)
			{
				resourceManager.ResetShader(modelingObject);

				// Click forwarding is attached only to models that have a collider.
				if (modelingObject.collider)
				{
					modelingObject.collider.enabled = false;

					AddOnClick(modelingObject, OnClick_modeling);
				}

				// Every transform in the model, including inactive ones, whose name starts with
				// "d_" is registered. With duplicate names, the one visited last replaces the
				// earlier entry.
				m_effectDummyMap.Clear();
				Transform[] transforms = modelingObject.GetComponentsInChildren<Transform>(true);
				foreach (Transform transform in transforms)
				{
					if (transform.name.StartsWith("d_"))
					{
						m_effectDummyMap[transform.name] = transform;
					}
				}

				// The weapon effect depends on the character and its dominant attack attribution.
				// An empty name means no weapon effect is loaded.
				string weaponEffectName = Util.CharacterUtil.GetWeaponEffectName(character, status.atk.maxAttribution);
				if (!string.IsNullOrEmpty(weaponEffectName))
				{
					resourceManager.LoadEffectPrefab(this.gameObject, weaponEffectName, OnLoadWeaponEffectPrefab);
				}


				// Taken from the model root and may be null. The charModelData getter then
				// searches the children.
				m_charModelData = modelingObject.GetComponent<CharModelData>();

				// Added to the model, not to this object. Until this line runs, every Play,
				// StopAnimation and Fadeout call has no controller to use.
				m_modelingCtrl = modelingObject.AddComponent<BattleCharModelingCtrl>();
				if (m_isBreakIn)
				{
					// A break-in character opens with the buff animation, with idle queued after
					// it.
					PlayBuff();
				}
				else
				{
					AnimationState animationState = m_modelingCtrl.Play(AnimationType.idle_battle);
					if (animationState)
					{
						// Starts the idle loop at a random point. For example, a 2 s clip with
						// Random.value 0.25 begins at 0.5 s, so characters loaded together do not
						// move in step.
						animationState.time = UnityEngine.Random.value * animationState.length;
					}
				}

				m_modelName = modelingObject.name;

				if (onLoadModeling != null)
				{
					onLoadModeling(this);
				}
			}
			else
			{
				Debug.LogWarning(string.Format("Prefab of '{0}' is not exist!", name));
			}
		}

		/// <summary>
		/// The name-based overloads are used with non-exact lookup. A missing dummy falls back to
		/// the model root, then to ModelingPosition, then to this controller's own transform.
		/// </summary>
		public Transform GetEffectDummy(EffectDummyType effectDummyType)
		{
			return GetEffectDummy(effectDummyType.ToString());
		}

		public Transform GetEffectDummy(EffectDummyType effectDummyType, bool exact)
		{
			return GetEffectDummy(effectDummyType.ToString(), exact);
		}

		public Transform GetEffectDummy(string effectDummyName)
		{
			return GetEffectDummy(effectDummyName, false);
		}

		/// <summary>
		/// With exact true, a missing dummy returns null and the fallback is skipped. For example,
		/// d_wing on a model without it gives null, and with exact false it gives the model root.
		/// </summary>
		public Transform GetEffectDummy(string effectDummyName, bool exact)
		{
			Transform transform = m_effectDummyMap[effectDummyName];
			if (transform == null && exact == false)
			{
				if (modelingObject)
				{
					transform = modelingObject.transform;
				}
				else if (modelingPosition)
				{
					transform = modelingPosition.transform;
				}
				else
				{
					transform = this.transform;
				}
			}

			return transform;
		}

		/// <summary>
		/// The same weapon prefab is instantiated and activated under d_weapon and under
		/// d_weapon_l, so a model with both dummies gets two copies and a model with neither gets
		/// none.
		/// </summary>
		void OnLoadWeaponEffectPrefab(string name, Object asset)
		{
			GameObject prefab = asset as GameObject;
			if (prefab)
			{
				{
					EffectDummyType dummyType = EffectDummyType.d_weapon;
					Transform dummy = GetEffectDummy(dummyType);
					if (dummy && dummy.name == dummyType.ToString()) // 이름이 일치하지 않으면 캐싱된 Dummy가 아니다.
					{
						BaseBehaviourBase.SetActive(InstantiatePrefab(dummy.gameObject, prefab), true);
					}
				}

				{
					EffectDummyType dummyType = EffectDummyType.d_weapon_l;
					Transform dummy = GetEffectDummy(dummyType);
					if (dummy && dummy.name == dummyType.ToString()) // 이름이 일치하지 않으면 캐싱된 Dummy가 아니다.
					{
						BaseBehaviourBase.SetActive(InstantiatePrefab(dummy.gameObject, prefab), true);
					}
				}
			}
			else
			{
				Debug.LogWarning(string.Format("Prefab of '{0}' is not exist!", name));
			}
		}

		/// <summary>
		/// Every character gets an attack skill. Heroes also get three card slots, an ultimate and
		/// an item slot. Monsters get smash, spell and ultimate skills looked up by serial numbers
		/// on their info.
		/// </summary>
		void SetSkillData()
		{
			Info.InfoSkill attackSkill = Util.CharacterUtil.GetInfoAttackSkill(status.character);
			attackSkillData.Set(Command.Attack, attackSkill, 1);

			if (Util.CharacterUtil.IsHero(infoCharacter))
			{
				Data.Card skillCard1 = null;
				Data.Card skillCard2 = null;
				Data.Card skillCard3 = null;

				IEnumerable<Data.Card> skillCardIter = Util.HeroUtil.GetSkillCardIter(status.character);
				var skillCardIterator = skillCardIter.GetEnumerator();
				// Takes at most the first three cards from the iterator. Missing cards leave the
				// slot's card null.
				if (skillCardIterator.MoveNext())
				{
					skillCard1 = skillCardIterator.Current;
				}
				if (skillCardIterator.MoveNext())
				{
					skillCard2 = skillCardIterator.Current;
				}
				if (skillCardIterator.MoveNext())
				{
					skillCard3 = skillCardIterator.Current;
				}

				int skillSlotCount = Util.HeroUtil.GetSkillSlotCount(status.character);

				// A slot is active only when the hero has enough skill slots. For example, with 2
				// slots, cards one and two get Card1 and Card2, while slot three gets Command.None
				// even if a third card exists.
				cardSkill_1_Data.Set((skillSlotCount >= 1) ? Command.Card1 : Command.None, skillCard1);
				cardSkill_2_Data.Set((skillSlotCount >= 2) ? Command.Card2 : Command.None, skillCard2);
				cardSkill_3_Data.Set((skillSlotCount >= 3) ? Command.Card3 : Command.None, skillCard3);

				Info.InfoSkill ultimateSkill = Util.CharacterUtil.GetInfoUltimateSkill(status.character);
				ultimateSkillData.Set(Command.Ultimate, ultimateSkill, 1);

				// The item slot is keyed by the local user's item serial number, read from
				// dataManager.myUser.
				itemSkillData.Set(Command.Item, dataManager.myUser.iisn);
			}
			else
			{
				// The three skill infos are read by index from infoSkillMap using the monster's
				// own serial-number fields.
				Info.InfoSkill smashIS = infoManager.infoSkillMap[infoCharacter.smash_issn];
				Info.InfoSkill spellIS = infoManager.infoSkillMap[infoCharacter.spell_issn];
				Info.InfoSkill ultimateIS = infoManager.infoSkillMap[infoCharacter.ultimate_issn];
				smashSkillData.Set(Command.Smash, smashIS, 1);
				spellSkillData.Set(Command.Spell, spellIS, 1);
				ultimateSkillData.Set(Command.Ultimate, ultimateIS, 1);
			}
		}

		/// <summary>
		/// 캐릭터 모델링 Position.
		/// </summary>
		/// <value>The modeling position.</value>
		public GameObject modelingPosition
		{
			get
			{
				return m_modelingPosition;
			}
		}

		/// <summary>
		/// 캐릭터 모델링 오브젝트.
		/// </summary>
		/// <value>The model.</value>
		public GameObject modelingObject
		{
			get
			{
				// When nothing is cached, the first child of ModelingPosition is treated as the
				// model. The cache is assigned in the load callback and nulled by Clear.
				if (m_modelingObject == null && m_modelingPosition && m_modelingPosition.transform.childCount > 0)
				{
					// 참고 : SetModel을 수행한 시점과 차이가 발생합니다.
					Transform modelingTransform = modelingPosition.transform.GetChild(0);
					m_modelingObject = modelingTransform ? modelingTransform.gameObject : null;
				}

				return m_modelingObject;
			}

			private set
			{
				m_modelingObject = value;
			}
		}

		/// <summary>
		/// 캐릭터에 적용된 모든 스킬효과 데이터를 반환합니다.
		/// </summary>
		/// <returns>The skill effect data.</returns>
		public BattleSkillEffectData[] GetAllSkillEffectData()
		{
			// These four lookups all forward to status, which owns the applied skill-effect
			// components.
			return status.GetAllSkillEffectData();
		}

		/// <summary>
		/// 캐릭터에 적용된 모든 스킬효과 데이터를 반환합니다.
		/// </summary>
		/// <returns>The skill effect data.</returns>
		/// <param name="skillEffect">Skill effect.</param>
		public BattleSkillEffectData[] GetAllSkillEffectData(SkillEffectType skillEffect)
		{
			return status.GetAllSkillEffectData(skillEffect);
		}

		/// <summary>
		/// 캐릭터에 적용된 모든 활성유지 스킬효과 데이터를 반환합니다.
		/// </summary>
		/// <returns>The skill effect data.</returns>
		public BattleSkillEffectData[] GetAllActiveSkillEffectData()
		{
			return status.GetAllActiveSkillEffectData();
		}

		/// <summary>
		/// 캐릭터에 적용된 모든 활성유지 스킬효과 데이터를 반환합니다.
		/// </summary>
		/// <returns>The skill effect data.</returns>
		/// <param name="skillEffect">Skill effect.</param>
		public BattleSkillEffectData[] GetAllActiveSkillEffectData(SkillEffectType skillEffect)
		{
			return status.GetAllActiveSkillEffectData(skillEffect);
		}

		/// <summary>
		/// 턴 시작 시에 수행 되는 코드
		/// </summary>
		public IEnumerator OnTurnStart(int turnCount)
		{
			// Runs as a coroutine each turn start. It re-shows the living model, applies the guild
			// buff on turn 1, applies passives, refreshes status, plays heal, damage, death or
			// revival reactions, then waits for them before clearing per-turn values.
			Debug.Log(string.Format("{0}.OnTurnStart", logName));

			// The turn check is read once and reused for the passive gating and for
			// status.Refresh.
			bool myTurn = this.myTurn;

			if (status.isAlive)
			{
				BaseBehaviourBase.SetActive(modelingObject, true);
			}

			bool firstTurn = turnCount == 1;
			if (firstTurn)
			{
				// The guild buff is added only when the battle's turn count is 1.
				status.AddSkillEffect(this, guildBuffSkill, 1);
			}

			Info.InfoSkill infoPassiveSkill = infoManager.infoSkillMap[m_infoCharacter.passive_issn];
			// A character whose passive serial number has no info entry skips the whole passive
			// step.
			if (infoPassiveSkill)
			{
				int issn = infoPassiveSkill.sn;

				List<BattleCharCtrl> skillTargets = battleManager.GetSkillTargets(this, infoPassiveSkill, this);
				foreach (var infoSkillEffect in Util.SkillUtil.GetInfoSkillEffects(infoPassiveSkill))
				{
					if (!infoSkillEffect)
					{
						continue;
					}

					// Duration passives are granted only on this character's own turn and only
					// before it has used any turn. Other passives run every turn start, limited by
					// the duplicate check below.
					if (infoSkillEffect.effectTimeType == SkillEffectTimeType.Duration)
					{
						if (!myTurn)
						{
							continue;
						}
						if (m_playTurnCnt > 0)
						{
							continue;
						}
					}

					var skillEffectTargets = battleManager.GetSkillEffectTargets(this, infoPassiveSkill, infoSkillEffect, this, skillTargets);
					foreach (var skillEffectTarget in skillEffectTargets)
					{
						// A target that already holds any effect from this passive skill's serial
						// number is skipped, so passives do not stack.
						if (skillEffectTarget.status.GetSkillEffectData(issn))
						{
							continue;
						}

						skillEffectTarget.status.AddSkillEffect(this, infoPassiveSkill, 1, infoSkillEffect);
					}
				}
			}

			// status.Refresh(myTurn) computes the healed, damaged and revived flags that the
			// following steps react to.
			status.Refresh(myTurn);

			if (status.healed)
			{
				battleUI.ShowHealLabel(this);
			}

			if (status.damaged)
			{
				battleUI.ShowDamageLabel(this, 1f);

				// The coroutine waits for the hit clip plus 0.1 s. For example, a 0.8 s clip gives
				// 0.9 s, and a dying enemy boss gets 3 s more, which matches the 3 s delay before
				// PlayBossDie's fade.
				float hitDelay = modelingCtrl.GetClipLength(AnimationType.attacked) + 0.1f;
				if (status.isAlive)
				{
					PlayHit();
				}
				else
				{
					if (this == battleManager.enemyBoss)
					{
						hitDelay += 3;
					}

					// The death order is the animation, UI and battle manager first, then the
					// status death handling, then removal of all loop visuals.
					OnDead();
					status.OnDead();
					RemoveAllLoopVFXs();
				}

				yield return new WaitForSeconds(hitDelay);
			}

			if (status.isRevived)
			{
				PlayRevival();

				// This one-second wait matches PlayRevival's one-second delay before idle and the
				// weapon effects return.
				yield return new WaitForSeconds(1);
			}

			status.ClearDHp();

			// The per-turn damage delta, the chosen AI entry and the hidden turn mark are all
			// reset at the end of the start phase.
			m_currentAI = default(Info.InfoMonsterAI);
			hideTurnMark = false;
		}

		/// <summary>
		/// 턴 종료 시에 수행 되는 코드.
		/// </summary>
		public void OnTurnEnd(bool useTurn)
		{
			// OnTurnEnd does nothing for a controller that was never successfully set up.
			if (!m_isSetup)
			{
				return;
			}

			bool isExtraTurn = battleManager.turnCtrl.isExtraTurn;

			foreach (BattleSkillData battleSkillData in GetBattleSkillDataIter())
			{
				if (!battleSkillData)
				{
					continue;
				}

				// A skill used this turn has its cooldown reset and is not decremented. Unused
				// skills tick down by 1, but only on a used, non-extra turn; for example, a
				// cooldown of 2 becomes 1.
				if (battleSkillData.used)
				{
					battleSkillData.ResetCooldown();
					continue;
				}

				if (useTurn && !isExtraTurn)
				{
					battleSkillData.currentCooldown -= 1;
				}
			}

			// Effect durations tick only outside extra turns, so the isExtraTurn test inside the
			// loop matches only effects not flagged as extra-turn effects.
			if (!isExtraTurn)
			{
				int currentTurn = battleManager.turnCount;

				foreach (var skillEffectData in GetAllSkillEffectData())
				{
					// An effect does not lose time on the turn it started. For example, an effect
					// from turn 3 with ttl 2 is unchanged at the end of turn 3 and drops to 1
					// after turn 4. Active buffs never tick here.
					if (useTurn && skillEffectData.startTurn != currentTurn && skillEffectData.isExtraTurn == isExtraTurn && !Util.SkillUtil.IsActiveBuff(skillEffectData.skillEffect))
					{
						skillEffectData.ttl -= 1;
					}

					// Expired effects are removed even on turns where useTurn is false.
					if (skillEffectData.isExpired)
					{
						status.RemoveSkillEffect(skillEffectData, false);
					}
				}
			}

			// Returns the model to its idle pose, compared by name with GetIdleName, unless it is
			// already playing that animation.
			if (m_modelingCtrl && m_modelingCtrl.currentAnimation != GetIdleName())
			{
				PlayIdle();
			}

			status.ClearDHp();
			HideWing();

			if (modelingObject)
			{
				// Undoes any position tween left from a melee attack and snaps the model back to
				// its local origin.
				TweenPosition tweenPosition = modelingObject.GetComponent<TweenPosition>();
				if (tweenPosition)
				{
					tweenPosition.Reset();
					modelingObject.transform.localPosition = Vector3.zero;
				}
			}

			if (useTurn)
			{
				m_playTurnCnt += 1;
			}
		}

		/// <summary>
		/// 캐릭터에 붙은 모든 스킬 이펙트를 제거합니다.
		/// </summary>
		public void RemoveAllSkillEffect()
		{
			// Components that finished setup are removed through status so its bookkeeping stays
			// consistent. Components that never finished setup are destroyed directly.
			foreach (var comp in GetComponents<BattleSkillEffectData>())
			{
				if (comp.isSetup)
				{
					status.RemoveSkillEffect(comp, false);
				}
				else
				{
					GameObject.Destroy(comp);
				}
			}
		}

		/// <summary>
		/// 캐릭터가 죽는 처리.
		/// </summary>
		public void OnDead()
		{
			// Plays the death animation, hides the wing and weapon effects and the status widget,
			// hides the turn mark, and then notifies the battle manager.
			PlayDie();
			HideWing();
			SetWfxVisible(false);
			battleUI.GetStatusUI(this).show = false;
			hideTurnMark = true;

			battleManager.OnDead(this);
		}

		/// <summary>
		/// 초기화.
		/// </summary>
		public void Clear()
		{
			// Resets identity, AI, skill slots, skill effects, loop-visual bookkeeping, status and
			// model. logName is read here before it is reset, so the log still shows the old
			// character's label.
			Debug.Log(string.Format("BattleCharCtrl.Clear() : {0}", logName));

			m_isSetup = false;

			m_character = null;
			m_infoCharacter = null;
			m_userSN = 0;
			m_characterName = null;
			m_attrType = AttrType.None;
			m_playTurnCnt = 0;

			m_logName = null;
			m_isBreakIn = false;

			m_currentAI = default(Info.InfoMonsterAI);
			doAiCount.Clear();
			m_playTurnCnt = 0;
			m_guildBuffSkill = null;
			m_isHero = false;
			m_isMonster = false;

			// Iterating the slots creates any missing skill-data component before clearing it.
			foreach (BattleSkillData battleSkillData in GetBattleSkillDataIter())
			{
				battleSkillData.Clear();
			}

			foreach (var component in GetComponents<BattleSkillEffectData>())
			{
				component.Destroy();
			}

			// Only the map is emptied here. The loop visual objects lived under the model, which
			// is destroyed a few lines later.
			m_loopVfxMap.Clear();

			status.Clear();

			DestroyAllChildren(modelingPosition);
			modelingObject = null;
			m_charModelData = null;

			// The animation controller is disabled, its coroutines are stopped, and it is
			// destroyed so a new one can be added on the next model load.
			if (m_modelingCtrl)
			{
				m_modelingCtrl.enabled = false;
				m_modelingCtrl.StopAllCoroutines();
				GameObject.Destroy(m_modelingCtrl);
			}
			m_modelingCtrl = null;

			m_isLoadingModeling = false;

			m_effectDummyMap.Clear();

			// Clips are removed only when the controller object has a legacy Animation component.
			if (animation != null)
			{
				BaseBehaviour.RemoveClip(gameObject, "Fadeout");
				BaseBehaviour.RemoveClip(gameObject, "Highlight");
			}

			// Stops coroutines on this component, including any OnTurnStart still running for the
			// old character.
			StopAllCoroutines();
		}

		public void PlayRevival()
		{
			// After one second, returns to idle and re-shows the weapon effects that OnDead hid.
			float duration = 1.0f;
			SetTimeout(duration, PlayIdle);
			SetTimeout(duration, SetWfxVisible, true);
		}

		public void PlayIdle()
		{
			Play(GetIdle());
		}

		public string GetIdleName()
		{
			var idle = GetIdle();
			return idle.ToString();
		}

		/// <summary>
		/// A living character uses idle_battle unless an active skill effect names a valid idle
		/// animation; when several do, the last one wins. A dead character switches to Idle0,
		/// except in the two cases below.
		/// </summary>
		public AnimationType GetIdle()
		{
			AnimationType animationType = AnimationType.idle_battle;

			if (status.isAlive)
			{
				// 활성유지 스킬 효과 중, 대기모션 지정이 있으면 확인하여, 대기모션을 변경합니다.
				foreach (var value in status.GetAllActiveSkillEffectData())
				{
					if (!value.infoSkillEffectType)
					{
						continue;
					}

					string idleAnimationName = value.infoSkillEffectType.idle_animation;
					if (string.IsNullOrEmpty(idleAnimationName))
					{
						continue;
					}

					// The name must exactly match an AnimationType member. Unknown names are
					// skipped, so Enum.Parse never sees an invalid value.
					if (System.Enum.IsDefined(typeof(AnimationType), idleAnimationName))
					{
						animationType = (AnimationType)System.Enum.Parse(typeof(AnimationType), idleAnimationName);
					}
				}
			}
			else
			{
				// An enemy in phase 2 of a final mission battle keeps the battle idle even while
				// dead. So does the character with serial number 3001.
				if ((MissionBattleManager.hasInstance && Util.MissionUtil.IsFinalBattle(missionBattleManager.imd)  && missionBattleManager.battlePhase == 2) && !battleManager.IsPlayerParty(this))
				{
					// Do Nothing
				}
				else if (m_infoCharacter.sn == 3001)
				{
					// Do Nothing
				}
				else
				{
					animationType = AnimationType.Idle0;
				}
			}


			return animationType;
		}

		public void PlayStun()
		{
			Play(AnimationType.stun);
		}

		public void PlaySleep()
		{
			Play(AnimationType.stun);
		}

		public void PlayBuff()
		{
			// Plays the buff animation and queues the current idle so the character returns to it
			// automatically.
			Play(AnimationType.buff, GetIdle());
		}

		public void PlayDodge()
		{
			Play(AnimationType.dodge,GetIdle());
		}

		public void Play(AnimationType animationType)
		{
			// Needs m_modelingCtrl, which exists only after the model has loaded.
			m_modelingCtrl.Play(animationType);
		}

		void Play(AnimationType animationType, AnimationType nextAnimationType)
		{
			m_modelingCtrl.Play(animationType);
			m_modelingCtrl.PlayQueued(nextAnimationType);
		}

		void PlayQueued(AnimationType animationType)
		{
			m_modelingCtrl.PlayQueued(animationType);
		}

		public void StopAnimation()
		{
			m_modelingCtrl.Stop();
		}

		/// <summary>
		/// 근거리 공격 연출.
		/// </summary>
		public void PlayMeleeAttack(AnimationType animationType, Transform destination)
		{
			// Computes a stopping point short of the target. For example, with distance 5, own
			// radius 0.5 and target capsule radius 0.7, the model moves 3.8 units along the line.
			// The frame data times the dash and the return to local origin.
			var frameData = GetAnimationFrameData(animationType);

			Play(animationType, GetIdle());

			Vector3 fromPosition = modelingObject.transform.position;
			Vector3 toPosition = destination.position;

			var targetCollider = destination.collider as CapsuleCollider;

			float fromRadius = frameData.radius;
			// A destination without a CapsuleCollider contributes 0 to the offset.
			float toRadius = targetCollider != null ? targetCollider.radius : 0;
			// 내 엉덩이를 타겟의 중앙에 위치시키기 위해서, 거리 좁힘
			float toRadiusOffset = (fromRadius + toRadius);

			Vector3 delta = toPosition - fromPosition;
			float distance = delta.magnitude;
			delta.Normalize();

			toPosition = fromPosition + delta * (distance - toRadiusOffset);

			modelingObject.transform.LookAt(destination);

			SetTimeout(frameData.movingStartTime, () =>
			{
				// The dash to the computed world position starts at movingStartTime and runs for
				// movingDuration.
				TweenWorldPosition tweenPosition = TweenWorldPosition.Begin(modelingObject, frameData.movingDuration, toPosition, false, UITweener.Method.Linear);
			}
			);
			SetTimeout(frameData.returnStartTime, () =>
			{
				UITweener tweenPosition;
				// At returnStartTime the model tweens back to its local origin and resets its
				// rotation over returnDuration, undoing both the dash and the LookAt.
				tweenPosition = TweenPositionBegin(modelingObject, frameData.returnDuration, Vector3.zero, false, UITweener.Method.Linear);
				tweenPosition = TweenRotation.Begin(modelingObject, frameData.returnDuration, Quaternion.identity);
				tweenPosition.ignoreTimeScale = false;
				tweenPosition.method = UITweener.Method.EaseInOut;
			}
			);
		}

		/// <summary>
		/// 원거리 공격 연출.
		/// </summary>
		public void PlayRangeAttack(AnimationType animationType, Transform destination)
		{
			// A ranged attack turns to face the target. At the last hit time it rotates back to
			// identity over 0.1 s.
			var frameData = GetAnimationFrameData(animationType);

			Play(animationType, GetIdle());

			modelingObject.transform.LookAt(destination);

			float lastHitTime = frameData.lastHitTime;
			SetTimeout(lastHitTime, () =>
			{
				const float duration = 0.1f;
				TweenRotation tweenRotation = TweenRotation.Begin(modelingObject, duration, Quaternion.identity);
				tweenRotation.ignoreTimeScale = false;
				tweenRotation.method = UITweener.Method.EaseInOut;
			}
			);
		}

		public void PlayHit()
		{
			// Characters with damage immunity show no hit reaction.
			if (status.hasImmuneDamage)
			{
				return;
			}

			Play(AnimationType.attacked, GetIdle());
		}

		/// <summary>
		/// Heroes play die. For monsters: in guild battles they are stunned; an enemy boss in final
		/// mission phase 2 only flinches, and in phase 3 with a story it is stunned, otherwise it
		/// plays the boss death and camera action; serial number 3001 flinches; everyone else fades
		/// out.
		/// </summary>
		public void PlayDie()
		{
			if (isMonster)
			{
				if (GuildBattleManager.hasInstance)
				{
					PlayStun();
				}
				else if (this == battleManager.enemyBoss)
				{
					if (MissionBattleManager.hasInstance && Util.MissionUtil.IsFinalBattle(missionBattleManager.imd))
					{
						if (missionBattleManager.battlePhase == 2)
						{
							PlayHit();
							return;
						}
						else if (missionBattleManager.battlePhase == 3 && missionBattleManager.istory != null)
						{
							PlayStun();
							return;
						}
					}

					PlayBossDie();
					battleField.DoCameraAction(AnimationType.Camera3);
				}
				else if (m_infoCharacter.sn == 3001)
				{
					PlayHit();
				}
				else
				{
					PlayMonsterDie();
				}
			}
			else
			{
				PlayHeroDie();
			}
		}

		void PlayHeroDie()
		{
			Play(AnimationType.die);
		}

		void PlayMonsterDie()
		{
			// Plays the hit reaction, queues it again, then starts the fade.
			Play(AnimationType.attacked);
			PlayQueued(AnimationType.attacked);
			Fadeout();
		}

		void PlayBossDie()
		{
			Play(AnimationType.attacked);
			// Freezes the hit pose after 1/6 s, spawns the kill effect and removes it after 10 s,
			// and fades with FireIn3D after 3 s.
			SetTimeout(0.16666667f, StopAnimation);

			GameObject vfx = AddVFX("vfx_boss_kill", GetEffectDummy(EffectDummyType.d_body_c));
			if (vfx)
			{
				GameObject.Destroy(vfx, 10.0f);
			}

			Color fadeColor = Util.ColorUtil.FireIn3D;
			SetTimeout(3, Fadeout, fadeColor);
		}

		public void PlayArgo2Die()
		{
			// Same frozen hit pose and kill effect as the boss death, without a fade.
			// PlayArgo2Die2 supplies a black fade as a separate step.
			Play(AnimationType.attacked);
			SetTimeout(0.16666667f, StopAnimation);

			GameObject vfx = AddVFX("vfx_boss_kill", GetEffectDummy(EffectDummyType.d_body_c));
		}

		public void PlayArgo2Die2()
		{
			Color fadeColor = Color.black;
			Fadeout(fadeColor);
		}

		public void PlayBreakIn(float duration)
		{
			// Two nested zero-delay timeouts postpone the effect. It is then detached from the
			// body dummy so it stays put, and destroyed after 2 s.
			SetTimeout(0.0f, delegate ()
			{
				SetTimeout(0, delegate ()
				{
					GameObject fx = AddVFX("vfx_BreakIn", EffectDummyType.d_body_c);
					if (fx)
					{
						fx.transform.parent = null;
						GameObject.Destroy(fx, 2.0f);
					}
				});
			});
		}

		void Fadeout()
		{
			m_modelingCtrl.Fadeout();
		}

		void Fadeout(Color startColor)
		{
			m_modelingCtrl.Fadeout(startColor);
		}

		/// <summary>
		/// 캐릭터 모델링을 클릭했을 때 수행됨
		/// </summary>
		/// <param name="go"></param>
		public void OnClick_modeling(GameObject go)
		{
			// A click on the model is forwarded to whatever onClick listener is registered on this
			// controller's own GameObject.
			UIEventListener.VoidDelegate onClick = UIEventListener.Get(gameObject).onClick;
			if (onClick != null)
			{
				onClick(gameObject);
			}
		}

		private Renderer[] modelingRenderers
		{
			get
			{
				if (m_modelingRenderers == null && m_modelingObject)
				{
					// Keeps only renderers whose shared material has a _Color or _TintColor
					// property. The list is computed once and then cached.
					m_modelingRenderers = m_modelingObject.GetComponentsInChildren<Renderer>(true).Where(renderer => renderer.sharedMaterial && (renderer.sharedMaterial.HasProperty("_Color") || renderer.sharedMaterial.HasProperty("_TintColor"))).ToArray();
				}

				return m_modelingRenderers;
			}
		}

		public void Highlight()
		{
		}

		/// <summary>
		/// Stop the highlight.
		/// </summary>
		public void StopHighlight()
		{
		}

		/// <summary>
		/// Command에 맞는 BattleSkillData를 찾아서 반환합니다.
		/// 맞는 Command가 없으면 noneSkillData 반환.
		/// </summary>
		/// <returns>The skill data.</returns>
		/// <param name="command">Command.</param>
		public BattleSkillData GetSkillData(Command command)
		{
			// Maps each command to its slot. Any unmapped command, including None, gets
			// noneSkillData, so the result is never null.
			BattleSkillData skillData = null;

			switch (command)
			{
			case Command.Attack:
				skillData = attackSkillData;
				break;
			case Command.Smash:
				skillData = smashSkillData;
				break;
			case Command.Spell:
				skillData = spellSkillData;
				break;
			case Command.Ultimate:
				skillData = ultimateSkillData;
				break;
			case Command.Card1:
				skillData = cardSkill_1_Data;
				break;
			case Command.Card2:
				skillData = cardSkill_2_Data;
				break;
			case Command.Card3:
				skillData = cardSkill_3_Data;
				break;
			case Command.Item:
				skillData = itemSkillData;
				break;
			default:
				skillData = noneSkillData;
				break;
			}

			return skillData;
		}

		/// <summary>
		/// Command에 맞는 Info.InfoSkill를 반환합니다.
		/// </summary>
		/// <returns>The skill.</returns>
		/// <param name="command">Command.</param>
		public Info.InfoSkill GetInfoSkill(Command command)
		{
			BattleSkillData battleSkillData = GetSkillData(command);
			if (!battleSkillData)
			{
				return null;
			}

			return battleSkillData.infoSkill;
		}

		public CharModelData.AnimationFrameData GetAnimationFrameData(Info.InfoSkill infoSkill)
		{
			if (!infoSkill)
			{
				return null;
			}

			// Picks the animation type from the skill type, with attack as the default, then
			// reuses the animation-type lookup.
			AnimationType animationType = Util.BattleUtil.GetAnimationType(infoSkill.skillType, AnimationType.attack);
			return GetAnimationFrameData(animationType);
		}

		public CharModelData.AnimationFrameData GetAnimationFrameData(AnimationType animationType)
		{
			if (!charModelData)
			{
				return null;
			}

			CharModelData.AnimationFrameData frameData = null;

			// Only attack, skill, ultimate and buff have frame data. Any other type, or a missing
			// CharModelData, yields null.
			switch (animationType)
			{
				case AnimationType.attack:
					frameData = charModelData.attackFrameData;
					break;

				case AnimationType.skill:
					frameData = charModelData.skillFrameData;
					break;

				case AnimationType.ultimate:
					frameData = charModelData.ultimateFrameData;
					break;

				case AnimationType.buff:
					frameData = charModelData.buffFrameData;
					break;
			}

			return frameData;
		}

		/// <summary>
		/// 캐릭터가 턴을 돌 수 있는지 여부를 알려옵니다.
		/// </summary>
		/// <value><c>true</c> if can turn; otherwise, <c>false</c>.</value>
		public bool canTurn
		{
			get
			{
				// A dead character still takes turns while it has an active AutoSkillWhenDie
				// effect.
				if (status.isAlive)
				{
					return true;
				}

				// 캐릭터가 죽었지만 턴을 계속 돌아야 하는 것들

				// 죽는 동시에 사용할 수 있는 스킬 혹은 spell 확인 - rarity101 마사무네 캐릭터
				if (status.HasActiveSkillEffect(SkillEffectType.AutoSkillWhenDie))
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// 캐릭터가 공격할 수 있는 지 여부를 알려옵니다.
		/// </summary>
		/// <value><c>true</c> if can attack; otherwise, <c>false</c>.</value>
		public bool canAttack
		{
			get
			{
				// Any one of the four checks below blocks attacking: death, stun, a seal-turn
				// effect, or ChairmanImmobilize.
				if (!status.isAlive)
				{
					return false;
				}

				if (status.isStunned)
				{
					return false;
				}

				if (status.hasSealTurn)
				{
					return false;
				}

				if (status.HasActiveSkillEffect(SkillEffectType.ChairmanImmobilize))
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> can be attacked.
		/// </summary>
		/// <value><c>true</c> if can be attacked; otherwise, <c>false</c>.</value>
		public bool canBeAttacked
		{
			get
			{
				if (!status.isAlive)
				{
					return false;
				}

				if (isUnbeatable)
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Battle.BattleCharCtrl"/> is unbeatable.
		/// </summary>
		/// <value><c>true</c> if is unbeatable; otherwise, <c>false</c>.</value>
		public bool isUnbeatable
		{
			get
			{
				// 세팅이 완료되지 않았으면 공격할 수 없다
				if (!isSetup)
				{
					return true;
				}

				return false;
			}
		}

		public IEnumerable<BattleSkillData> GetBattleSkillDataIter()
		{
			// Yields the eight real skill slots in a fixed order, excluding noneSkillData. Each
			// yield reads a property that creates the slot if missing.
			yield return attackSkillData;
			yield return smashSkillData;
			yield return spellSkillData;
			yield return cardSkill_1_Data;
			yield return cardSkill_2_Data;
			yield return cardSkill_3_Data;
			yield return ultimateSkillData;
			yield return itemSkillData;
		}

		/// <summary>
		/// 사용할 수 있는 커맨드인지 여부를 알려옵니다.
		/// </summary>
		/// <returns><c>true</c>, if command was canused, <c>false</c> otherwise.</returns>
		/// <param name="command">Command.</param>
		public bool CanUseCommand(Command command)
		{
			// The character must be able to act at all, and the slot for the command must report
			// canUse.
			if (!canAttack)
			{
				return false;
			}

			BattleSkillData skillData = GetSkillData(command);
			return skillData && skillData.canUse;
		}

		public void PlayFX(AnimationType animationType, int vfxGroup, BattleCharCtrl target, List<BattleCharCtrl> targets)
		{
			// Effect entries are grouped by timing. S fires after its own delay, H fires at each
			// hit frame plus its delay, and E fires after the clip length plus its delay. For
			// example, hits at 0.3 s and 0.6 s with an H entry of delay 0.05 play at 0.35 s and
			// 0.65 s.
			IEnumerable<Info.InfoBattleVFX> fxIter = infoManager.infoBattleVFXMap[vfxGroup].Values;
			if (fxIter.Count() <= 0)
			{
				return;
			}

			IEnumerable<Info.InfoBattleVFX> beforeFxIter = fxIter.Where(vfx => vfx.timing == "S");
			IEnumerable<Info.InfoBattleVFX> hitFxIter = fxIter.Where(vfx => vfx.timing == "H");
			IEnumerable<Info.InfoBattleVFX> afterFxIter = fxIter.Where(vfx => vfx.timing == "E");

			foreach (Info.InfoBattleVFX infoFX in beforeFxIter)
			{
				SetTimeout(infoFX.delay, PlayFX, infoFX, target, targets);
			}

			CharModelData.AnimationFrameData frameData =
				GetAnimationFrameData(animationType);
			for (int i = 0, n = frameData.hitFrameData.Length;
				i < n;
				++i)
			{
				float hitTime = frameData.GetHitTime(i);

				foreach (Info.InfoBattleVFX infoFX in hitFxIter)
				{
					SetTimeout(hitTime + infoFX.delay, PlayFX, infoFX, target, targets);
				}
			}

			float duration = modelingCtrl.GetClipLength(animationType);
			foreach (Info.InfoBattleVFX infoFX in afterFxIter)
			{
				SetTimeout(duration + infoFX.delay, PlayFX, infoFX, target, targets);
			}
		}

		private void PlayFX(Info.InfoBattleVFX infoFX, BattleCharCtrl target, List<BattleCharCtrl> targets)
		{
			// An effect type containing 'S' is treated as a sound. Anything else is spawned as a
			// visual.
			bool isSFX = infoFX.effectType.Contains('S');
			if (!isSFX)
			{
				PlayVFX(infoFX, target, targets);
			}
			else
			{
				PlaySFX(infoFX, targets);
			}
		}

		private void PlayVFX(Info.InfoBattleVFX infoFX, BattleCharCtrl target, List<BattleCharCtrl> targets)
		{
			List<Transform> targetDummys = battleManager.GetTargetDummys(infoFX, this, target, targets);
			foreach (Transform dummy in targetDummys)
			{
				AddVFX(infoFX, dummy);
			}
		}

		private void PlaySFX(Info.InfoBattleVFX infoFX, IEnumerable<BattleCharCtrl> targets)
		{
			bool isHit = infoFX.effectType.Contains('H');
			if (isHit)
			{
				// A hit sound plays only if some target was hit or died. Otherwise the dodge sound
				// plays. An empty target list gives the dodge sound.
				bool anyHit = targets.Any(target => target.status.isHit || !target.status.isAlive);
				if (anyHit)
				{
					audioManager.PlaySE(infoFX.effectName);
				}
				else
				{
					audioManager.PlaySE(AudioManager.SE_SOUND.sfx_dodge);
				}
			}
			else
			{
				audioManager.PlaySE(infoFX.effectName);
			}
		}

		/// <summary>
		/// Info -> VFX 연결
		/// </summary>
		/// <param name="infoVFX">Info vFX.</param>
		/// <param name="dummy">Dummy.</param>
		public void AddVFX(Info.InfoBattleVFX infoVFX, Transform dummy)
		{
			if (!infoVFX)
			{
				return;
			}

			if (!dummy)
			{
				return;
			}

			// A projectile, type "P", spawns at this character's projectile dummy. After
			// projectile_delay it flies to the target dummy's position as captured now. It is
			// aimed now and again one frame later.
			bool isProjectile = infoVFX.effectType == "P";
			Transform newDummy = isProjectile ? GetEffectDummy(infoVFX.projectileDummy) : dummy;

			GameObject vfxGO = AddVFX(infoVFX.effectName, newDummy);
			if (!vfxGO)
			{
				return;
			}

			if (isProjectile)
			{
				SetTimeout(infoVFX.projectile_delay, MoveProjectile, vfxGO, infoVFX.projectile_duration, dummy.position);
				vfxGO.transform.LookAt(dummy);
				SetTimeoutFrame(1, vfxGO.transform.LookAt, dummy);
			}

			if (!infoVFX.traceDummy)
			{
				// Effects that do not trace the dummy are detached so they stay in world space.
				vfxGO.transform.parent = null;
			}

			if (infoVFX.duration > 0f)
			{
				// A positive duration schedules destruction. Zero or less leaves the effect in
				// place.
				GameObject.Destroy(vfxGO, infoVFX.duration);
			}
		}


		private void MoveProjectile(GameObject vfxGO, float duration, Vector3 toPosition)
		{
			if (!vfxGO)
				return;

			// The projectile is detached before moving so the tween runs in world space, not
			// relative to its spawn dummy.
			vfxGO.transform.parent = null;
			TweenPositionBegin(vfxGO, duration, toPosition, false, UITweener.Method.Linear);
		}

		/// <summary>
		/// Enum EffectDummyType을 전달해서 Dummy에 VFX를 추가합니다.
		/// 맞는 Dummy가 없는 경우는 Dummy_Transform에 추가되도록 처리합니다.
		/// </summary>
		/// <param name="effectName"></param>
		/// <param name="dummyType"></param>
		public GameObject AddVFX(string effectName, EffectDummyType dummyType)
		{
			// The lookup is non-exact, so a model without this dummy receives the effect at its
			// root.
			Transform dummy = GetEffectDummy(dummyType);
			return AddVFX(effectName, dummy);
		}

		/// <summary>
		/// 원하는 dummy를 찾아서 VFX를 추가합니다.
		/// 원하는 dummy가 없는 경우에는 ModelingObject 밑에 추가합니다.
		/// </summary>
		/// <param name="effectName"></param>
		/// <param name="dummy"></param>
		public GameObject AddVFX(string effectName, Transform dummy)
		{
			if (!dummy)
			{
				return null;
			}
			if (string.IsNullOrEmpty(effectName))
			{
				return null;
			}
			GameObject effectPrefab;
			// On a cache miss the prefab is loaded, cached, and this method is retried, so the
			// first call returns null even though the effect appears later. A cached null prefab
			// only logs a warning.
			if (!battleManager.TryGetResource(effectName, out effectPrefab))
			{
				Debug.Log(string.Format("AddVFX : Not cached, LoadEffect <b>{0}</b>!", effectName));
				resourceManager.LoadEffectPrefab(gameObject, effectName, delegate (string resourceName, Object asset)
					{
						battleManager.AddCache(effectName, asset as GameObject);
						AddVFX(effectName, dummy);
					});
				return null;
			}
			if (!effectPrefab)
			{
				Debug.LogWarning(string.Format("AddVFX : <b>{0}</b> is not exist!", effectName));
				return null;
			}

			// The instance is parented under the dummy, has its shader reset, and is activated.
			GameObject vfx = InstantiatePrefab(dummy.gameObject, effectPrefab);

			resourceManager.ResetShader(vfx);

			BaseBehaviourBase.SetActive(vfx, true);

			return vfx;
		}

		/// <summary>
		/// 이펙트 타입에 맞는 루프 이펙트가 있는지 확인합니다.
		/// </summary>
		/// <returns><c>true</c>, if exist loop vfx was ised, <c>false</c> otherwise.</returns>
		/// <param name="skillEffectType">Skill effect type.</param>
		public bool IsExistLoopVfx(SkillEffectType skillEffectType)
		{
			return m_loopVfxMap.ContainsKey(skillEffectType);
		}

		/// <summary>
		/// InfoSkill에 포함되어 있는 Loop VFX를 출력합니다
		/// </summary>
		/// <param name="infoSkill">Info skill.</param>
		void AddLoopFX(Info.InfoSkill infoSkill)
		{
			if (!infoSkill)
			{
				return;
			}

			// Tries the skill's first three effect slots. Null ones are ignored by the overload.
			Info.InfoSkillEffect infoSkillEffect1 = Util.SkillUtil.GetInfoSkillEffect1(infoSkill);
			Info.InfoSkillEffect infoSkillEffect2 = Util.SkillUtil.GetInfoSkillEffect2(infoSkill);
			Info.InfoSkillEffect infoSkillEffect3 = Util.SkillUtil.GetInfoSkillEffect3(infoSkill);

			AddLoopFX(infoSkillEffect1);
			AddLoopFX(infoSkillEffect2);
			AddLoopFX(infoSkillEffect3);
		}

		/// <summary>
		/// Infoskilleffect에 포함하는 루프 VFX를 출력합니다.
		/// </summary>
		/// <param name="infoSkillEffect">Info skill effect.</param>
		public void AddLoopFX(Info.InfoSkillEffect infoSkillEffect)
		{
			if (!infoSkillEffect)
			{
				return;
			}

			// Only Duration effects have loop visuals, and a type that already has instances is
			// not started again.
			if (infoSkillEffect.effectTimeType != SkillEffectTimeType.Duration)
			{
				return;
			}

			SkillEffectType skillEffect = infoSkillEffect.skillEffect;

			if (m_loopVfxMap.ContainsKey(skillEffect))
			{
				return;
			}

			int fxGroup = Util.SkillUtil.GetLoopFxGroup(infoSkillEffect);
			SafeDictionary<int, Info.InfoBattleVFX> infoVFXMap = infoManager.infoBattleVFXMap[fxGroup];
			if (infoVFXMap.Count <= 0)
			{
				return;
			}

			foreach (Info.InfoBattleVFX infoVFX in infoVFXMap.Values)
			{
				// Each entry in the effect's loop group is scheduled after its own delay.
				SetTimeout(infoVFX.delay, AddLoopFX, skillEffect, infoVFX);
			}
		}

		/// <summary>
		/// 캐릭터에 루프 VFX를 추가합니다.
		/// </summary>
		/// <param name="skillEffectType">Skill effect type.</param>
		/// <param name="infoVFX">Info vFX.</param>
		public void AddLoopFX(SkillEffectType skillEffectType, Info.InfoBattleVFX infoVFX)
		{
			bool isSFX = infoVFX.effectType.Contains('S');
			if (isSFX)
			{
				audioManager.PlaySE(infoVFX.effectName);
			}
			else
			{
				AddLoopVFX(skillEffectType, infoVFX);
			}
		}

		private void AddLoopVFX(SkillEffectType skillEffectType, Info.InfoBattleVFX infoVFX)
		{
			// Checked when the delayed call fires, so an effect that ended during the delay spawns
			// nothing.
			if (!status.HasActiveSkillEffect(skillEffectType))
			{
				return;
			}

			if (!infoVFX)
			{
				return;
			}

			Transform dummy = GetEffectDummy(infoVFX.targetDummy);
			if (!dummy)
			{
				return;
			}

			string effectName = infoVFX.effectName;
			if (string.IsNullOrEmpty(effectName))
			{
				return;
			}

			GameObject effectPrefab;
			// Uses the same load, cache and retry pattern as AddVFX, but through AddLoopVFX so the
			// active-effect check runs again after loading.
			if (!battleManager.TryGetResource(effectName, out effectPrefab))
			{
				resourceManager.LoadEffectPrefab(gameObject, effectName, delegate (string resourceName, Object asset)
					{
						battleManager.AddCache(effectName, asset as GameObject);
						AddLoopVFX(skillEffectType, infoVFX);
					});
				return;
			}

			if (!effectPrefab)
			{
				return;
			}

			GameObject vfx = InstantiatePrefab(dummy.gameObject, effectPrefab);
			resourceManager.ResetShader(vfx);
			BaseBehaviourBase.SetActive(vfx, true);

			// Instances accumulate per effect type, which lets RemoveLoopVFX and SetVisibleLoopVFX
			// handle them together.
			List<GameObject> vfxs = m_loopVfxMap[skillEffectType];
			if (vfxs == null)
			{
				vfxs = new List<GameObject>();
				m_loopVfxMap[skillEffectType] = vfxs;
			}
			vfxs.Add(vfx);
		}

		/// <summary>
		/// 걸려 있는 모든 Loop VFX를 제거합니다.
		/// </summary>
		public void RemoveAllLoopVFXs()
		{
			// The keys are copied first because RemoveLoopVFX removes entries from the map during
			// the loop. The map is emptied afterwards either way.
			SkillEffectType[] skillEffects = m_loopVfxMap.Keys.ToArray();
			foreach (SkillEffectType skillEffect in skillEffects)
			{
				RemoveLoopVFX(skillEffect);
			}
			m_loopVfxMap.Clear();
		}

		/// <summary>
		/// 타입에 맞는 Loop VFX를 제거합니다.
		/// </summary>
		/// <param name="skillEffectType">Skill effect type.</param>
		public void RemoveLoopVFX(SkillEffectType skillEffectType)
		{
			// The visuals are removed only when at most one active effect of this type remains.
			// For example, with two active effects of the same type, both the visuals and the map
			// entry stay.
			int skillEffectCount = GetAllActiveSkillEffectData(skillEffectType).Count();
			if (skillEffectCount <= 1) // <1, 0이면
			{
				List<GameObject> vfxs = m_loopVfxMap[skillEffectType];
				if (vfxs != null)
				{
					foreach (GameObject vfx in vfxs)
					{
						GameObject.Destroy(vfx);
					}

					vfxs.Clear();
				}

				m_loopVfxMap.Remove(skillEffectType);
			}
		}

		/// <summary>
		/// Show the loop V.
		/// </summary>
		public void ShowLoopVFX()
		{
			// Starts loop visuals for active effects whose type has none yet, for example after
			// they were removed or hidden.
			foreach (var data in GetAllActiveSkillEffectData())
			{
				SkillEffectType key = data.skillEffect;
				if (m_loopVfxMap.ContainsKey(key))
				{
					continue;
				}

				AddLoopFX(data.infoSkillEffect);
			}
		}

		/// <summary>
		/// 모든 Loop VFX를 show/hide 합니다.
		/// </summary>
		/// <param name="value">If set to <c>true</c> value.</param>
		public void SetVisibleLoopVFX(bool value)
		{
			foreach (List<GameObject> vfxs in m_loopVfxMap.Values)
			{
				// Only toggles the existing instances. Map entries are untouched.
				foreach (GameObject vfx in vfxs)
				{
					BaseBehaviourBase.SetActive(vfx, value);
				}
			}
		}

		/// <summary>
		/// 카드 발동시 속성에 맞는 VFX가 출력됩니다.
		/// </summary>
		/// <param name="infoCard">Info card.</param>
		public void ShowCardSkillEffect(Info.InfoCard infoCard)
		{
			// Earth, Fire, Air and Water each get their own hit effect on the body-front dummy.
			// Any other attribute shows nothing.
			if (infoCard.attrtype == AttrType.Earth)
			{
				AddVFX("vfx_skill_cut_hit_earth", EffectDummyType.d_body_f);
			}
			else if (infoCard.attrtype == AttrType.Fire)
			{
				AddVFX("vfx_skill_cut_hit_fire", EffectDummyType.d_body_f);
			}
			else if (infoCard.attrtype == AttrType.Air)
			{
				AddVFX("vfx_skill_cut_hit_air", EffectDummyType.d_body_f);
			}
			else if (infoCard.attrtype == AttrType.Water)
			{
				AddVFX("vfx_skill_cut_hit_water", EffectDummyType.d_body_f);
			}
		}

		/// <summary>
		/// 카드 타입에 맞는 WING VFX를 게시합니다.
		/// </summary>
		/// <param name="infoCard">Info card.</param>
		public void ShowWing(Info.InfoCard infoCard)
		{
			string typeString = infoCard.attrtype.ToString().ToLower();
			int range;
			// Rarity maps to wing size: 1–2 gives 1, 3–4 gives 2, and 5 or more gives 3. For
			// example, a Fire card of rarity 3 requests vfx_skill_cut_wing_fire_2.
			if (infoCard.rarity <= 2)
			{
				range = 1;
			}
			else if (infoCard.rarity <= 4)
			{
				range = 2;
			}
			else
			{
				range = 3;
			}
			string effectName = string.Format("vfx_skill_cut_wing_{0}_{1}", typeString, range);
			ShowWing(effectName);
		}

		/// <summary>
		/// 궁극기 사용시 발생하는 WING VFX를 게시합니다.
		/// </summary>
		public void ShowUltimateWing()
		{
			const string vfx_wing = "vfx_skill_cut_wing_ultimate";
			ShowWing(vfx_wing);
		}

		/// <summary>
		/// WING VFX를 게시합니다.
		/// </summary>
		void ShowWing(string vfx_wing)
		{
			// Hides every wing first, then reuses a child with the exact effect name or
			// instantiates a new one, and activates both the wing and its dummy.
			Transform wingDummy = GetEffectDummy(EffectDummyType.d_wing);
			if (!wingDummy)
			{
				return;
			}

			HideWing();

			var wingVFX = wingDummy.Find(vfx_wing);
			if (!wingVFX)
			{
				GameObject wing = AddVFX(vfx_wing, EffectDummyType.d_wing);
				if (wing)
				{
					wingVFX = wing.transform;
				}
			}

			SetActive(wingVFX, true);
			SetActive(wingDummy, true);
		}

		/// <summary>
		/// WING VFX를 감춥니다.
		/// </summary>
		public void HideWing()
		{
			Transform wingDummy = GetEffectDummy(EffectDummyType.d_wing);
			if (!wingDummy)
			{
				return;
			}

			// Deactivates only children whose names carry the wing prefix. Other objects under the
			// dummy are left alone.
			foreach (var child in wingDummy)
			{
				Transform transform = child as Transform;
				if (!transform.name.StartsWith("vfx_skill_cut_wing_"))
				{
					continue;
				}

				SetActive(transform, false);
			}
		}

		/// <summary>
		/// 소환수 이펙트 표시
		/// </summary>
		/// <param name="value">If set to <c>true</c> value.</param>
		private void SetWfxVisible(bool value)
		{
			// Exact lookups are used because the non-exact fallback would return the model root,
			// and hiding it would hide the whole character.
			Transform WFX_LDummy = GetEffectDummy(EffectDummyType.d_weapon_l, true);
			Transform WFX_RDummy = GetEffectDummy(EffectDummyType.d_weapon, true);
			SetActive(WFX_LDummy, value);
			SetActive(WFX_RDummy, value);
		}

		#region GFX Debug.Log
		public string logName
		{
			get
			{
				if (m_logName == null)
				{
					// Built as side, name and position. For example, a player character named Aria
					// in slot 2 gives [P]Aria[2].
					m_logName = string.Format("[{0}]{1}[{2}]",
						battleManager.IsPlayerParty(this) ? "P" : "E",
						m_characterName,
						battlePosition);
				}

				return m_logName;
			}
		}

		/// <summary>
		/// 전투 캐릭터의 상태를 HTML 포맷을 출력합니다.
		/// </summary>
		public void LogStatus()
		{
			// Writes one HTML table to the debug log, with the header and content cells built by
			// the two helpers below.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("Status of {0}", logName).AppendLine();
			sb.Append("<table border = \"1\">");
			sb.Append("<tr>");
			sb.Append(GetLogStatusHeader());
			sb.Append("</tr>");
			sb.Append("<tr>");
			sb.Append(GetLogStatusContents());
			sb.Append("</tr>");
			sb.Append("</table>");

			Debug.Log(sb.ToString());
		}

		public static System.Text.StringBuilder GetLogStatusHeader()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.AppendFormat("<th>Lv</th>");
			sb.AppendFormat("<th>Hp</th>");
			sb.AppendFormat("<th>Speed</th>");
			sb.AppendFormat("<th>Atk</th>");
			sb.AppendFormat("<th>Def</th>");
			sb.AppendFormat("<th>Res</th>");
			sb.AppendFormat("<th>CritRate</th>");
			sb.AppendFormat("<th>DodgeRate</th>");
			sb.AppendFormat("<th>MissRate</th>");

			return sb;
		}

		public System.Text.StringBuilder GetLogStatusContents()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Lv
			sb.AppendFormat("<td>{0}/{1}</td>", status.level, infoCharacter.maxLv);

			// Hp 세부정보
			sb.Append("<td>");
			{
				// Splits maximum HP into parts. For example, maxHp 1200, baseMaxHp 1000 and
				// cardsHp 300 show Sum 1200, Char 700, Cards 300 and Skill 200.
				int sum = status.maxHp;
				int charHp = status.baseMaxHp;
				int cardHp = status.cardsHp;
				int charCardHp = charHp - cardHp;
				int skillHp = sum - charHp;

				sb.AppendFormat("{0} / {1} ({2:P})<br>", status.hp, status.maxHp, status.hpRatio);

				sb.Append("<table border=\"1\">");
				sb.Append("<tr>");
				sb.AppendFormat("<th>Sum</th>");
				sb.AppendFormat("<th>Char</th>");
				sb.AppendFormat("<th>Cards</th>");
				sb.AppendFormat("<th>Skill</th>");
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.AppendFormat("<td>{0}</td>", sum);
				sb.AppendFormat("<td>{0}</td>", charCardHp);
				sb.AppendFormat("<td>{0}</td>", cardHp);
				sb.AppendFormat("<td>{0}</td>", skillHp);
				sb.Append("</tr>");
				sb.Append("</table>");
			}
			sb.Append("</td>");

			// Speed
			sb.AppendFormat("<td>{0}/{1}</td>", status.spentTime, status.speed);

			// Atk 세부정보
			sb.Append("<td>");
			{
				// Attack uses the same split for each attribute. Only the Sum and Skill columns
				// are rounded up.
				AttrValueSet sum = status.atk;
				AttrValueSet charCard = status.baseAtk;
				AttrValueSet card = status.cardsAtk;
				AttrValueSet charCardSkill = charCard - card;
				AttrValueSet skill = sum - charCard;
				skill.Ceil();
				sum.Ceil();

				sb.Append("<table border=\"1\">");
				sb.Append("<tr>");
				sb.Append("<th></th>");
				sb.Append("<th>Sum</th>");
				sb.Append("<th>Char</th>");
				sb.Append("<th>Cards</th>");
				sb.Append("<th>Skill</th>");
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Earth</th>");
				sb.AppendFormat("<td>{0}</td>", sum.earth);
				sb.AppendFormat("<td>{0}</td>", charCardSkill.earth);
				sb.AppendFormat("<td>{0}</td>", card.earth);
				sb.AppendFormat("<td>{0}</td>", skill.earth);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Fire</th>");
				sb.AppendFormat("<td>{0}</td>", sum.fire);
				sb.AppendFormat("<td>{0}</td>", charCardSkill.fire);
				sb.AppendFormat("<td>{0}</td>", card.fire);
				sb.AppendFormat("<td>{0}</td>", skill.fire);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Air</th>");
				sb.AppendFormat("<td>{0}</td>", sum.air);
				sb.AppendFormat("<td>{0}</td>", charCardSkill.air);
				sb.AppendFormat("<td>{0}</td>", card.air);
				sb.AppendFormat("<td>{0}</td>", skill.air);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Water</th>");
				sb.AppendFormat("<td>{0}</td>", sum.water);
				sb.AppendFormat("<td>{0}</td>", charCardSkill.water);
				sb.AppendFormat("<td>{0}</td>", card.water);
				sb.AppendFormat("<td>{0}</td>", skill.water);
				sb.Append("</tr>");
				sb.Append("</table>");
			}
			sb.Append("</td>");

			// Def
			sb.AppendFormat("<td>{0}</td>", status.defValue);

			// Res 세부정보
			sb.Append("<td>");
			{
				// Resistance rate is shown as a percentage and resistance value as a raw number,
				// for each of the four attributes.
				AttrValueSet resRate = status.resRate;
				AttrValueSet resValue = status.resValue;

				sb.Append("<table border=\"1\">");
				sb.Append("<tr>");
				sb.Append("<th></th>");
				sb.Append("<th>Rate</th>");
				sb.Append("<th>Value</th>");
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Earth</th>");
				sb.AppendFormat("<td>{0:P}</td>", resRate.earth);
				sb.AppendFormat("<td>{0}</td>", resValue.earth);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Fire</th>");
				sb.AppendFormat("<td>{0:P}</td>", resRate.fire);
				sb.AppendFormat("<td>{0}</td>", resValue.fire);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Air</th>");
				sb.AppendFormat("<td>{0:P}</td>", resRate.air);
				sb.AppendFormat("<td>{0}</td>", resValue.air);
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<th>Water</th>");
				sb.AppendFormat("<td>{0:P}</td>", resRate.water);
				sb.AppendFormat("<td>{0}</td>", resValue.water);
				sb.Append("</tr>");
				sb.Append("</table>");
			}
			sb.Append("</td>");

			// 능력치
			sb.AppendFormat("<td>{0:P}</td>", status.critRate);
			sb.AppendFormat("<td>{0:P}</td>", status.dodgeRate);
			sb.AppendFormat("<td>{0:P}</td>", status.missRate);
			return sb;
		}
		#endregion
	}
}
