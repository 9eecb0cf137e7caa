/*
 * Shows the result of an infinite dungeon run: the grade, a score count-up, the gold earned, and
 * then a rank panel comparing the player with a friend. ShowUI stores the parent popup, resets the
 * right panel and loads the grade prefab, then fills the rank panel. It hides parts of that panel
 * depending on whether the rank changed. The ShowAnimation coroutine then plays each step in turn
 * with waits between them. Only at its end does the next button appear, which either closes the
 * popup or returns through the parent, depending on the UI state.
 */
using UnityEngine;
using Data;
using System.Collections;
using System.Collections.Generic;

public class BattleResultInfinite : BaseBehaviour
{	
	[SerializeField] GameObject				m_nextBtn;
	
	[SerializeField] TweenPosition			m_rightObj;
	
	[SerializeField] GameObject				m_gradePosition;
	
	[SerializeField] TweenScale				m_bestScoreTween;
	[SerializeField] UILabel 				m_scoreLabel;
	
	[SerializeField] TweenScale				m_goldBoosterTween;
	[SerializeField] GameObject				m_goldIcon;
	[SerializeField] UILabel 				m_goldLabel;
	
	[SerializeField] GameObject				m_leftObj;
	
	[SerializeField] TweenPosition			m_myRankObj;
	[SerializeField] UILabel	 			m_myRankLabel;
	[SerializeField] UILabel 				m_myNickLabel;
	[SerializeField] GameObject				m_myCharThumbnail;
	
	[SerializeField] GameObject				m_noChange;
	[SerializeField] TweenAlpha				m_upArrowTween;
	
	[SerializeField] GameObject				m_seperator;
	
	[SerializeField] TweenPosition			m_friendRankObj;
	[SerializeField] UILabel	 			m_fRankLabel;
	[SerializeField] UILabel 				m_fNickLabel;
	[SerializeField] GameObject				m_fCharThumbnail;
	[SerializeField] TweenAlpha				m_downArrowTween;
	
	BattleResultPopup	m_parent;
	bool 				m_isFinish;
	
	void Awake()
	{
		AddOnClick(m_nextBtn, OnClickNext);
		m_nextBtn.SetActive(false);
		
		m_bestScoreTween.gameObject.SetActive(false);
		m_goldBoosterTween.gameObject.SetActive(false);
		m_leftObj.SetActive(false);
	}
	
	public void ShowUI(BattleResultPopup parent)
	{
		m_parent = parent;
		
		InitUI();
		SetRankObj();
		
		StartCoroutine(ShowAnimation());
	}
	
	void InitUI()
	{
		// Puts the right panel at its tween start, so the later Play slides it in from there.
		m_rightObj.transform.localPosition = m_rightObj.from;
		
		// SetNewGrade finds this grade component with GetComponentInChildren, so InitUI must run
		// before ShowAnimation.
		var gradeComp = PrefabManager.LoadPrefab(m_gradePosition, PrefabManager.Prefab.Dungeon_InfiniteDungeonGrade).GetComponent<IDungeonGrade>();
		
		gradeComp.ShowGrade(m_parent.m_iid, m_parent.m_prePhase);
		
		m_scoreLabel.text = "0";
		m_goldLabel.text = "0";
	}
	
