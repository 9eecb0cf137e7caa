/*
 * A row in the daily mission list that shows one mission's title, progress, reward and state, and
 * lets the player claim that reward or jump to the screen where the mission can be done. SetupUI
 * is the entry point: it stores the user's mission record and the parent popup, looks up the
 * static mission info by idmsn, then fills the shortcut label, buttons, labels and thumbnail.
 * Cleared and received are worked out by comparing clearTime and receiveTime with
 * Util.TimeUtil.GetResetTime(), so a time before the current reset counts as not done. A
 * successful claim updates this row and then asks the parent DailyMissionPopup to recompute its
 * own buttons.
 */
using Msg;
using Msg.DailyMission;
using System;
using UnityEngine;

public class DailyMissionItem : BaseBehaviour {
	[SerializeField]
	private GameObject m_receiveBtn;
	
	[SerializeField]
	private GameObject m_shortCutBtn;
	
	[SerializeField]
	private UILabel m_shortCutLabel;
	
	[SerializeField]
	private GameObject m_coverObj;
	
	[SerializeField]
	private GameObject m_completeSprite;
	
	[SerializeField]
	private GameObject m_completeEffposition;
	
	[SerializeField]
	private UILabel m_goldLabel;
	
	[SerializeField]
	private UISprite m_goldSprite;
	
	[SerializeField]
	private UILabel m_progressLabel;
	
	[SerializeField]
	private UILabel m_titleLabel;
	
	[SerializeField]
	private UISprite m_thumbnailSprite;
	
	/// <summary>
	/// The user's record for this mission. OnReceiveReward writes receiveTime here directly so that
	/// SetButton sees the claim at once.
	/// </summary>
	private DataManager.DailyMissionData m_dailyMissionData;
	
	private Info.InfoDailyMission m_infoDailyMission;
	
	/// <summary>
	/// The popup object that created this row. It is used to reach DailyMissionPopup.SetButton and
	/// is also the object OnClickShortCut destroys.
	/// </summary>
	private GameObject m_parent;
	
	/// <summary>
	/// Refreshed only by SetButton. The popup reads it through the cleared and received properties
	/// for its buttons and progress bar.
	/// </summary>
	private bool m_cleared;
	
	private bool m_received;
	
	public bool cleared {
		get { return m_cleared; }
	}
	
	public bool received {
		get { return m_received; }
	}
	
	private void Awake() {
		AddOnClick(m_receiveBtn, OnClickReceive);
		AddOnClick(m_shortCutBtn, OnClickShortCut);
	}
	
	/// <summary>
	/// 일일 미션 보상 받기 버튼 클릭
	/// </summary>
	/// <param name="go"></param>
	private void OnClickReceive(GameObject go) {
		// Disabled while the request is pending to block repeated taps. OnReceiveReward re-enables
		// it whether or not the claim succeeded.
		go.GetComponent<UIImageButton>().isEnabled = false;
		
		ReqDMissionReward request = new ReqDMissionReward();
		request.idmsn = m_infoDailyMission.idmsn;
		dataManager.Request(request, OnReceiveReward, false, false);
	}
	
	/// <summary>
	/// 일일 미션 보상 받기 결과
	/// </summary>
	/// <param name="serverFile"></param>
	/// <param name="requestData"></param>
	/// <param name="answerData"></param>
	/// <param name="error"></param>
	private void OnReceiveReward(string serverFile, ReqDMissionReward requestData, string answerData, string error) {
		AnsDMissionReward data = new AnsDMissionReward();
		data.Load(answerData);
		
		// A positive msgCode means success. Otherwise the server's message is shown and no local
		// data is changed.
		if (data.msgCode > 0) {
			// Each c_ value is written only when the matching d_ value is positive, so rewards
			// that were not paid leave the current totals alone.
			if (data.d_gold > 0) {
				dataManager.myUser.gold = data.c_gold;
			}
			
			if (data.d_cash > 0) {
				Util.UserUtil.updateCash(data.c_cash);
			}
			
			if (data.d_fp > 0) {
				dataManager.myUser.fp = data.c_fp;
			}

			uiManager.headerUI.Refresh();
			
			Util.AchievementUtil.OnProcessAchieve (data.aDataMap);
			Util.MailUtil.OnAddMailData(data.mDataMap);
			
			// Sets the claim time both in the manager and on this row's record, so the SetButton
			// call below finds receiveTime at or after the reset time.
			dataManager.SetDailyMissionReceiveTime(m_dailyMissionData.idmsn);
			m_dailyMissionData.receiveTime = Util.TimeUtil.now;
			
			// The mission is now cleared and received, so passing true plays the completion tween
			// and effect.
			SetButton(true);

			// The popup recomputes its receive-all and completion buttons from every row's flags,
			// which now include this claim.
			m_parent.GetComponent<DailyMissionPopup>().SetButton();
		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr, null);
		}
		
