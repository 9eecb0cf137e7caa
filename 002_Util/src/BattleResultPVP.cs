/*
 * Fills the PVP arena battle result panel from the BattleResultPopup handed to ShowResult, then
 * animates the reward counts and finally reveals the OK button. ShowResult fills in the win/lose
 * record or the tutorial text, the time left in the season, a random PVP tip, zeroed reward labels
 * and the two rank rows. After the delay returned by SetupRank, ShowReward starts the count-up
 * timers. The last timer sets m_finish, and Update copies that flag into the OK button's
 * visibility every frame. Clicking OK disables the button's collider and passes control back to
 * the parent through ShowArenaCharacter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Info;
using Data;
using Util;

public class BattleResultPVP : BaseBehaviour {
	
	// Inspector
	[SerializeField] private GameObject m_tutorial;
	[SerializeField] private UILabel m_tutorialLabel;
	
	[SerializeField] private GameObject m_record;
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private UILabel m_scoreLabel;
	[SerializeField] private UILabel m_dScoreUpLabel;
	[SerializeField] private UILabel m_dScoreDownLabel;

	[SerializeField] private GameObject m_rightObj;
	[SerializeField] private UILabel m_markNumberLabel;
	[SerializeField] private UILabel m_goldLabel;

	[SerializeField] private GameObject m_leftObj;
	[SerializeField] private UILabel m_upRankLabel;
	[SerializeField] private UILabel m_upNickLabel;
	[SerializeField] private GameObject m_upCharThumbnail;
	[SerializeField] private UILabel m_upRankChangeLabel;
	[SerializeField] private GameObject m_upNoChange;
	[SerializeField] private GameObject m_upUpArrow;
	[SerializeField] private GameObject m_upDownArrow;
	[SerializeField] private GameObject m_upNoRank;
	[SerializeField] private UILabel m_downRankLabel;
	[SerializeField] private UILabel m_downNickLabel;
	[SerializeField] private GameObject m_downCharThumbnail;
	[SerializeField] private UILabel m_downRankChangeLabel;
	[SerializeField] private GameObject m_downNoChange;
	[SerializeField] private GameObject m_downUpArrow;
	[SerializeField] private GameObject m_downDownArrow;
	[SerializeField] private GameObject m_downNoRank;

	[SerializeField] private UILabel m_tipLabel;
	[SerializeField] private GameObject m_okBtn;
	[SerializeField] private UILabel m_remainLabel;

	// Member
	BattleResultPopup m_parent;
	/// <summary>
	/// Becomes true only from the last timer in ShowReward; Update polls it to decide when the OK
	/// button appears.
	/// </summary>
	bool m_finish;

	/// <summary>
	/// Starts with the record, the tutorial and the OK button hidden, so nothing shows until
	/// ShowResult fills the panel and SetRecordObject turns on exactly one of record or tutorial.
	/// </summary>
	private void Awake() {
		AddOnClick(m_okBtn, OnClickOk);

		m_record.SetActive(false);
		m_tutorial.SetActive(false);
		m_okBtn.SetActive(false);

		m_finish = false;
	}
	
	/// <summary>
	/// Order matters: SetupReward zeroes the reward labels before ShowReward counts them up from 0,
	/// and SetupRank's return value (0 or 0.8 seconds) sets how long the rank rows are shown alone
	/// before the reward animation starts.
	/// </summary>
	public void ShowResult(BattleResultPopup parent) {
		m_parent = parent;

		SetRecordObject();
		SetupRemainTime();
		SetupTip();

		SetupReward();
		float showRankTime = SetupRank();
		SetTimeout(showRankTime, ShowReward);
	}

	private void SetRecordObject() {
		if (m_parent.m_arenaRecord.is_tutorial) {
			m_tutorial.SetActive(true);
			m_record.SetActive(false);

			// Matches still needed to finish the tutorial, e.g. preStage 10 with 3 wins and 2
			// losses gives 5.
			int needCount = ArenaUtil.GetInfoCurrentSeason().preStage 
				- (m_parent.m_arenaRecord.win + m_parent.m_arenaRecord.lose);
			m_tutorialLabel.text = FormatScript("BATTLE_RESULT_ARENA_TUTORIAL_RESULT", needCount);
		} else if (m_parent.m_isTutorialEnd) {
			m_tutorial.SetActive(true);
			m_record.SetActive(false);
			m_tutorialLabel.text = GetScript("BATTLE_RESULT_ARENA_TUTORIAL_FINISH");
		} else {
			m_tutorial.SetActive(false);
			m_record.SetActive(true);

			if (m_parent.m_win) {
				m_titleLabel.text = FormatScript("BATTLE_RESULT_PVP_TITLE_WIN", m_parent.m_opNick);
			} else {
				m_titleLabel.text = FormatScript("BATTLE_RESULT_PVP_TITLE_LOSE", m_parent.m_opNick);
			}
			m_scoreLabel.text = string.Format("{0:D}", m_parent.m_score);

			// A zero change counts as a gain and shows "(+0)"; a change of -1234 shows "(-1,234)"
			// in an English culture, with the sign taken from the number itself.
			if (m_parent.m_dScore >= 0) {
				m_dScoreUpLabel.gameObject.SetActive(true);
				m_dScoreUpLabel.text = "(+" + m_parent.m_dScore.ToString("N0") + ")";
				m_dScoreDownLabel.gameObject.SetActive(false);
			} else {
				m_dScoreUpLabel.gameObject.SetActive(false);
				m_dScoreDownLabel.gameObject.SetActive(true);
				m_dScoreDownLabel.text = "(" + m_parent.m_dScore.ToString("N0") + ")";
			}
		}
	}
	
	private void SetupRemainTime() {
		InfoArena infoArena = ArenaUtil.GetInfoCurrentSeason();

		string remainTime = string.Empty;
		
		DateTime dtEnd = TimeUtil.GetServerDateTime(infoArena.seasonEndTime);
		DateTime dtNow = TimeUtil.GetServerNowDateTime();
		
		// Only the whole days, hours and minutes are shown and zero parts are skipped, e.g. 2 days
		// 0 hours 15 minutes 40 seconds yields just the day and minute pieces. After the season
		// end the span is negative, no part passes its check, and the text gets an empty time.
		TimeSpan span = dtEnd - dtNow;
		
		if(span.Days > 0) {
			remainTime += FormatScript("COMMON_DAY", span.Days.ToString()) + " ";
		}
		
		if(span.Hours > 0) {
			remainTime += FormatScript("COMMON_HOUR", span.Hours.ToString()) + " ";
		}
		
		if(span.Minutes > 0) {
			remainTime += FormatScript("COMMON_MINUTE", span.Minutes.ToString()) + " ";
		}
		
		m_remainLabel.text = FormatScript(
			"BATTLE_RESULT_PVP_SEASON_ENDTIME", remainTime);
	}

	private void SetupTip() {
		List<InfoTip> list = new List<InfoTip>();
		// Gathers every tip flagged for PVP; with none, the tip label is cleared instead.
		foreach(InfoTip info in infoManager.infoTipMap.Values) {
			if(info.pvp == true) {
				list.Add (info);
			}
		}
		
		if(list.Count == 0) {
			m_tipLabel.text = string.Empty;
			return;
		}
		
		// The integer Random.Range excludes its upper bound, so the index stays within 0 to Count
		// - 1.
		InfoTip resultInfo = list[UnityEngine.Random.Range(0, list.Count)];
		m_tipLabel.text = resultInfo.tipText;
	}

	private void SetupReward() {
		// Uses the same condition under which SetupRank hides the left rank block, so the reward
		// block is moved into the freed space.
		if (m_parent.m_arenaRecord.is_tutorial || m_parent.m_isTutorialEnd) {
			m_rightObj.transform.localPosition = new Vector3(0, -75, -1);
		}

		// Both counters start at zero, the value ShowReward counts up from.
		m_markNumberLabel.text 	= FormatScript("COMMON_UNIT_COUNT", "0");
		m_goldLabel.text 		= "0";
	}

	private float SetupRank() {
		// Returning zero makes ShowReward start at once, since there are no rank rows to show
		// first.
		if (m_parent.m_arenaRecord.is_tutorial || m_parent.m_isTutorialEnd) {
			m_leftObj.SetActive(false);
			return 0.0f;
		} 

		SetupMyRank();
		SetupOpRank();
		return 0.8f;
	}

	private void SetupMyRank() {
		// m_dRank is the change in rank, so the old rank is recovered by subtracting it, e.g. rank
		// 5 with m_dRank -3 gives preRank 8.
		int preRank = m_parent.m_rank - m_parent.m_dRank;
		int rank = m_parent.m_rank;
		
		Character mainCharacter = CharacterUtil.GetMainCharacter();
		
		// A smaller nonzero rank number places higher. The player takes the upper row when the
		// opponent is unranked (0) or ranks equal or better; an unranked player (0) with a ranked
		// opponent also lands on top, because 0 is less than any rank.
		if (m_parent.m_opRank == 0 || m_parent.m_rank <= m_parent.m_opRank) {
			SetupUpRank(mainCharacter.level, mainCharacter.ihsn,
			            dataManager.myUser.nick, rank, preRank,
			            dataManager.myUser.arena_iagsn, dataManager.GetUSN());
		} else {
			SetupDownRank(mainCharacter.level, mainCharacter.ihsn,
			              dataManager.myUser.nick, rank, preRank,
			              dataManager.myUser.arena_iagsn, dataManager.GetUSN());
		}
	}

	private void SetupOpRank() {
		int preRank = m_parent.m_opRank - m_parent.m_opDRank;
		int rank = m_parent.m_opRank;

		// Uses the same test as SetupMyRank with the rows swapped, so the player and the opponent
		// always fill different rows.
		if (m_parent.m_opRank == 0 || m_parent.m_rank <= m_parent.m_opRank) {
			SetupDownRank(m_parent.m_opLv, m_parent.m_opIhsn,
			              m_parent.m_opNick, rank, preRank,
			              m_parent.m_opIagsn, m_parent.m_opUsn);
		} else {
			SetupUpRank(m_parent.m_opLv, m_parent.m_opIhsn,
			            m_parent.m_opNick, rank, preRank,
			            m_parent.m_opIagsn, m_parent.m_opUsn);
		}
	}
	
	/// <summary>
	/// Reuses a thumbnail already under m_upCharThumbnail and loads the prefab only when none
	/// exists. A rank of 0 shows the no-rank marker. A first rank or an unchanged rank shows static
	/// text shifted down 15 units. A changed rank animates the label from the old value to the new
	/// one and shows the difference with an arrow.
	/// </summary>
	private void SetupUpRank(int level, int ihsn, string nick, int rank, int preRank, int iagsn, int usn) {
		CharacterThumbnail ct = m_upCharThumbnail.GetComponentInChildren<CharacterThumbnail>();
		
		if (ct == null) {
			GameObject prefabCharacterThumbnail = PrefabManager.LoadPrefab(m_upCharThumbnail, PrefabManager.Prefab.Character_CharacterThumbnail);
			ct = prefabCharacterThumbnail.GetComponent<CharacterThumbnail>();
			ct.InitUI(gameObject, 0.8f);
		}
		
		ct.SetUser(ihsn, level, iagsn, usn);
		
		m_upNickLabel.text = nick;
		if(rank == 0) {
			m_upRankLabel.text = string.Empty;
			m_upRankChangeLabel.text = string.Empty;
			m_upUpArrow.SetActive(false);
			m_upDownArrow.SetActive(false);
			m_upNoChange.SetActive(false);
			m_upNoRank.SetActive(true);
		} else {
			if(preRank == 0) {
				m_upRankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString());
				m_upRankLabel.transform.localPosition -= new Vector3(0, 15, 0);
				
				m_upRankChangeLabel.text = string.Empty;
				m_upUpArrow.SetActive(false);
				m_upDownArrow.SetActive(false);
				m_upNoChange.SetActive(false);
			} else if(preRank == rank) {
				m_upRankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString());
				m_upRankLabel.transform.localPosition -= new Vector3(0, 15, 0);
				
				m_upRankChangeLabel.text = string.Empty;
				m_upUpArrow.SetActive(false);
				m_upDownArrow.SetActive(false);
				m_upNoChange.SetActive(true);
			} else if(preRank < rank) {
				NumberIncreaseCtrl.GO(m_upRankLabel, preRank, rank, 1.0f, true, null, true, "COMMON_UNIT_RANK");
				m_upRankChangeLabel.text = FormatScript(
					"COMMON_UNIT_RANK", 
					"-" + (rank - preRank).ToString());
	
				m_upUpArrow.SetActive(false);
				m_upDownArrow.SetActive(true);
				m_upNoChange.SetActive(false);
			} else if(preRank > rank) {
				NumberIncreaseCtrl.GO(m_upRankLabel, preRank, rank, 1.0f, true, null, true, "COMMON_UNIT_RANK");
				m_upRankChangeLabel.text = FormatScript(
					"COMMON_UNIT_RANK", 
					"+" + (preRank - rank).ToString());
	
				m_upUpArrow.SetActive(true);
				m_upDownArrow.SetActive(false);
				m_upNoChange.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Same logic as SetupUpRank, applied to the lower row's widgets; changes to one should be
	/// mirrored in the other.
	/// </summary>
	private void SetupDownRank(int level, int ihsn, string nick, int rank, int preRank, int iagsn, int usn) {
		CharacterThumbnail ct = m_downCharThumbnail.GetComponentInChildren<CharacterThumbnail>();
		
		if (ct == null) {
			GameObject prefabCharacterThumbnail = PrefabManager.LoadPrefab(m_downCharThumbnail, PrefabManager.Prefab.Character_CharacterThumbnail);
			ct = prefabCharacterThumbnail.GetComponent<CharacterThumbnail>();
			ct.InitUI(gameObject, 0.8f);
		}
		
		ct.SetUser(ihsn, level, iagsn, usn);
		
		m_downNickLabel.text = nick;
		if(rank == 0) {
			m_downRankLabel.text = string.Empty;
			m_downRankChangeLabel.text = string.Empty;
			m_downUpArrow.SetActive(false);
			m_downDownArrow.SetActive(false);
			m_downNoChange.SetActive(false);
			m_downNoRank.SetActive(true);
		} else {
			if(preRank == 0) {
				m_downRankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString());
				m_downRankLabel.transform.localPosition -= new Vector3(0, 15, 0);
				
				m_downRankChangeLabel.text = string.Empty;
				m_downUpArrow.SetActive(false);
				m_downDownArrow.SetActive(false);
				m_downNoChange.SetActive(false);
			} else if(preRank == rank) {
				m_downRankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString());
				m_downRankLabel.transform.localPosition -= new Vector3(0, 15, 0);
				
				m_downRankChangeLabel.text = string.Empty;
				m_downUpArrow.SetActive(false);
				m_downDownArrow.SetActive(false);
				m_downNoChange.SetActive(true);
			} else if(preRank < rank) {
				NumberIncreaseCtrl.GO(m_downRankLabel, preRank, rank, 1.0f, true, null, true, "COMMON_UNIT_RANK");
				m_downRankChangeLabel.text = FormatScript(
					"COMMON_UNIT_RANK", 
					"-" + (rank - preRank).ToString());
				
				m_downUpArrow.SetActive(false);
				m_downDownArrow.SetActive(true);
				m_downNoChange.SetActive(false);
			} else if(preRank > rank) {
				NumberIncreaseCtrl.GO(m_downRankLabel, preRank, rank, 1.0f, true, null, true, "COMMON_UNIT_RANK");
				m_downRankChangeLabel.text = FormatScript(
					"COMMON_UNIT_RANK",
					"+" + (preRank - rank).ToString());
				
				m_downUpArrow.SetActive(true);
				m_downDownArrow.SetActive(false);
				m_downNoChange.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Timeline: with items, the mark count runs 0 to m_itemCnt over 0.5 seconds, gold runs from
	/// 0.5 to 1.0 seconds, and m_finish is set at 1.0. With m_itemCnt of 0, the marks stay at "0",
	/// gold runs from 0 to 0.5, and m_finish is set at 0.5.
	/// </summary>
	private void ShowReward() {
		float showGoldTime = 0.0f;

		if (m_parent.m_itemCnt > 0) {
			NumberIncreaseCtrl.GO(m_markNumberLabel, 0, m_parent.m_itemCnt, 0.5f, true, null, true, "COMMON_UNIT_COUNT");
			showGoldTime = 0.5f;
		} 

		// Reads m_parent.m_gold when the timer fires, not when it is scheduled.
		SetTimeout(showGoldTime, delegate {
			NumberIncreaseCtrl.GO(m_goldLabel, 0, m_parent.m_gold, 0.5f);
		});
		showGoldTime += 0.5f;

		SetTimeout(showGoldTime, () => m_finish = true);
	}

	// Button
	private void OnClickOk(GameObject go) {
		// Turning off the collider stops further clicks from calling ShowArenaCharacter again;
		// this assumes the clicked object carries a BoxCollider.
		go.GetComponent<BoxCollider>().enabled = false;
		m_parent.ShowArenaCharacter();
	}

	/// <summary>
	/// Polled every frame, so the OK button appears on the frame after ShowReward's last timer sets
	/// m_finish.
	/// </summary>
	private void Update() {
		m_okBtn.SetActive(m_finish);
	}
}