	void SetRankObj()
	{
		var myCharinfo = Util.CharacterUtil.GetMainCharacter();
		var myThumbnailUI = m_myCharThumbnail.GetComponentInChildren<CharacterThumbnail>();
		// Reuses an existing thumbnail so repeated calls do not stack extra prefab instances.
		if(myThumbnailUI == null)
		{
			myThumbnailUI = PrefabManager.LoadPrefab(m_myCharThumbnail, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();

			myThumbnailUI.InitUI(gameObject, 0.85f);
		}
		myThumbnailUI.SetUser(myCharinfo.ihsn, myCharinfo.level, dataManager.myUser.arena_iagsn, dataManager.GetUSN());
		
		m_myNickLabel.text = dataManager.myUser.nick;
		// A previous rank of 0 means there was no rank before, so the label is left empty.
		m_myRankLabel.text = m_parent.m_preRank != 0 ? FormatScript("COMMON_UNIT_RANK", m_parent.m_preRank.ToString()) : string.Empty;
		
		// There are three layouts. With no previous rank and no friend, only the player's row
		// shows, fixed at (0, -66, -10) with its tween disabled. With an unchanged rank, the
		// no-change marker replaces the up arrow. Otherwise the rank changed.
		if(m_parent.m_preRank == 0 && m_parent.m_dr == null)
		{
			m_noChange.SetActive(false);
			m_friendRankObj.gameObject.SetActive(false);
			m_seperator.SetActive(false);
			
			m_myRankObj.enabled = false;
			m_myRankObj.transform.localPosition = new Vector3(0, -66f, -10);
		}
		else if(m_parent.m_preRank == m_parent.m_currRank)
		{
			m_upArrowTween.gameObject.SetActive(false);
			m_friendRankObj.gameObject.SetActive(false);
			m_seperator.SetActive(false);
			
			m_myRankObj.enabled = false;
			m_myRankObj.transform.localPosition = new Vector3(0, -66f, -10);
		}
		else
		{
			m_noChange.SetActive(false);
			if(m_parent.m_dr != null)
			{
				
				var thumbnailUI = m_fCharThumbnail.GetComponentInChildren<CharacterThumbnail>();
				if(thumbnailUI == null)
				{
					thumbnailUI = PrefabManager.LoadPrefab(m_fCharThumbnail, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
		
					thumbnailUI.InitUI(gameObject, 0.85f);
				}
				
				thumbnailUI.SetUser(m_parent.m_dr.ihsn, m_parent.m_dr.level, m_parent.m_dr.arena_iagsn, m_parent.m_dr.usn);
				m_fNickLabel.text = m_parent.m_dr.nick;
				// The friend's rank shows as dr.rank + 1, so a rank of 4 displays as 5.
				m_fRankLabel.text = FormatScript("COMMON_UNIT_RANK", (m_parent.m_dr.rank + 1).ToString());
			}
		}
	}
	
	IEnumerator ShowAnimation()
	{
		var delay = 0f;
		// The grade change plays only when the previous phase is at least two below last_phase.
		// For example, prePhase 3 with last_phase 5 adds a 1 s wait, while prePhase 4 waits 0 s.
		if(m_parent.m_prePhase < dataManager.myIDungeon.last_phase - 1)
		{
			delay = 1f;
			SetNewGrade();
		}
		
		yield return new WaitForSeconds(delay);
		
		delay = 0.5f;
		NumberIncreaseCtrl.GO(m_scoreLabel, 0, dataManager.myIDungeon.last_iidsn_score, delay);
		// The best-score badge shows when this run's score equals the stored best score.
		if(dataManager.myIDungeon.last_iidsn_score == dataManager.myIDungeon.iidsn_score)
			m_bestScoreTween.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(delay);
		
		NumberIncreaseCtrl.GO(m_goldLabel, 0, m_parent.m_gold, delay);
		
		var chanceTIme = Util.ItemShopUtil.GetItem(Enum.ItemSubType.GoldBooster);
		// The booster badge needs a GoldBooster item whose due_time is still after the current
		// time.
		if(chanceTIme != null)
		{
			var remainTime = chanceTIme.due_time - Util.TimeUtil.now;
			if(remainTime > 0)
				m_goldBoosterTween.gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(delay);
		
		m_rightObj.Play(true);
		// Waits out the slide, so the left panel appears only after the right panel is in place.
		yield return new WaitForSeconds(m_rightObj.duration);
		
		m_leftObj.SetActive(true);
		if(m_parent.m_preRank == m_parent.m_currRank)
		{
			delay = 0;
		}
		else
		{
			delay = m_myRankObj.duration;
			var startNum = m_parent.m_preRank;
			// With no previous rank, the count starts from the size of fDataMap. For example, 12
			// entries counts from 12 down to currRank.
			if(startNum == 0)
				startNum = dataManager.fDataMap.Count;
			// Both counters run for delay - 0.2 s, so they finish 0.2 s before the button appears.
			NumberIncreaseCtrl.GO(m_myRankLabel, startNum, m_parent.m_currRank, delay - 0.2f, false, null, true, "COMMON_UNIT_RANK");
			// The friend's rank moves the other way, from currRank to currRank + 1, since the
			// player has passed them.
			NumberIncreaseCtrl.GO(m_fRankLabel, m_parent.m_currRank, m_parent.m_currRank + 1, delay - 0.2f, false, null, true, "COMMON_UNIT_RANK");
		}
		
		yield return new WaitForSeconds(delay);
		
		m_nextBtn.SetActive(true);
	}
	
	void SetNewGrade()
	{
		var gradeComp = m_gradePosition.GetComponentInChildren<IDungeonGrade>();
		// Passes the stored phase minus one along with the info looked up by iidsn2.
		gradeComp.ChangeGrade(infoManager.infoInfiniteDungeonMap[dataManager.myIDungeon.iidsn2], dataManager.myIDungeon.iidsn2_phase - 1);
	}
	
	void OnClickNext(GameObject go)
	{
		// Disabling the button blocks a second click while the popup closes.
		m_nextBtn.GetComponent<UIImageButton>().isEnabled = false;
		if(uiManager.currentState == UIManager.State.DungeonEntrance)
			popupManager.DestroyPopup(m_parent);
		else
			m_parent.GoBack();
	}
}
