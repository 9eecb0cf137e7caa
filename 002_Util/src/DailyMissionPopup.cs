/*
 * A popup that lists today's daily missions and shows a progress bar and an all-clear bonus, with
 * buttons to claim the bonus or claim every pending reward at once. Awake wires the buttons, then
 * InitUI creates one DailyMissionItem per entry in dataManager.myDailyMissionList before building
 * the bonus thumbnail, buttons and progress bar. Button state comes from the rows' cleared and
 * received flags and from myDailyMission.complete_time compared with the reset time. After a
 * successful claim the manager data is updated and RefreshList re-runs SetupUI on every row,
 * animating the ids gathered in m_snNeedUpdate. When the popup is destroyed, the main UI is asked
 * to re-check its daily indicators.
 */
using Msg;
using Msg.DailyMission;
using UnityEngine;
using System.Collections.Generic;
using Info;
using System;

public class DailyMissionPopup : PopupObject {
	[SerializeField]
	private GameObject m_closeBtn;
	
	[SerializeField]
	private GameObject m_receiveAllBtn;
	
	[SerializeField]
	private UIGrid m_listGrid;
	
	[SerializeField]
	private UISlider m_progressBar;
	
	[SerializeField]
	private UILabel m_progressLabel;
	
	[SerializeField]
	private GameObject m_thumbnailPosition;

    [SerializeField]
    private GameObject m_receiveBtn;

    [SerializeField]
    private GameObject m_completeObj;
    
    [SerializeField]
    private GameObject m_completeEffPosition;

	/// <summary>
	/// Both thumbnails are created at the same position. SetTotalReward fills at most one of them,
	/// and SetButton tells them apart by which one holds data.
	/// </summary>
	private ItemThumbnail m_it;
	
	private CardThumbnailUI m_ct;
	
	private List<DailyMissionItem> m_dailyMissionItemList = new List<DailyMissionItem>();
	
	/// <summary>
	/// Ids marked received by the receive-all call. RefreshList uses them to animate those rows and
	/// then clears the list.
	/// </summary>
	private List<int> m_snNeedUpdate = new List<int>();
	
	#region 팝업 오픈
	
	/// <summary>
	/// 초기화
	/// </summary>
	private void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick (m_receiveAllBtn, OnClickReceiveAll);
		AddOnClick( m_receiveBtn, OnClickReceive );
		
