/*
 * Builds and keeps a predicted turn order for a battle, giving each character turnItemCount
 * entries spaced one speed interval apart and sorting them all by time left until the turn. Set
 * must run first: it sizes and fills the list from the UI slot count and hands itself to the turn
 * UI. GoNextTurn records the acting character, advances status times unless an extra turn is being
 * played, toggles extra-turn state, re-sorts and has the UI reposition. TurnData holds one
 * predicted turn, with a snapshot of a character's identity and spentTime, and orders itself by
 * time to turn with fixed tie-breaks. An extra turn is kept apart from the sorted array and, while
 * active, is shown at position 0 ahead of it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using SecureTypeForUnity;

namespace Battle
{
	public class BattleTurnCtrl
	{
		/// <summary>
		/// True while the pending extra turn is the current turn. A turn set during one turn
		/// becomes current on the next GoNextTurn and ends on the one after.
		/// </summary>
		private SecureBool m_isExtraTurn;
		/// <summary>
		/// Cached copy of the front entry or of the extra-turn data. It is filled lazily by
		/// currentTurnData and emptied by GoNextTurn, so it stays fixed while SortTurnData mutates
		/// array entries.
		/// </summary>
		private TurnData m_currentTurnData;
		/// <summary>
		/// Character and data for a pending or active extra turn, set by SetExtraTurn and cleared
		/// once that turn has been played.
		/// </summary>
		private BattleCharCtrl m_exrtaTurnChar;
		private TurnData m_exrtaTurnData;
		private BattleManager m_battleManager;
		private BattleUI_Turn m_turnUI;
		private List<BattleCharCtrl> m_battleCharCtrls;
		/// <summary>
		/// Holds turnItemCount entries per character, e.g. 3 slots and 4 characters give 12, kept
		/// sorted so index 0 is the next regular turn.
		/// </summary>
		private TurnData[] m_turnDataArray;
		private SecureInt m_turnDataCount;
		/// <summary>
		/// Characters in the order their turns were taken, extra turns included; read from the end
		/// by lastTurnChar and the party and enemy lookups.
		/// </summary>
		private List<BattleCharCtrl> m_turnHistory;
		private SecureInt m_turnItemCount;
		private SecureInt m_charCount;
		/// <summary>
		/// Delay last passed to SortTurnData, kept so RefreshData re-applies it until GoNextTurn
		/// resets it to 0.
		/// </summary>
		private SecureInt m_skillSpeed;

		public BattleTurnCtrl()
		{
			m_isExtraTurn = false;
			m_currentTurnData = new TurnData();
			m_turnDataCount = 0;
			m_turnHistory = new List<BattleCharCtrl>();
			m_turnItemCount = 0;
			m_charCount = 0;
			m_skillSpeed = 0;
		}

		public bool isExtraTurn { get { return m_isExtraTurn; } }
		public BattleCharCtrl exrtaTurnChar { get { return m_exrtaTurnChar; } }
		public TurnData currentTurnData
		{
			get
			{
				// A cached copy that already has a character is returned as is, so every read
				// within one turn sees the same values.
				if (m_currentTurnData.battleCharCtrl) return m_currentTurnData;

				// During an extra turn the extra-turn data is current; otherwise the front of the
				// sorted array, or nothing if Set has not run.
				TurnData nextTurnData =
					m_isExtraTurn ? m_exrtaTurnData : (m_turnDataArray != null ? m_turnDataArray[0] : null);
				if (nextTurnData)
				{
					m_currentTurnData.Set(nextTurnData);
					m_currentTurnData.spentTime = nextTurnData.spentTime;
				}
				return m_currentTurnData;
			}
		}
		public BattleCharCtrl currentTurnChar { get { return currentTurnData ? currentTurnData.battleCharCtrl : null; } }
		public int turnDataCount { get { return m_turnDataCount; } private set { m_turnDataCount = value; } }

		/// <summary>
		/// Allocates one entry per character per UI turn slot; SortTurnData fills them later.
		/// </summary>
		private void Init(int turnItemCount, int charCount)
		{
			m_turnDataCount = (turnItemCount * charCount);
			m_turnDataArray = new TurnData[m_turnDataCount];
			for (int i = 0; i < m_turnDataCount; i++)
				m_turnDataArray[i] = new TurnData();
		}

		/// <summary>
		/// Reads the slot count from the UI, empties history, builds and sorts the entries with no
		/// skill delay, then binds the UI and places it without animation.
		/// </summary>
		public void Set(BattleManager battleManager, BattleUI_Turn turnUI, List<BattleCharCtrl> battleCharCtrls)
		{
			m_battleManager = battleManager;
			m_turnUI = turnUI;
			this.m_battleCharCtrls = battleCharCtrls;
			m_turnItemCount = m_turnUI.turnItemCount;
			m_charCount = battleCharCtrls.Count;
			m_turnHistory.Clear();
			Init(m_turnItemCount, m_charCount);
			SortTurnData(0);

			m_turnUI.Set(this);
			m_turnUI.Reposition(this, false);
		}

		/// <summary>
		/// Re-sorts with the current character's later turns pushed back by skillSpeed and animates
		/// the UI; the delay lasts through Reposition calls until GoNextTurn.
		/// </summary>
		public void SetSkillSpeed(int skillSpeed)
		{
			SortTurnData(skillSpeed);
			m_turnUI.Reposition(this, true);
		}

		private void SortTurnData(int skillSpeed)
		{
			if (m_turnDataArray == null) return;

			// Data 생성.
			m_skillSpeed = skillSpeed;
			int index = 0;
			for (int charIndex = 0; charIndex < m_charCount; charIndex++)
			{
				BattleCharCtrl battleCharCtrl = m_battleCharCtrls[charIndex];
				for (int turn = 0; turn < m_turnItemCount; turn++)
				{
					TurnData turnData = m_turnDataArray[index++];
					// Set reloads spentTime from the character's status on each call, so entries
					// are rebuilt rather than accumulated.
					turnData.Set(battleCharCtrl);
					// 턴 이후의 시간은인 Speed 간격으로 설정한다.
					turnData.spentTime -= (turnData.speed * turn);
					// E.g. speed 10 and status spentTime 3 give slots 0, 1 and 2 a timeToTurn of
					// 7, 17 and 27, and charTurnCount playTurnCnt+1, +2 and +3.
					turnData.charTurnCount = (battleCharCtrl.playTurnCnt + turn + 1);
				}
			}

			// Sort
			Array.Sort(m_turnDataArray);

			// Time left for the current turn, which is the front entry after the first sort unless
			// a cached or extra-turn copy already exists. Adding it to every spentTime lowers all
			// timeToTurn values so the current turn reaches 0.
			int timeToTurn = currentTurnData.timeToTurn;
			foreach (TurnData turnData in m_turnDataArray)
			{
				// With a skill delay, the current character's later turns are shifted by
				// skillSpeed less. E.g. front timeToTurn 7, an entry at 17 and skillSpeed 4 give
				// 17-(7-4)=14 instead of 10.
				if (skillSpeed != 0 &&
					turnData.battleCharCtrl == currentTurnChar &&
					turnData.charTurnCount > currentTurnData.charTurnCount)
				{
					turnData.spentTime += (timeToTurn - skillSpeed);
				}
				else
				{
					turnData.spentTime += timeToTurn;
				}
			}

			// Sort
			Array.Sort(m_turnDataArray);

			// turnIndex 설정.
			for (int i = 0; i < m_turnDataArray.Length; i++)
			{
				// The second sort is needed because the skill delay can move entries past others.
				// turnIndex is the array position, which is one less than the displayed position
				// during an extra turn.
				TurnData turnData = m_turnDataArray[i];
				turnData.turnIndex = i;
			}
		}

		public void GoNextTurn()
		{
			// Needs a current turn. The acting character goes into history even when the turn is
			// an extra one.
			BattleCharCtrl currentChar = currentTurnChar;
			m_turnHistory.Add(currentChar);

			// 추가 턴이 아니면 spentTime 변경.
			if (!m_isExtraTurn)
			{
				// moveTime 을 담아둔다.
				int moveTime = currentChar.status.timeToTurn;

				// The acting character restarts at minus its dSpentTimeBySkill, and each other
				// character advances by moveTime; e.g. moveTime 7 moves another's spentTime from 3
				// to 10.
				foreach (BattleCharCtrl battleCharCtrl in m_battleCharCtrls)
				{
					if (battleCharCtrl == currentChar)
						battleCharCtrl.status.spentTime = -battleCharCtrl.status.dSpentTimeBySkill;
					else
						battleCharCtrl.status.spentTime += moveTime;
				}
			}

			// 추가 턴 여부를 판단해서 설정한다. 추가 턴을 쓴게 있다면.
			if (m_exrtaTurnChar)
			{
				// 추가 턴을 사용했다면 변수 초기화.
				if (m_isExtraTurn)
				{
					m_exrtaTurnChar = null;
					m_exrtaTurnData = null;
				}
				// A pending extra turn becomes current on this call; one just played is cleared
				// above and the flag goes back to false.
				m_isExtraTurn = !m_isExtraTurn;
			}

			// A skill delay applies only to the turn in which it was set.
			m_skillSpeed = 0;
			Reposition();
			// Cleared after sorting, so the next read of currentTurnData, including the log below,
			// copies the new front entry or the extra-turn data.
			m_currentTurnData.Clear();
			
			Debug.Log(string.Format("Next Turn : {0}", currentTurnChar.logName));
		}

		/// <summary>
		/// Rebuilds entries from the characters' current status, keeping any skill delay, and
		/// animates the UI to the new order.
		/// </summary>
		public void Reposition()
		{
			RefreshData();
			m_turnUI.Reposition(this, true);
		}

		/// <summary>
		/// Returns early before Set or after Clear, when there is no array.
		/// </summary>
		private void RefreshData()
		{
			if (m_turnDataArray == null) return;

			int length = m_turnDataArray.Length;
			for (int i = 0; i < length; i++)
			{
				TurnData turnData = m_turnDataArray[i];
				turnData.Refresh();
			}

			// Sort
			SortTurnData(m_skillSpeed);
		}

		/// <summary>
		/// Returns the displayed position of a character's n-th turn, counted through GetTurnDataAt
		/// so an active extra turn occupies 0. Returns -1 when nothing matches or before Set; the
		/// extra-turn entry itself has charTurnCount -1.
		/// </summary>
		public int GetPosition(BattleCharCtrl battleCharCtrl, int chatTurnCount)
		{
			if (m_turnDataArray != null)
			{
				for (int i = 0; i < m_turnDataArray.Length; i++)
				{
					TurnData turnData = GetTurnDataAt(i);
					if (turnData.battleCharCtrl == battleCharCtrl &&
						turnData.charTurnCount == chatTurnCount)
						return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Maps a displayed position to an entry. During an extra turn, 0 is the extra-turn data
		/// and later positions read one array slot back; out-of-range positions give null through
		/// ElementAtOrDefault.
		/// </summary>
		public TurnData GetTurnDataAt(int index)
		{
			if (m_turnDataArray == null) return null;
			if (m_isExtraTurn)
			{
				if (index == 0) return m_exrtaTurnData;
				index--;
			}

			return m_turnDataArray.ElementAtOrDefault(index);
		}

		/// <summary>
		/// Drops references for teardown. With the array null, sorting, refresh and lookups return
		/// early; history, the cached current turn and the extra-turn flag keep their values.
		/// </summary>
		public void Clear()
		{
			m_battleManager = null;
			m_turnUI = null;
			m_turnDataArray = null;
			m_exrtaTurnChar = null;
			m_exrtaTurnData = null;
		}

		public void SetExtraTurn(BattleCharCtrl extraTurnChar)
		{
			SetExtraTurn(extraTurnChar, Command.None, null);
		}

		/// <summary>
		/// Reuses the existing extra-turn object if there is one. The turn becomes current on the
		/// next GoNextTurn, and regular turn times do not advance while it is played.
		/// </summary>
		public void SetExtraTurn(BattleCharCtrl extraTurnChar, Command reservedCommand, BattleCharCtrl reservedTarget)
		{
			m_exrtaTurnChar = extraTurnChar;
			if (!m_exrtaTurnData)
				m_exrtaTurnData = new TurnData();
			m_exrtaTurnData.SetExtraTurn(m_exrtaTurnChar, reservedCommand, reservedTarget);
		}

		/// <summary>
		/// Returns the status timeToTurn of the front array entry's character, or 0 when there is
		/// no entry. It reads the array directly and ignores any extra turn.
		/// </summary>
		public int GetSpentTime()
		{
			TurnData turnData = m_turnDataArray.ElementAtOrDefault(0);
			return turnData ? turnData.battleCharCtrl.status.timeToTurn : 0;
		}

		public BattleCharCtrl lastTurnChar
		{
			get { return m_turnHistory.LastOrDefault(); }
		}

		/// <summary>
		/// Most recent history entry that AreParty reports as sharing a party with the given
		/// character, or null if there is none.
		/// </summary>
		public BattleCharCtrl GetLastTurnParty(BattleCharCtrl battleCharCtrl)
		{
			return m_turnHistory.LastOrDefault(bcc => m_battleManager.AreParty(bcc, battleCharCtrl));
		}

		public BattleCharCtrl GetLastTurnEnemy(BattleCharCtrl battleCharCtrl)
		{
			// Same search with the party test negated.
			return m_turnHistory.LastOrDefault(bcc => !m_battleManager.AreParty(bcc, battleCharCtrl));
		}
	}

	[Serializable]
	public class TurnData : NullCheck, IComparable<TurnData>
	{
		/// <summary>
		/// Returned as timeToTurn and speed for entries with no usable character, so they sort
		/// after real turns.
		/// </summary>
		public const int MaxTimeToTurn = 999;

		[SerializeField] private BattleCharCtrl m_battleCharCtrl;

		// 이름만 따로 뺌.
		[SerializeField] private string m_name;
		[SerializeField] private int m_uid;
		[SerializeField] private int m_sn;
		[SerializeField] private SecureInt m_infoSN = 0;
		[SerializeField] private SecureInt m_userSN = 0;
		/// <summary>
		/// Which of the character's turns this is, counting from 1 with playTurnCnt+1 for the next
		/// one; -1 for cleared and extra-turn entries.
		/// </summary>
		[SerializeField] private SecureInt m_charTurnCount = 0;

		[SerializeField] private SecureInt m_turnIndex = 0;
		/// <summary>
		/// Time already accumulated toward the turn; timeToTurn is speed minus this.
		/// </summary>
		[SerializeField] private SecureInt m_spentTime = 0;

		[SerializeField] private SecureBool m_isExtraTurn = false;
		[SerializeField] private SecureInt m_reservedCommand = 0;
		[SerializeField] private BattleCharCtrl m_reservedTarget;

		public TurnData()
		{
			Clear();
		}

		public TurnData(BattleCharCtrl battleCharCtrl)
		{
			Set(battleCharCtrl);
		}

		public TurnData(TurnData turnData)
		{
			Set(turnData);
		}

		public BattleCharCtrl battleCharCtrl { get { return m_battleCharCtrl; } }

		public int spentTime
		{
			// Reads 0 when the character is missing, not set up or unable to act, even if a value
			// was stored.
			get
			{
				if (m_battleCharCtrl == null) return 0;
				if (!m_battleCharCtrl.isSetup) return 0;
				if (!m_battleCharCtrl.canTurn) return 0;

				return m_spentTime;
			}
			set { m_spentTime = value; }
		}

		public int timeToTurn
		{
			get
			{
				if (m_battleCharCtrl == null) return MaxTimeToTurn;
				if (!m_battleCharCtrl.isSetup) return MaxTimeToTurn;
				if (!m_battleCharCtrl.canTurn) return MaxTimeToTurn;

				// E.g. speed 10 and spentTime 3 give 7; a negative spentTime gives a wait longer
				// than speed.
				return speed - spentTime;
			}
		}

		public int speed
		{
			get { return m_battleCharCtrl ? m_battleCharCtrl.status.speed : MaxTimeToTurn; }
		}

		public string name { get { return m_name; } }
		public int uid { get { return m_uid; } }
		public int sn { get { return m_sn; } }
		public int infoSN { get { return m_infoSN; } }
		public int userSN { get { return m_userSN; } }

		public int charTurnCount { get { return m_charTurnCount; } set { m_charTurnCount = value; } }

		public int turnIndex { get { return m_turnIndex; } set { m_turnIndex = value; } }
		public bool isExtraTurn { get { return m_isExtraTurn; } }
		public Command reservedCommand { get { return (Command)(int)m_reservedCommand; } }
		public BattleCharCtrl reservedTarget { get { return m_reservedTarget; } }

		public void Refresh()
		{
			Set(m_battleCharCtrl);
		}

		/// <summary>
		/// Snapshots identity and timing from the character and drops any extra-turn reservation. A
		/// null character or status clears the entry instead.
		/// </summary>
		public void Set(BattleCharCtrl battleCharCtrl)
		{
			if (battleCharCtrl == null)
			{
				Clear();
				return;
			}
			if (battleCharCtrl.status == null)
			{
				Clear();
				return;
			}

			m_battleCharCtrl = battleCharCtrl;
			m_uid = battleCharCtrl.uid;
			m_name = battleCharCtrl.status.GetCharacterName();
			m_sn = battleCharCtrl.status.GetSN();
			m_infoSN = battleCharCtrl.status.GetInfoSN();
			m_userSN = battleCharCtrl.status.GetUserSN();
			m_charTurnCount = battleCharCtrl.playTurnCnt + 1;

			m_isExtraTurn = false;
			m_reservedCommand = (int)Command.None;
			m_reservedTarget = null;
			m_spentTime = battleCharCtrl.status.spentTime;
		}

		public void Set(TurnData turnData)
		{
			// Reference equal null 체크
			if ((object)turnData == null)
			{
				Clear();
				return;
			}
			if (turnData.m_battleCharCtrl == null)
			{
				Clear();
				return;
			}

			m_battleCharCtrl = turnData.m_battleCharCtrl;
			m_uid = turnData.m_uid;
			m_name = turnData.m_name;
			m_sn = turnData.m_sn;
			m_infoSN = turnData.m_infoSN;
			m_userSN = turnData.m_userSN;
			m_charTurnCount = turnData.m_charTurnCount;
			m_isExtraTurn = turnData.m_isExtraTurn;
			m_reservedCommand = turnData.m_reservedCommand;
			m_reservedTarget = turnData.m_reservedTarget;
			// Copied through the getter, so a source whose character cannot act yields 0.
			m_spentTime = turnData.spentTime;
		}

		/// <summary>
		/// Requires a non-null character with a status. Setting spentTime to speed makes timeToTurn
		/// 0, so the extra turn is due at once.
		/// </summary>
		public void SetExtraTurn(BattleCharCtrl extraTurnChar, Command reservedCommand, BattleCharCtrl reservedTarget)
		{
			m_battleCharCtrl = extraTurnChar;
			m_uid = extraTurnChar.uid;
			m_name = extraTurnChar.status.GetCharacterName();
			m_sn = extraTurnChar.status.GetSN();
			m_infoSN = extraTurnChar.status.GetInfoSN();
			m_userSN = extraTurnChar.status.GetUserSN();
			m_charTurnCount = -1;

			m_isExtraTurn = true;
			m_reservedCommand = (int)reservedCommand;
			m_reservedTarget = reservedTarget;
			m_spentTime = speed;
		}

		public void Clear()
		{
			m_battleCharCtrl = null;
			m_uid = 0;
			m_name = null;
			m_sn = 0;
			m_infoSN = 0;
			m_userSN = 0;
			m_charTurnCount = -1;

			m_isExtraTurn = false;
			m_reservedCommand = (int)Command.None;
			m_reservedTarget = null;
			m_spentTime = 0;
		}

		/// <summary>
		/// Sorts ascending, placing entries with no character, not set up or unable to act last.
		/// Then comes smaller timeToTurn, then smaller speed, then smaller infoSN within one
		/// userSN. Across userSNs, an entry with userSN 0 goes after one with a non-zero userSN;
		/// otherwise smaller infoSN wins. uid breaks any remaining tie.
		/// </summary>
		public int CompareTo(TurnData obj)
		{
			if (!m_battleCharCtrl && !obj.m_battleCharCtrl)
				return 0;
			if (!m_battleCharCtrl)
				return 1;
			if (!obj.m_battleCharCtrl)
				return -1;

			if (!m_battleCharCtrl.isSetup && !obj.m_battleCharCtrl.isSetup)
				return 0;
			if (!m_battleCharCtrl.isSetup)
				return 1;
			if (!obj.m_battleCharCtrl.isSetup)
				return -1;

			if (!m_battleCharCtrl.canTurn && !obj.m_battleCharCtrl.canTurn)
				return 0;
			if (!m_battleCharCtrl.canTurn)
				return 1;
			if (!obj.m_battleCharCtrl.canTurn)
				return -1;

			// TimeToTurn -> 속도 -> 아군(InfoSN) -> 적군(infoSN) -> 인스턴스 ID 
			int v = timeToTurn - obj.timeToTurn;
			if (v == 0)
			{
				v = speed - obj.speed;
				if (v == 0)
				{
					if (m_userSN == (int)obj.m_userSN)
						v = m_infoSN - obj.m_infoSN;
					else
					{
						// E.g. userSN 5 against userSN 0 at equal time and speed: the userSN 0
						// entry compares greater and is placed later.
						if (m_userSN == 0)
							v = 1;
						else if (obj.m_userSN == 0)
							v = -1;
						else
							v = m_infoSN - obj.m_infoSN;
					}
					if (v == 0)
						v = m_uid - obj.m_uid;
				}
			}
			return v;
		}

		public override string ToString()
		{
			// Pads time and speed to two digits, e.g. 7 and 10 print as 07/10.
			return string.Format("[TurnData] {0:D2}/{1:D2} {2}", timeToTurn, speed, m_name);
		}

		/// <summary>
		/// Zeroes the stored spentTime and returns the full wait: speed for a usable character,
		/// MaxTimeToTurn otherwise.
		/// </summary>
		public int ResetTimeToTurn()
		{
			m_spentTime = 0;
			return timeToTurn;
		}
	}
}
