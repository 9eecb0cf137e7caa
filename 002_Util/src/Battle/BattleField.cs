/*
 * Runs the battle stage. On first enable it finds the camera, the five player and five enemy
 * character slots, and the named effect dummies under its hierarchy, wires slot clicks to
 * onSelectCharacter, and starts the ambient sound. Awake records the original alpha of each map
 * material so the background can fade out and back in. The fade uses an Animation on this object
 * when there is one, and coroutines otherwise; OnDestroy writes those alphas back. Camera moves
 * are clips played on the d_camera dummy, and Clear drops the callback, clears every slot and
 * stops the ambient sound.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Battle;

namespace Battle
{
	public class BattleField : BaseBehaviour
	{
		[SerializeField]
		private Camera m_battleCamera = null;
		public Camera battleCamera { get { return m_battleCamera; } }

		[SerializeField]
		private AudioManager.AmbientSE m_ambientSE = AudioManager.AmbientSE.sfx_none;

		[SerializeField]
		private GameObject m_mapObjects = null;

		[SerializeField]
		private GameObject m_mapBg = null;

		public delegate void OnEndCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target);
		public delegate void OnSelectCharacter(BattleCharCtrl battleCharCtrl);
		/// <summary>
		/// Both click handlers invoke this without a null check, so it must be assigned while slot
		/// clicks can arrive.
		/// </summary>
		public OnSelectCharacter onSelectCharacter = null;

		public Color rimColor = Color.black;
		
		private Transform m_enemyBossPosition = null;
		public Transform enemyBossPosition { get { return m_enemyBossPosition; } }
		
		private Transform m_playerCenterPosition = null;
		public Transform playerCenterPosition { get { return m_playerCenterPosition; } }
		
		/// <summary>
		/// Always five slots per side; Init fills index 0 to 4 from Player1 to Player5, and Enemy1
		/// to Enemy5 for the enemy array.
		/// </summary>
		private BattleCharCtrl[] m_playerCharCtrls = new BattleCharCtrl[5];
		public BattleCharCtrl[] playerCharCtrls { get { return m_playerCharCtrls; } }

		private BattleCharCtrl[] m_enemyCharCtrls = new BattleCharCtrl[5];
		public BattleCharCtrl[] enemyCharCtrls { get { return m_enemyCharCtrls; } }

		/// <summary>
		/// Maps each descendant name that parses as an EffectDummyType member to its transform;
		/// filled once in Init.
		/// </summary>
		private SafeDictionary<string, Transform> m_dummyMap = new SafeDictionary<string, Transform>();
		private Transform m_cameraDummy = null;
		private string m_cameraDummyAnimation = null;
		
		private int m_selectedPosition = -1;
		public int selectedPosition { get { return m_selectedPosition; } set { m_selectedPosition = value; } }
		
		private BattleManager m_battleManager = null;

		private bool m_inited = false;
		private bool m_isBackgroundTurnOffed = false;
		/// <summary>
		/// Keyed by shared material, so a material used by several renderers is stored once. The
		/// value is its original alpha: the fade-in target and the value restored in OnDestroy.
		/// </summary>
		private Dictionary<Material,float> m_materialList = new Dictionary<Material, float>();

		/// <summary>
		/// Runs before the first OnEnable, so alphas are captured before any fade. _TintColor is
		/// preferred over _Color, and materials with neither are left out. The map background
		/// starts hidden and is shown when a fade-out ends.
		/// </summary>
		void Awake()
		{
			if(m_mapObjects != null)
			{
				foreach(Renderer renderer in m_mapObjects.GetComponentsInChildren<Renderer>())
				{
					Material mat = renderer.sharedMaterial;
					if(mat != null && !m_materialList.ContainsKey(mat))
					{
						if(mat.HasProperty("_TintColor"))
						{
							m_materialList.Add(mat, mat.GetColor("_TintColor").a);
						}
						else if(mat.HasProperty("_Color"))
						{
							m_materialList.Add(mat, mat.GetColor("_Color").a);
						}
					}
				}
			}
			SetActive(m_mapBg, false);
		}

		void Init()
		{
			m_battleCamera = GetComponentInChildren<Camera>();
			
			GetChild<BattleCharCtrl>("Position/Player/Player1", out m_playerCharCtrls[0]);
			GetChild<BattleCharCtrl>("Position/Player/Player2", out m_playerCharCtrls[1], true);
			GetChild<BattleCharCtrl>("Position/Player/Player3", out m_playerCharCtrls[2], true);
			GetChild<BattleCharCtrl>("Position/Player/Player4", out m_playerCharCtrls[3], true);
			GetChild<BattleCharCtrl>("Position/Player/Player5", out m_playerCharCtrls[4], true);
			GetChild<Transform>("Position/d_player", out m_playerCenterPosition, true);
			
			GetChild<BattleCharCtrl>("Position/Enemy/Enemy1", out m_enemyCharCtrls[0]);
			GetChild<BattleCharCtrl>("Position/Enemy/Enemy2", out m_enemyCharCtrls[1], true);
			GetChild<BattleCharCtrl>("Position/Enemy/Enemy3", out m_enemyCharCtrls[2], true);
			GetChild<BattleCharCtrl>("Position/Enemy/Enemy4", out m_enemyCharCtrls[3], true);
			GetChild<BattleCharCtrl>("Position/Enemy/Enemy5", out m_enemyCharCtrls[4], true);
			GetChild<Transform>("Position/Enemy/boss", out m_enemyBossPosition, true);
			
			// Every one of the ten slots is passed to AddOnClick, and both handlers forward to the
			// same onSelectCharacter callback.
			for(int i = 0; i < 5; ++i)
			{
				AddOnClick(m_playerCharCtrls[i], OnClick_playerCharCtrl);
				AddOnClick(m_enemyCharCtrls[i], OnClick_enemyCharCtrl);
			}
			
			// Every descendant name is tried as an EffectDummyType. Enum.Parse throws for names
			// that are not members, and the empty catch skips them. IsDefined is still needed
			// because Enum.Parse also accepts numeric text such as "3". When names repeat, the
			// later transform overwrites the earlier one.
			Transform[] transforms = GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				try
				{
					EffectDummyType enumType = (EffectDummyType)System.Enum.Parse(typeof(EffectDummyType), t.name);
					if(System.Enum.IsDefined(typeof(EffectDummyType), enumType))
					{
						m_dummyMap[t.name] = t;
					}
				}
				catch
				{
				}
			}
			// DoCameraAction checks this for null before using it.
			m_cameraDummy = m_dummyMap[EffectDummyType.d_camera.ToString()];
			
			m_battleManager = BattleManager.currentInstance;

			audioManager.PlayASE(m_ambientSE);

			// Set last so OnEnable runs Init only once.
			m_inited = true;
		}
		
		void OnEnable()
		{
			if(!m_inited)
			{
				Init();
			}
		}

		public void Clear()
		{
			Debug.Log("BattleField.Clear()");
			
			onSelectCharacter = null;
			
			for(int i = 0; i < m_playerCharCtrls.Length; ++i)
			{
				// Unity's bool conversion skips slots that are unassigned or destroyed.
				if(!m_playerCharCtrls[i]) continue;
				m_playerCharCtrls[i].Clear();
			}

			for(int i = 0; i < m_enemyCharCtrls.Length; ++i)
			{
				if(!m_enemyCharCtrls[i]) continue;
				m_enemyCharCtrls[i].Clear();
			}

			if(audioManager) audioManager.StopSE(m_ambientSE);
		}
		
		void OnClick_playerCharCtrl(GameObject go)
		{
			// The click can come from a child object, so the owning BattleCharCtrl is found by
			// walking up the parents.
			BattleCharCtrl battleCharCtrl = NGUITools.FindInParents<BattleCharCtrl>(go);
			onSelectCharacter(battleCharCtrl);
		}
		
		void OnClick_enemyCharCtrl(GameObject go)
		{
			BattleCharCtrl battleCharCtrl = NGUITools.FindInParents<BattleCharCtrl>(go);
			onSelectCharacter(battleCharCtrl);
		}

		public void DoCameraAction(AnimationType animationType)
		{
			DoCameraAction(animationType.ToString());
		}
		
		/// <summary>
		/// Camera actions are clips on the d_camera dummy, named "camera_" plus the type. For
		/// example, "Win" plays "camera_Win".
		/// </summary>
		public void DoCameraAction(string animationType)
		{
			if(m_cameraDummy == null) return;
			if(m_cameraDummy.animation == null) return;
			
			// While a non-looping Win clip is still playing, every new action is ignored; a
			// looping one can be replaced.
			if(m_cameraDummy.animation.isPlaying && m_cameraDummyAnimation == AnimationType.Win.ToString())
			{
				if(m_cameraDummy.animation.wrapMode != WrapMode.Loop)
				{
					return;
				}
			}
			
			// boss_kill is the only action that loops, so a later Win check does not block the
			// next action.
			if(animationType == AnimationType.boss_kill.ToString())
			{
				m_cameraDummy.animation.Stop();
				m_cameraDummy.animation.wrapMode = WrapMode.Loop;
				m_cameraDummy.animation.Play("camera_boss_kill");
				m_cameraDummyAnimation = "boss_kill";
			}
			else
			{
				// Names with no matching clip are ignored, and the current clip keeps playing.
				string animation = string.Format("camera_{0}", animationType);
				if(m_cameraDummy.animation.GetClip(animation) != null)
				{
					m_cameraDummy.animation.wrapMode = WrapMode.Once;
					m_cameraDummy.animation.Stop();
					m_cameraDummy.animation.Play(animation);
					m_cameraDummyAnimation = animationType;
				}
			}
		}

		public void TurnOnCamera()
		{
			SetActive(m_battleCamera, true);
		}

		public void TurnOffCamera()
		{
			SetActive(m_battleCamera, false);
		}

		public bool isBackgroundTurnOffed { get { return m_isBackgroundTurnOffed; } }

		/// <summary>
		/// Does nothing unless the background is off. Without an Animation on this object it fades
		/// in over 0.5 s by coroutine; otherwise the turn_on_background clip plays.
		/// </summary>
		public void TurnOnBackground()
		{
			if(!m_isBackgroundTurnOffed)
			{
				return;
			}
			
			if(animation == null)
			{
				m_isBackgroundTurnOffed = false;
				StartCoroutine(TurnOnMatAlpha(0.5f));
				return;
			}

			// The flag is set before the fade starts, and each coroutine loops only while the flag
			// matches its direction, so toggling ends the fade already running.
			m_isBackgroundTurnOffed = false;
			animation.Stop();
			animation.Play("turn_on_background");
		}

		/// <summary>
		/// There is no guard here, so calling it again restarts the clip or starts another fade-out
		/// coroutine.
		/// </summary>
		public void TurnOffBackground()
		{
			if(animation == null)
			{
				m_isBackgroundTurnOffed = true;
				StartCoroutine(TurnOffMatAlpha(0.33f));
				return;
			}
			
			m_isBackgroundTurnOffed = true;
			animation.Stop();
			animation.Play("turn_off_background");
		}

		/// <summary>
		/// Raises each alpha every frame by original alpha × deltaTime / duration, starting from
		/// the current value. For example, original 0.8, duration 0.5 and deltaTime 0.02 give
		/// +0.032 per frame, about 25 frames from 0. The loop stops once any material reaches its
		/// original alpha, or when a turn-off sets the flag. A duration of 0 jumps straight to the
		/// originals.
		/// </summary>
		private IEnumerator TurnOnMatAlpha(float duration)
		{
			float alpha = 0f;
			bool finished = false;
			
			// The map background is hidden as the map objects become visible again.
			SetActive(m_mapBg, false);
			
			while(!finished && !m_isBackgroundTurnOffed)
			{
				foreach(var kvp in m_materialList)
				{
					Color color = GetMatColor(kvp.Key);
					if(duration == 0f)
					{
						alpha = kvp.Value;
					}
					else
					{
						alpha = color.a + (kvp.Value * Time.deltaTime / duration);
					}
					
					color.a = alpha;
					SetMatColor(kvp.Key, color);
					
					if(alpha >= kvp.Value)
					{
						finished = true;
					}
				}
				
				yield return ConstWaitForEndOfFrame;
			}
		}

		/// <summary>
		/// Same rate as the fade-in but downward. The loop stops once any material reaches 0 or
		/// below, or when a turn-on clears the flag; a duration of 0 sets every alpha to 0 at once.
		/// </summary>
		private IEnumerator TurnOffMatAlpha(float duration)
		{
			float alpha = 1f;
			bool finished = false;
			
			while(!finished && m_isBackgroundTurnOffed)
			{
				foreach(var kvp in m_materialList)
				{
					Color color = GetMatColor(kvp.Key);
					if(duration == 0f)
					{
						alpha = 0f;
					}
					else
					{
						alpha = color.a - (kvp.Value * Time.deltaTime / duration);
					}
					
					color.a = alpha;
					SetMatColor(kvp.Key, color);
					
					if(alpha <= 0f)
					{
						finished = true;
					}
				}
				
				yield return ConstWaitForEndOfFrame;
			}
			
			// Shows the map background once the fade-out loop has ended.
			SetActive(m_mapBg, true);
		}

		/// <summary>
		/// Uses the same property order as Awake. The white fallback applies only to materials with
		/// neither property, and such materials are never in m_materialList.
		/// </summary>
		private Color GetMatColor(Material mat)
		{
			if(mat.HasProperty("_TintColor"))
			{
				return mat.GetColor("_TintColor");
			}
			else if(mat.HasProperty("_Color"))
			{
				return mat.GetColor("_Color");
			}
			return Color.white;
		}

		private void SetMatColor(Material mat, Color color)
		{
			if(mat.HasProperty("_TintColor"))
			{
				mat.SetColor("_TintColor", color);
			}
			else if(mat.HasProperty("_Color"))
			{
				mat.SetColor("_Color", color);
			}
		}

		/// <summary>
		/// Stops the highlight on every slot except the given one, then highlights it.
		/// </summary>
		public void HighlightModeling(BattleCharCtrl battleCharCtrl)
		{
			for(int i = 0; i < 5; ++i)
			{
				if(m_playerCharCtrls[i] != battleCharCtrl) BattleCharCtrl.StopHighlight(m_playerCharCtrls[i]);
				if(m_enemyCharCtrls[i] != battleCharCtrl) BattleCharCtrl.StopHighlight(m_enemyCharCtrls[i]);
			}
			
			BattleCharCtrl.Highlight(battleCharCtrl);
		}
		
		/// <summary>
		/// Dummy names are written from the enemy side's view. For a target in the player party,
		/// d_enemy and d_player are swapped, so asking for d_enemy returns the d_player transform;
		/// other names pass through unchanged. Uses m_battleManager, which is set in Init.
		/// </summary>
		public Transform GetDummy(BattleCharCtrl target, string dummyName)
		{
			if(m_battleManager.IsPlayerParty(target))
			{
				if(dummyName == EffectDummyType.d_enemy.ToString())
				{
					dummyName = EffectDummyType.d_player.ToString();
				}
				else if(dummyName == EffectDummyType.d_player.ToString())
				{
					dummyName = EffectDummyType.d_enemy.ToString();
				}
			}
			
			return m_dummyMap[dummyName];
		}

		void OnDestroy()
		{
			// Alpha changes on shared materials outlive this object, so each original alpha is
			// written back.
			foreach(var kvp in m_materialList)
			{
				Color color = GetMatColor(kvp.Key);
				color.a = kvp.Value;
				SetMatColor(kvp.Key, color);
			}
			
			// 파괴될 때 임시 캐릭터 삭제
			if(battleManager) battleManager.ClearAllTempCharacters(true);
		}
		
		#region TUTORIAL
		/// <summary>
		/// The tutorial clicks simulate a click on a fixed slot: here the first enemy slot, between
		/// ClearScreen and TutorialStartPause.
		/// </summary>
		void TutorialClick1()
		{
			tutorialManager.ClearScreen();
			OnClick_enemyCharCtrl(m_enemyCharCtrls[0].gameObject);
			tutorialManager.TutorialStartPause();
		}

		void TutorialClick2()
		{
			tutorialManager.ClearScreen();
			OnClick_enemyCharCtrl(m_enemyCharCtrls[1].gameObject);
			tutorialManager.TutorialStartPause();
		}

		void TutorialClick3()
		{
			tutorialManager.ClearScreen();
			OnClick_enemyCharCtrl(m_enemyCharCtrls[2].gameObject);
			tutorialManager.TutorialStartPause();
		}
		
		/// <summary>
		/// Same as the enemy tutorial clicks, but selects the third player slot.
		/// </summary>
		void TutorialClickPlayer3()
		{
			tutorialManager.ClearScreen();
			OnClick_playerCharCtrl(m_playerCharCtrls[2].gameObject);
			tutorialManager.TutorialStartPause();
		}
		#endregion
	}
}