		// Runs inside Awake, so the manager's mission list must already be loaded when the popup
		// prefab is instantiated.
		InitUI ();
		ShowPopup();
	}
	
	/// <summary>
	/// 닫기 버튼 콜백
	/// </summary>
	/// <param name="go"></param>
	private void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}
	
	/// <summary>
	/// 모두받기 버튼 콜백
	/// </summary>
	/// <param name="go"></param>
	private void OnClickReceiveAll(GameObject go) {
		go.GetComponent<UIImageButton>().isEnabled = false;
		
		ReqDMissionRewardAll request = new ReqDMissionRewardAll();
		// The request carries only the user's usn. Which missions get paid is decided from the
		// answer, not sent from here.
		request.usn = dataManager.GetUSN();
		dataManager.Request(request, OnReceiveRewardAll);
	}
	
	/// <summary>
	/// 모두받기 결과
	/// </summary>
	/// <param name="serverFile"></param>
	/// <param name="requestData"></param>
	/// <param name="answerData"></param>
	/// <param name="error"></param>
	private void OnReceiveRewardAll(string serverFile, ReqDMissionRewardAll requestData, string answerData, string error) {
		AnsDMissionRewardAll data = new AnsDMissionRewardAll();
		data.Load(answerData);
		
		if (data.msgCode > 0) {
			if (data.d_gold > 0) {
				Util.UserUtil.updateGold(data.c_gold);
			}
			
			if (data.d_cash > 0) {
				Util.UserUtil.updateCash(data.c_cash);
			}
			
			if (data.d_fp > 0) {
				dataManager.myUser.fp = data.c_fp;
			}
			
			// 보상으로 받은 아이템, 카드 ---
			if (data.reward_iisn > 0 && data.iData != null) {
				// Only items whose is_gift equals "N" are merged into the inventory here.
				if (data.iData.is_gift == "N") {
					Util.ItemShopUtil.UpdateItem(data.iData);
				}
			}
			
			if (data.cData1 != null) {
				dataManager.myCardMap.Add(data.cData1.ucsn, data.cData1);
			}
			
			if (data.cData2 != null) {
				dataManager.myCardMap.Add(data.cData2.ucsn, data.cData2);
			}
			// ---
			
			Util.AchievementUtil.OnProcessAchieve (data.aDataMap);
			Util.MailUtil.OnAddMailData(data.mDataMap);
								
			uiManager.headerUI.Refresh();
			
			// 완료보상
			bool isCompleteReceive = true;
			// Marks each mission that was cleared since the reset but not yet received as
			// received, and records its id for animation. isCompleteReceive stays true only if
			// every mission is cleared.
			for (int i = 0; i < dataManager.myDailyMissionList.Count; i++) {
				if (dataManager.myDailyMissionList[i].clearTime >= Util.TimeUtil.GetResetTime()) {
					if (dataManager.myDailyMissionList[i].receiveTime < Util.TimeUtil.GetResetTime()) {
						dataManager.SetDailyMissionReceiveTime(dataManager.myDailyMissionList[i].idmsn);
						m_snNeedUpdate.Add(dataManager.myDailyMissionList[i].idmsn);
					}
				}
				
				if (dataManager.myDailyMissionList[i].clearTime < Util.TimeUtil.GetResetTime()) {
					isCompleteReceive = false;
				}
			}
			
			// When every mission is cleared, complete_time is set to now, so the all-clear bonus
			// counts as received as part of this call.
			if (isCompleteReceive) {
				dataManager.myDailyMission.complete_time = Util.TimeUtil.now;
			}

			RefreshList();
		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), data.msgStr, null);
			// The button is re-enabled only on failure. On success, RefreshList's SetButton
			// decides its state.
			m_receiveAllBtn.GetComponent<UIImageButton>().isEnabled = true;
		}
	}

	/// <summary>
	/// Claims the all-clear bonus shown in the thumbnail. SetButton enables this button only when
	/// every row is cleared and the bonus has not been taken since the reset.
	/// </summary>
	private void OnClickReceive( GameObject go ) {
		go.GetComponent<UIImageButton>().isEnabled = false;

		ReqDMissionCompleteReward request = new ReqDMissionCompleteReward();
		request.usn = dataManager.GetUSN();
		dataManager.Request(request, OnCompleteReward, false, false);
	}
	
	private void OnCompleteReward( string serverFile, ReqDMissionCompleteReward requestData, string answerData, string error ) {
		AnsDMissionCompleteReward data = new AnsDMissionCompleteReward();
		data.Load(answerData);
		
		if (data.msgCode > 0) {
			if (data.d_gold > 0) {
				Util.UserUtil.updateGold(data.c_gold);
			}
			
			if (data.d_cash > 0) {
				Util.UserUtil.updateCash(data.c_cash);
			}
			
			// 보상으로 받은 아이템, 카드 ---
			if (data.reward_iisn > 0 && data.iData != null) {
				if (data.iData.is_gift == "N") {
					Util.ItemShopUtil.UpdateItem(data.iData);
				}
			}
			
			if (data.cData1 != null) {
				dataManager.myCardMap.Add(data.cData1.ucsn, data.cData1);
			}
			
			if (data.cData2 != null) {
				dataManager.myCardMap.Add(data.cData2.ucsn, data.cData2);
			}
			// ---
			
			Util.AchievementUtil.OnProcessAchieve (data.aDataMap);
			Util.MailUtil.OnAddMailData(data.mDataMap);
												
			uiManager.headerUI.Refresh();
			
			// Setting complete_time to now makes the SetButton call inside RefreshList show the
			// completed marker and makes RefreshList play the completion effect.
			dataManager.myDailyMission.complete_time = Util.TimeUtil.now;
			
			RefreshList();
		} else {
			CommonOkPopup.Show( GetScript("COMMON_ERROR"), data.msgStr, null );			
			m_receiveBtn.GetComponent<UIImageButton>().isEnabled = true;
		}
	}
	
	/// <summary>
	/// UI 초기화
	/// </summary>
	private void InitUI () {
		// Order matters here. SetList fills m_dailyMissionItemList, which SetButton and
		// SetProgressBar read, and InitThumbnail creates m_it and m_ct, which SetTotalReward and
		// SetButton use.
		SetList();
		InitThumbnail();
		SetTotalReward();
		SetButton();
		SetProgressBar();
	}
	
	/// <summary>
	/// 리스트 셋업
	/// </summary>
	private void SetList () {
		int i = 0;
		
		foreach (DataManager.DailyMissionData dmd in dataManager.myDailyMissionList) {
			GameObject obj = PrefabManager.LoadPrefab(m_listGrid.gameObject, PrefabManager.Prefab.DailyMission_DailyMissionItem);
			obj.GetComponent<DailyMissionItem>().SetupUI(dmd, gameObject, false);
			// Names are numbered with two digits in list order, for example "03.DailyMissionItem"
			// for the third mission.
			obj.name = (++i).ToString("D2") + ".DailyMissionItem";
			m_dailyMissionItemList.Add(obj.GetComponent<DailyMissionItem>());
		}
		
		m_listGrid.Reposition();
	}
	
	/// <summary>
	/// 썸네일 생성
	/// </summary>
	private void InitThumbnail() {		
		if (m_it == null) {
			m_it = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			m_it.InitUI(gameObject, m_it.LongClickThumbnail, true, true);
			m_it.transform.localScale = Vector3.one * 1.05f;
		}
		
		if (m_ct == null) {
			m_ct = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			m_ct.InitUI(gameObject, m_ct.LongClickThumbnail, false, true, false, true, true);
			m_ct.transform.localScale = Vector3.one * 1.05f;
		}
	}
	
	private void SetTotalReward() {
		// The key is the server date's DayOfWeek as an int, 0 for Sunday through 6 for Saturday. A
		// null entry leaves both thumbnails empty.
		InfoDailyMissionComplete idmc = infoManager.infoDailyMissionCompleteMap[(int)Util.TimeUtil.GetServerNowDateTime().DayOfWeek];
		if (idmc == null) {
			return;
		}
		
		// Only the first positive reward is shown, checked in the order gold, cash, item, card 1,
		// card 2.
		if (idmc.reward_gold > 0) {
			m_it.SetDataByType(Util.ItemShopUtil.ItemMoneyType.Gold, idmc.reward_gold);
		} else if (idmc.reward_cash > 0) {
			m_it.SetDataByType(Util.ItemShopUtil.ItemMoneyType.SoulStone, idmc.reward_cash);
		} else if (idmc.reward_iisn > 0) {
			m_it.SetData(infoManager.infoItemMap[idmc.reward_iisn], idmc.reward_iisn_cnt);
		} else if (idmc.reward_icsn1 > 0) {
			m_ct.SetData(Util.CardUtil.CreateCardByInfoSN(idmc.reward_icsn1, idmc.reward_icsn_lv1, 0, 1), 1);
		} else if (idmc.reward_icsn2 > 0) {
			m_ct.SetData(Util.CardUtil.CreateCardByInfoSN(idmc.reward_icsn2, idmc.reward_icsn_lv2, 0, 1), 1);
		}
	}

	/// <summary>
	/// Public so that a row can call it after its own claim.
	/// </summary>
	public void SetButton() {
		bool isAnyCleared = false;
		bool isAllCleared = true;
		
		foreach (DailyMissionItem dm in m_dailyMissionItemList) {
			if (dm.cleared && !dm.received) {
				isAnyCleared = true;
			}
			
			if (!dm.cleared) {
				isAllCleared = false;
			}
		}
		
		// Example: with five rows, three cleared and one of those unclaimed, isAnyCleared is true
		// and isAllCleared is false. The bonus button is then disabled and receive-all is enabled.
		// The next line reads the state just set here, so receive-all is also enabled whenever the
		// bonus can be claimed.
		m_receiveBtn.GetComponent<UIImageButton>().isEnabled = isAllCleared && dataManager.myDailyMission.complete_time < Util.TimeUtil.GetResetTime();
		m_receiveAllBtn.GetComponent<UIImageButton>().isEnabled = (isAnyCleared || m_receiveBtn.GetComponent<UIImageButton>().isEnabled);
		
		// 이미 완료 보상을 받은 경우
		if (dataManager.myDailyMission.complete_time > Util.TimeUtil.GetResetTime()) {
			m_completeObj.SetActive(true);
			m_receiveBtn.SetActive(false);
			
			if (m_it.ii != null) {
				m_it.SetEnable(false);
			} else if (m_ct.cardData != null) {
				m_ct.SetSelectable(false);
			}
		} else {
			m_completeObj.SetActive(false);
			m_receiveBtn.SetActive(true);
			
			if (m_it.ii != null) {
				m_it.SetEnable(true);
			} else if (m_ct.cardData != null) {
				m_ct.SetSelectable(true);
			}
		}
	}
	
	/// <summary>
	/// 프로그레스바 셋업
	/// </summary>
	private void SetProgressBar() {
		int totalCount = 0;
		int completeCount = 0;
		
		foreach (DailyMissionItem obj in m_dailyMissionItemList) {
			totalCount++;
			
			if (obj.cleared) {
				completeCount++;
			}
		}
		
		m_progressLabel.text = "(" + completeCount.ToString() + "/" + totalCount.ToString() + ")";
		// Example: three of five rows cleared gives "(3/5)" and a slider value of 0.6.
		m_progressBar.sliderValue = (float)completeCount / (float)totalCount;
	}
	
	private void RefreshList () {
		for (int i = 0; i < dataManager.myDailyMissionList.Count; i++) {
			// Stops at the shorter of the two lists, so rows are only refreshed for missions that
			// already have an item.
			if (i >= m_dailyMissionItemList.Count) {
				break;
			}
			
			// Only ids collected by receive-all get the animation. A bonus claim through
			// OnCompleteReward adds none.
			m_dailyMissionItemList[i].SetupUI(dataManager.myDailyMissionList[i], gameObject, m_snNeedUpdate.Contains(dataManager.myDailyMissionList[i].idmsn));
		}
		
		SetButton();
		
		// The effect plays whenever complete_time is after the reset, which includes a receive-all
		// that cleared every mission.
		if (dataManager.myDailyMission.complete_time > Util.TimeUtil.GetResetTime()) {
			PrefabManager.LoadUIEffect(m_completeEffPosition, PrefabManager.UIEffect.DailyMission_DailyMissionCompleteEffect);
		}
		
		m_snNeedUpdate.Clear();
	}
	
	private void OnDestroy() {
		// Finds MainUI among the children of the UI panel. If none is found, nothing is
		// re-checked.
		MainUI destMainUI = uiManager.uiPanel.GetComponentInChildren<MainUI> ();
		
		if (destMainUI) {
			destMainUI.CheckDailyMission();
			destMainUI.CheckDailyGacha ();
			destMainUI.CheckNewInvenItem();
		}
	}
	
	#endregion
}