		// Runs after both branches. After a success SetButton has already hidden this button, so
		// re-enabling it has no visible effect.
		m_receiveBtn.GetComponent<UIImageButton>().isEnabled = true;
	}
	
	/// <summary>
	/// UI 생성
	/// </summary>
	/// <param name="dmd"></param>
	/// <param name="parent"></param>
	/// <param name="showAni"></param>
	public void SetupUI(DataManager.DailyMissionData dmd, GameObject parent, bool showAni) {
		m_parent = parent;
		m_dailyMissionData = dmd;
		
		// If the lookup yields null the method returns here. The row keeps its previous labels and
		// buttons, even though m_parent and m_dailyMissionData have already been replaced.
		m_infoDailyMission = infoManager.infoDailyMissionMap[dmd.idmsn];
		if (m_infoDailyMission == null) {
			return;
		}
		
		SetupShortCut();
		// This must run before SetLabel, because SetLabel reads m_received to choose the label
		// alpha.
		SetButton(showAni);
		SetLabel();
		SetThumbnail();
	}
	
	/// <summary>
	/// 라벨 셋업
	/// </summary>
	private void SetLabel() {
		m_titleLabel.text = m_infoDailyMission.title;
		
		// A cleared mission shows amt over amt whatever cnt says. For example, with amt 3 and cnt
		// 1 a cleared row reads "( 3 / 3 )" and an uncleared row reads "( 1 / 3 )".
		if (m_dailyMissionData.clearTime >= Util.TimeUtil.GetResetTime()) {
			m_progressLabel.text = "( " + m_infoDailyMission.amt.ToString() + " / " + m_infoDailyMission.amt.ToString() + " )";
		} else {
			m_progressLabel.text = "( " + m_dailyMissionData.cnt.ToString() + " / " + m_infoDailyMission.amt.ToString() + " )";
		}
		
		// Only the first positive reward is shown, checked in the order gold, cash, fp. If none is
		// positive, the label and sprite keep their earlier values. N0 inserts the culture's group
		// separator, so 12000 becomes "+12,000" under an English culture.
		if (m_infoDailyMission.reward_gold > 0) {
			m_goldLabel.text = "+" + m_infoDailyMission.reward_gold.ToString("N0");
			m_goldSprite.spriteName = "ico_gold";
		} else if (m_infoDailyMission.reward_cash > 0) {
			m_goldLabel.text = "+" + m_infoDailyMission.reward_cash.ToString("N0");
			m_goldSprite.spriteName = "ico_soulstone";
		} else if (m_infoDailyMission.reward_fp > 0) {
			m_goldLabel.text = "+" + m_infoDailyMission.reward_fp.ToString("N0");
			m_goldSprite.spriteName = "ico_fdship";
		}
		
		// Claimed rows are dimmed to 0.7 alpha. SetupUI calls SetButton before this, so m_received
		// is up to date.
		if (m_received) {
			m_titleLabel.alpha = 0.7f;		
			m_progressLabel.alpha = 0.7f;
			m_goldLabel.alpha = 0.7f;
		} else {
			m_titleLabel.alpha = 1.0f;		
			m_progressLabel.alpha = 1.0f;
			m_goldLabel.alpha = 1.0f;
		}
	}
	
	/// <summary>
	/// 썸네일 셋업
	/// </summary>
	private void SetThumbnail() {
		// D2 pads the id to two digits, so idmsn 7 gives "thum_dailybonus_07".
		m_thumbnailSprite.spriteName = "thum_dailybonus_" + m_infoDailyMission.idmsn.ToString ("D2");
	}
	
	/// <summary>
	/// 버튼 셋업
	/// </summary>
	private void SetButton(bool playAni) {
		// Three states follow: cleared and received shows the cover, cleared but not received
		// shows the receive button, and every other case shows the shortcut button.
		m_cleared = m_dailyMissionData.clearTime >= Util.TimeUtil.GetResetTime();
		m_received = m_dailyMissionData.receiveTime >= Util.TimeUtil.GetResetTime();
		
		// 보상 완료시
		if (m_cleared && m_received) {
			m_coverObj.SetActive(true);
			m_receiveBtn.SetActive(false);
			m_shortCutBtn.SetActive(false);
			
			// playAni is true only right after a claim, from OnReceiveReward or from the popup's
			// RefreshList for ids it has just claimed.
			if (playAni) {
				UITweener[] tweens = m_completeSprite.GetComponents<UITweener>();
				foreach (UITweener ut in tweens) {
					// Reset comes before Play so that each tween restarts from its beginning
					// instead of staying at its end state.
					ut.Reset();
					ut.Play(true);
				}
				
				PrefabManager.LoadUIEffect(m_completeEffposition, PrefabManager.UIEffect.DailyMission_DailyMissionCompleteEffect);
			}
		} else if (m_cleared && !m_received) {		// 클리어는 했지만 보상을 안받아간 경우
			m_coverObj.SetActive(false);
			m_receiveBtn.SetActive(true);
			m_shortCutBtn.SetActive(false);
		} else {													// 퀘스트 목표 미달성시
			m_coverObj.SetActive(false);
			m_receiveBtn.SetActive(false);
			m_shortCutBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// 바로가기 조건 셋업
	/// </summary>
	private void SetupShortCut() {
		// ccode is a string compared with the enum member's name. LOGIN clears the label, and a
		// code matching no branch leaves the label as it was.
		if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.LOGIN)) {
			// 로그인 하기
			m_shortCutLabel.text = string.Empty;
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.MISSION_WIN)) {
			// 모험 1회 승리
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_WORLDMAP");
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.ARENA_JOIN)) {
			// 아레나 1회 참여
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_ARENA");
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.MISSION_USEFRIEND)) {
			// 모험 1회 참여
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_WORLDMAP");
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.COMPOSE_STRENGTHEN)) {
			// 강화 1회 참여
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_COMPOSITION");
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.DUNGEON)) {
			// 던전 1회 참여
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_DUNGEON");
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.GIFT_FP)) {
			// 우정 포인트 선물
			m_shortCutLabel.text = GetScript ("DAILYMISSION_GO_FRIEND");
		}
	}
	
	/// <summary>
	/// 바로가기 버튼 콜백
	/// </summary>
	/// <param name="go"></param>
	private void OnClickShortCut(GameObject go) {
		// BigPopOut is the default close effect. GIFT_FP switches it to None because another popup
		// is opened in its place.
		PopupManager.CloseEffect ce = PopupManager.CloseEffect.BigPopOut;
		
		if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.LOGIN)) {
			// 로그인 하기
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.MISSION_WIN)) {
			// 모험 1회 승리
			uiManager.OpenUI(UIManager.State.WorldMap, UIManager.Effect.Cloud, delegate(GameObject worldMapObj) {
				worldMapObj.GetComponent<WorldMapUI>().ShowWorld();
			});
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.ARENA_JOIN)) {
			// 아레나 1회 참여
			if (Util.CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[10].open_lv) {
				CommonOkPopup.Show(GetScript ("DAILYMISSION_LOCKED"));
				return;
			}
		
			// The static PvPMainUI.tab is set before OpenUI is called for the PvP screen.
			PvPMainUI.tab = PvPMainUI.Tab.ArenaBattle;
			uiManager.OpenUI(UIManager.State.PvPMain, UIManager.Effect.AnimateEach);

		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.MISSION_USEFRIEND)) {
			// 모험 1회 참여
			uiManager.OpenUI(UIManager.State.WorldMap, UIManager.Effect.Cloud, delegate(GameObject worldMapObj) {
				worldMapObj.GetComponent<WorldMapUI>().ShowWorld();
			});
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.COMPOSE_STRENGTHEN)) {
			// 강화 1회 참여
			uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.AnimateEach, delegate(GameObject obj) {
				obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);
			});
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.DUNGEON)) {
			// 던전 1회 참여
			if (Util.CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[60].open_lv) {
				CommonOkPopup.Show(GetScript ("DAILYMISSION_LOCKED"));
				return;
			}
		
			uiManager.OpenUI(UIManager.State.DungeonEntrance, UIManager.Effect.Cloud, delegate(GameObject dungeonEntrance) {
				dungeonEntrance.GetComponent<DungeonEntranceUI>().ShowSelectBox(true);
			}, null);
		} else if (m_infoDailyMission.ccode == System.Enum.GetName (typeof(Util.DailyMissionUtil.CCODE), Util.DailyMissionUtil.CCODE.GIFT_FP)) {
			// 우정 포인트 선물
			popupManager.Show(PopupManager.Popup.Friend_Friend);
			ce = PopupManager.CloseEffect.None;
		}
		
		// Reached by every branch that does not return early, including LOGIN, which does nothing
		// but close the popup.
		popupManager.DestroyPopup(m_parent, ce);
	}
}
