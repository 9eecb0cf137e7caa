/*
 * Runs the dungeon entrance screen: a selector with event, normal and infinite buttons, and for a
 * chosen normal dungeon a room-by-room map with a door, key count, stamina cost and reward chest.
 * Awake wires the buttons and hides every panel, then OnOpened starts a progress check, and
 * `opened` becomes true only after that check clears m_isCheckingProgress. Choosing a category
 * hides the selector and opens either the dungeon list popup or the infinite dungeon view.
 * ShowDungeon builds the map from the room table and the user's last_room_no and is_open values.
 * The door, key and chest handlers depend on the m_id, m_ud, m_idr and m_idrList it sets, and they
 * write server answers back to both dataManager records and m_ud.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Msg;
using Msg.Dungeon;
using Util;
using Enum;

public class DungeonEntranceUI : BaseBehaviour {
	
	/// <summary>
	/// Parallel slot arrays: index i in each refers to the same row of the event list. SetListLabel
	/// loops over m_eventDungeonLabels.Length, so the other two arrays must be at least that long.
	/// </summary>
	[SerializeField]		private GameObject[] m_eventDungeonListItem = new GameObject[3];
	[SerializeField]		private UILabel[] m_eventDungeonLabels = new UILabel[3];
	[SerializeField]		private UILabel[] m_remainTimeLabels = new UILabel[3];

	[SerializeField]		private GameObject m_selectBtnsObj;
	[SerializeField]		private GameObject m_eventBtn;
	[SerializeField]		private UITexture m_eventTexture;
	[SerializeField]		private UIGrid m_eventDungeonGrid;
	[SerializeField]		private GameObject m_moreDungeons;
	[SerializeField]		private GameObject m_timeTableBtn;
	[SerializeField]		private GameObject m_normalBtn;
	[SerializeField]		private GlowAnimation m_normalGlow;
	[SerializeField]		private GameObject m_normalLockObj;
	[SerializeField]		private UILabel m_normalLockLabel;
	[SerializeField]		private GameObject m_normalOpenEff;
	[SerializeField]		private GameObject m_normalOpenObj;
	[SerializeField]		private UILabel m_keyStateLabel;
	[SerializeField]		private UILabel m_currDungeonLabel;
	[SerializeField]		private GameObject m_infiniteBtn;
	[SerializeField]		private GlowAnimation m_infiniteGlow;
	[SerializeField]		private GameObject m_infiniteLockObj;
	[SerializeField]		private UILabel m_infiniteLockLabel;
	[SerializeField]		private GameObject m_infiniteOpenEff;
	[SerializeField]		private GameObject m_infiniteOpenObj;
	[SerializeField]		private GameObject m_gradePosition;
	[SerializeField]		private GameObject m_selectHelpBtn;

	[SerializeField]		private GameObject m_staminaInfoObj;
	[SerializeField]		private UILabel m_staminaLabel;
	[SerializeField]		private GameObject m_keyInfoObj;
	[SerializeField]		private UILabel m_keyCntLabel;
	[SerializeField]		private GameObject m_keyChargeBtn;
	[SerializeField]		private GameObject m_keyObj;
	[SerializeField]		private GameObject m_keyIcon;
	[SerializeField]		private GameObject m_keyTargetPosition;
	[SerializeField]		private GameObject m_openEff;
	[SerializeField]		private GameObject m_titleObj;
	[SerializeField]		private UILabel m_dungeonNameLabel;
	[SerializeField]		private GameObject m_footer;
	[SerializeField]		private UIGrid m_mapGrid;
	[SerializeField]		private GameObject m_openDoorEff;
	[SerializeField]		private GameObject m_closeDoorEff;
	[SerializeField]		private GameObject m_doorBtn;
	[SerializeField]		private GameObject m_doorHelp;
	[SerializeField]		private GameObject m_rightObj;
	[SerializeField]		private GameObject m_chestObj;
	[SerializeField]		private GameObject m_chestLabel;
	[SerializeField]		private UISprite m_chestBoxImg;
	[SerializeField]		private GameObject m_receiveBtn;
	[SerializeField]		private GameObject m_giveupBtn;
	[SerializeField]		private GameObject m_helpBtn;
	[SerializeField]		private InfiniteDungeon m_infiniteDungeon;
	
	/// <summary>
	/// Set by ShowListPopup and forced to DC_Normal by ShowDungeon. OnAnsResetDungeon reuses it to
	/// reopen the list after a reset without a chest.
	/// </summary>
	private DungeonUtil.DungeonCategory m_category;
	/// <summary>
	/// Taken from dataManager.myDungeonMap in ShowDungeon. The open-door and reset handlers write
	/// both this field and the map entry.
	/// </summary>
	private Data.UserDungeon m_ud;
	private Info.InfoDungeon2 m_id;
	/// <summary>
	/// The room at index last_room_no − 1 of m_idrList, so room numbers are 1-based while list
	/// indexes are 0-based.
	/// </summary>
	private Info.InfoDungeonRoom2 m_idr;
	/// <summary>
	/// The room whose chest SetChest displays, looked up from the idrsn that HasChest returns. It
	/// is null while the chest is hidden, and OnAnsResetDungeon passes it to the reward popup.
	/// </summary>
	private Info.InfoDungeonRoom2 m_chestIdr;
	private List<Info.InfoDungeon2> m_eventDungeonList = new List<Info.InfoDungeon2>();
	/// <summary>
	/// Rooms in the order the room map's Values enumerate them. Index i is treated as room number
	/// i+1 throughout.
	/// </summary>
	private List<Info.InfoDungeonRoom2> m_idrList = new List<Info.InfoDungeonRoom2>();
	/// <summary>
	/// The first map item spawned. SetPositionInMap asks it to place the player marker, so
	/// SetupDungeonMap must run first.
	/// </summary>
	private DungeonMapItem m_firstRoom;
	/// <summary>
	/// True while the category selector is showing. CheckRemainTime refreshes labels only in this
	/// state, and CheckDungeonProgress uses it to choose between showing the selector and just
	/// refreshing its data.
	/// </summary>
	private bool m_isSelectCategory = true;

	private bool m_isInfinite;

	private bool m_opened;
	/// <summary>
	/// Set by CheckDungeonProgress and polled by CheckAutoLoadUI. Every branch of the check must
	/// clear it, otherwise `opened` never turns true.
	/// </summary>
	private bool m_isCheckingProgress;
	public DungeonUtil.DungeonCategory category {get{ return m_category; }}
	public Info.InfoDungeon2 id {get{ return m_id; }}
	public bool isSelectCategory {get{ return m_isSelectCategory; }}
	public bool isInfinite {get{ return m_isInfinite; }}
	public bool opened {get{ return m_opened; }}

	/// <summary>
	/// Menus returned by GetOpenImsnList in Awake. OpenMenu plays unlock animations only for
	/// entries 62 and 63.
	/// </summary>
	private List<int> m_toOpenImsnList = new List<int>();


	// Unity start
	private void Awake() {

		// 버튼들 활성화
		SetButtons();

		// 해금된 메뉴 또는 열리고 있는 애니메이션을 가진 메뉴 리스트 얻기
		m_toOpenImsnList = Util.MenuUtil.GetOpenImsnList(2, new int[]{60});

		// 버튼 클릭
		AddOnClick(m_eventBtn, OnClickSelectType);
		// All three category buttons share OnClickSelectType, which tells them apart by comparing
		// the sender.
		AddOnClick(m_normalBtn, OnClickSelectType);
		AddOnClick(m_infiniteBtn, OnClickSelectType);
		AddOnClick(m_timeTableBtn, OnClickTimeTable);

		AddOnClick(m_doorBtn, OnClickDoor);
		// Door help stays hidden until ShowDungeon calls ShowDoorHelp(true).
		m_doorHelp.SetActive(false);
		AddOnClick(m_keyChargeBtn, OnClickKey);
		AddOnClick(m_receiveBtn, OnClickChest);
		AddOnClick(m_giveupBtn, OnClickChest);
		AddOnClick(m_selectHelpBtn, OnClickSelectHelp);
		AddOnClick(m_helpBtn, OnClickHelp);

		// 던전 UI 초기화
		InitDungeonUI();
		// Sets the key tween's end x to minus half the screen width plus m_openEff's x, keeping
		// m_openEff's y and the tween's own z. Example: corners at x 640 and −640 give a width of
		// 1280, half is 640, negated −640, so with m_openEff at x 100 the key ends at x −540.
		m_keyObj.GetComponent<TweenPosition>().to = new Vector3((BaseBehaviour.uiManager.topRight.transform.localPosition.x - BaseBehaviour.uiManager.bottomLeft.transform.localPosition.x) / 2 * -1 + m_openEff.transform.localPosition.x, m_openEff.transform.localPosition.y, m_keyObj.GetComponent<TweenPosition>().to.z);

		// 추천친구 목록
		// 팝업을 띄우고 데이터를 불러온 뒤 다치면 기다려주지 않서 UI로 시선을 돌려줌
		FriendUtil.UpdateRecommandFDataMap(delegate() {			
			// ShowUI is deferred by one frame after the recommend-friend data update completes.
			SetTimeoutFrame(1, BaseBehaviour.uiManager.ShowUI);
		});

		// Schedules CheckRemainTime on a one-second timer so the event list's remaining-time
		// labels can be refreshed.
		SetTimer(1.0f, false, CheckRemainTime);		// 이벤트 리스트 남은 시간

	}
	
	/// <summary>
	/// Sets the button glow first, then starts the coroutine that runs the progress check and later
	/// sets `opened`.
	/// </summary>
	public void OnOpened() {
		SetButtonEff();

		StartCoroutine(CheckAutoLoadUI());
	}

	/// <summary>
	/// 던전 UI가 열린 후 던전 진행상황 확인이 끝나면 열림 상태로 설정
	/// </summary>
	IEnumerator CheckAutoLoadUI() {

		// CheckDungeonProgress sets the flag to true before branching. Paths that need no popup
		// clear it again before returning, so the loop below is skipped.
		CheckDungeonProgress();
		while(m_isCheckingProgress) {
			yield return ConstWaitForEndOfFrame;
		}

		// Reached only after every popup or server reply in the progress check has finished, one
		// frame poll at a time.
		m_opened = true;
	}



	// Logic

	/// <summary>
	/// 던전 진행정도를 체크하여 던전 보상 수령 넘어가기 
	/// </summary>
	void CheckDungeonProgress() {

		// 진행상황 체크 중 (다른 애니메이션이 있을 수 있으니 잠시 일시정지)
		m_isCheckingProgress = true;

		// 진행중인 던전이 시간안에 완료못했으면 알려줌
		Info.InfoDungeon2 id2 = DungeonUtil.GetCurrPlayingNDungeon();
		// The time-over flow runs only when a normal dungeon is in progress and IsDungeonOpen now
		// reports it closed. Every other case just clears the flag.
		if(id2 != null) {
			if(!DungeonUtil.IsDungeonOpen(id2)) {

				Data.UserDungeon ud = dataManager.myDungeonMap[id2.idsn];
				string chestFileName = string.Empty;
				int idrsn;
				// HasChest returns, through its out parameters, the chest file name and the idrsn
				// of the room holding the chest. The reward popup closure below captures the room
				// looked up from that idrsn.
				bool hasChest = DungeonUtil.HasChest(id2.idsn, ud.last_room_no, out chestFileName, out idrsn);	// 보상상자에 상자가 내용물이 있는지
				Info.InfoDungeonRoom2 chestIdr = infoManager.infoDungeonRoom2Map[id2.idsn][idrsn];

				// Message = common time-over text with the dungeon title, then a newline and
				// either the chest or the no-chest line.
				string resetAnsStr = FormatScript("DUNGEON_TIMEOVER_COMMON", id2.title);
				if(hasChest) {
					resetAnsStr = resetAnsStr + "\n" + GetScript("DUNGEON_TIMEOVER_CHEST");
				} else {
					resetAnsStr = resetAnsStr + "\n" + GetScript("DUNGEON_TIMEOVER_NOCHEST");
				}
					
				
				// Pressing OK sends the reset request, with "Y" as the second argument when a
				// chest exists and "N" when it does not.
				CommonOkPopup.Show(string.Empty,
				                   resetAnsStr,
				                   delegate(GameObject okGO) {

					// 보상격파 or 포기 시 방으로 이동시킴
					Msg.Dungeon.ReqResetDungeon request = new ReqResetDungeon(id2.idsn, hasChest ? "Y" : "N");
					dataManager.Request(request, delegate(string serverFile, ReqResetDungeon requestData, string answerData, string error) {
						AnsResetDungeon msgAns = AnsResetDungeon.Parse(answerData);
						if(msgAns.msgCode > 0) {
							// On success the stored record returns to room 1 with the door closed,
							// the same as in OnAnsResetDungeon. m_ud itself is not touched here.
							dataManager.myDungeonMap[requestData.idsn].last_room_no = 1;
							dataManager.myDungeonMap[requestData.idsn].is_open = "N";

							MailUtil.OnAddMailData(msgAns.mDataMap);
							AchievementUtil.OnProcessAchieve(msgAns.aDataMap);

							// With a chest opened, the flag clears only when the reward popup's OK
							// is pressed. Otherwise it clears right after the selector is
							// restored.
							if(msgAns.is_chest_open == "Y")	{	// 아이템 보상 있을 때만
					
								popupManager.Show(PopupManager.Popup.Battle_BattleResult,
							                  	delegate(PopupManager.Popup popup, GameObject popupGO) {
									// Gift items only set hasGift, and all other items go into the
									// inventory. Every item, gifts included, is listed in the
									// popup.
									List<Data.Card> cards = CardUtil.AddBattleRewardCards(msgAns.cDataMap);
									bool hasGift = false;
									List<BattleResultPopup.ItemData> items = new List<BattleResultPopup.ItemData>();
									foreach(Data.Item item in msgAns.iDataMap.Values) {
										if(item.is_gift == "Y") {
											hasGift = true;
										} else {
											ItemShopUtil.InsertItem(item);
										}
										items.Add(new BattleResultPopup.ItemData(item.iisn, item.cnt));
									}
									// Cash and gold are updated only when their delta is nonzero,
									// and the c_ value from the answer is passed on.
									if(msgAns.d_cash != 0) {
										UserUtil.updateCash(msgAns.c_cash);
									}
									if(msgAns.d_gold != 0) {
										UserUtil.updateGold(msgAns.c_gold);
									}
									
									uiManager.headerUI.Refresh();
									
									// Gold shown is d_gold plus d_boost_gold. For example, 100 +
									// 20 gives 120.
									popupGO.GetComponent<BattleResultPopup>().ChestOpen(chestIdr, cards, items, msgAns.d_gold + msgAns.d_boost_gold, msgAns.d_cash, (msgAns.is_chest_open == "Y"), hasGift);
							}, delegate(GameObject rewardOkGO) {

								// 던전 선택화면으로
								m_isCheckingProgress = false;
							});

							} else {
								// 던전 선택화면으로
								if(!m_isSelectCategory) {
									// If the screen is already past the selector it is brought
									// back, otherwise only the button data is refreshed.
									ShowSelectBox(true);
								} else {
									SetSelectBtnData();
								}

								m_isCheckingProgress = false;
							}
						} else {
							// Even on a server error the flag is cleared once the error popup
							// closes, so `opened` can still become true.
							CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr,
							                   delegate(GameObject go) {
								m_isCheckingProgress = false;
							});
						}
						
					});
				}, true);
			} else {
				// The dungeon is still open, so there is nothing to wait for.
				m_isCheckingProgress = false;
			}
		} else {
			// No normal dungeon in progress.
			m_isCheckingProgress = false;
		}
	}

	/// <summary>
	/// Plays the pending menu unlock animations through OpenMenu.
	/// </summary>
	void OnScriptEnd() {

		OpenMenu();

	}

	/// <summary>
	/// 메뉴획득
	/// </summary>
	void OpenMenu() {
		
		// Only entries 62 and 63 have an unlock sequence here, and any other value is ignored.
		foreach(int menu in m_toOpenImsnList) {

			if(menu == 62) {
	
				// 메뉴 자물쇠 풀기
				m_normalGlow.enabled = true;
				// Unlock sequence: glow on, effect loaded, lock fading out over 0.8 s while the
				// open object fades in, and the lock object deactivated after 2 s.
				PrefabManager.LoadUIEffect(m_normalOpenEff, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
				
				TweenAlphaChildren(m_normalLockObj, 0.8f, 0f, UITweener.Method.Linear, true);
				m_normalOpenObj.SetActive(true);
				TweenAlphaChildrenFrom(m_normalOpenObj, 0.8f, 0f, UITweener.Method.Linear, true);

				SetTimeout(2f, delegate() {
					m_normalLockObj.SetActive(false);
				});

				// 애니메이션 모두 끝남으로 데이터 저장
				MenuUtil.SaveOpenMenu(menu, 2);

			} else if(menu == 63) {
			
				// 메뉴 자물쇠 풀기
				m_infiniteGlow.enabled = true;
				// Same sequence as menu 62, applied to the infinite button's objects.
				PrefabManager.LoadUIEffect(m_infiniteOpenEff, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
				
				TweenAlphaChildren(m_infiniteLockObj, 0.8f, 0f, UITweener.Method.Linear, true);
				m_infiniteOpenObj.SetActive(true);
				TweenAlphaChildrenFrom(m_infiniteOpenObj, 0.8f, 0f, UITweener.Method.Linear, true);
				
				SetTimeout(2f, delegate() {
					m_infiniteLockObj.SetActive(false);
				});

				// 애니메이션 모두 끝남으로 데이터 저장
				MenuUtil.SaveOpenMenu(menu, 2);

			}

		}
		
	}



	// Logic



	/// <summary>
	/// 화면의 버튼들 설정
	/// </summary>
	void SetButtons() {

		// The open and lock objects are always opposite. The lock label reads "Lv." plus the
		// menu's open_lv, so an open_lv of 15 shows "Lv.15".
		bool isUnlockNormal = !Util.MenuUtil.IsMenuLocked(62, 2);
		m_normalOpenObj.SetActive(isUnlockNormal);
		m_normalLockObj.SetActive(!isUnlockNormal);
		SetLabelText_new(m_normalLockLabel, "Lv." + infoManager.infoMenuMap[62].open_lv.ToString());

		bool isUnlockInfinite = !Util.MenuUtil.IsMenuLocked(63, 2);
		m_infiniteOpenObj.SetActive(isUnlockInfinite);
		m_infiniteLockObj.SetActive(!isUnlockInfinite);
		SetLabelText_new(m_infiniteLockLabel, "Lv." + infoManager.infoMenuMap[63].open_lv.ToString());

	}

	/// <summary>
	/// 버튼들 이펙트 활성화
	/// </summary>
	void SetButtonEff() {

		// 노멀 메뉴
		m_normalGlow.enabled = (!Util.MenuUtil.IsMenuLocked(62, 2) && Util.MenuUtil.IsMenuLocked(62, 3));
		// Glow runs only when IsMenuLocked reports state 2 unlocked and state 3 still locked. When
		// disabled, colorPower is set to 1.
		if(!m_normalGlow.enabled) {
			m_normalGlow.GetComponent<UITexture>().colorPower = 1f;
		}

		// 수수께끼 메뉴
		m_infiniteGlow.enabled = (!Util.MenuUtil.IsMenuLocked(63, 2) && Util.MenuUtil.IsMenuLocked(63, 3));
		// Same rule for menu 63 on the infinite button.
		if(!m_infiniteGlow.enabled) {
			m_infiniteGlow.GetComponent<UITexture>().colorPower = 1f;
		}

	}

	/// <summary>
	/// 던전 UI 초기설정
	/// </summary>
	private void InitDungeonUI() {

		// Starting state: torches faded out, door closed without animation, header, footer, right
		// panel, infinite view and selector all hidden.
		SetTorchEff(0f);
		SetDoor(false, false);

		ShowHeader(false, false, false);
		ShowFooter(false);
		ShowRight(false);
		m_infiniteDungeon.gameObject.SetActive(false);
		m_selectBtnsObj.SetActive(false);
	}

	/// <summary>
	/// 헤더 보여줌 / 가림
	/// </summary>
	public void ShowHeader(bool showStamina, bool showKey, bool showDungeonName) {
		m_staminaInfoObj.SetActive(showStamina);
		m_keyInfoObj.SetActive(showKey);
		m_titleObj.SetActive(showDungeonName);
	}

	/// <summary>
	/// 푸터 보여줌 / 가림
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	private void ShowFooter(bool isShow) {
		m_footer.SetActive(isShow);
	}

	/// <summary>
	/// 우측 보여줌 / 가림
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	private void ShowRight(bool isShow) {
		m_rightObj.SetActive(isShow);
	}

	/// <summary>
	/// Locked menus show a tooltip with their open text instead of navigating.
	/// </summary>
	void OnClickSelectType(GameObject go) {

		if(go == m_normalBtn) {

			if(Util.MenuUtil.IsMenuOpen(62)) {
				ShowSelectBox(false);
				// Opens the normal list positioned at the last playable normal dungeon.
				ShowListPopup(DungeonUtil.DungeonCategory.DC_Normal, DungeonUtil.GetLastPlayableNDungeon().idsn, false, false);

				// 해금 스크립트
				if(!Util.MenuUtil.IsMenuLocked(62, 2) && Util.MenuUtil.IsMenuLocked(62, 3)) {
					// When state 2 is unlocked but state 3 is not, an NPC script runs after 0.5 s.
					// Its callback saves state 3, which turns the glow off on the next
					// SetButtonEff.
					SetTimeout(0.5f, delegate() {
						Util.MenuUtil.CheckNpcScript(62, Util.MenuUtil.ScriptState.PreMenuHelp, delegate(GameObject go1) {
							Util.MenuUtil.SaveOpenMenu(62, 3);
						});
					});
				}

			} else {
				uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, Util.MenuUtil.GetOpenText(62));
			}

		} else if(go == m_eventBtn) {
			ShowSelectBox(false);
			// Event list opens with idsn 0.
			ShowListPopup(DungeonUtil.DungeonCategory.DC_Event, 0, false, false);

		} else if(go == m_infiniteBtn) {

			if(Util.MenuUtil.IsMenuOpen(63)) {
				ShowSelectBox(false);
				ShowInfiniteDungeon(true);

				// 해금 스크립트
				if(!Util.MenuUtil.IsMenuLocked(63, 2) && Util.MenuUtil.IsMenuLocked(63, 3)) {
					SetTimeout(0.5f, delegate() {
						Util.MenuUtil.CheckNpcScript(63, Util.MenuUtil.ScriptState.PreMenuHelp, delegate(GameObject go1) {
							Util.MenuUtil.SaveOpenMenu(63, 3);
						});
					});
				}

			} else {
				uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, Util.MenuUtil.GetOpenText(63));
			}
		}

	}

	/// <summary>
	/// 선택박스 보여질 정도
	/// </summary>
	public void ShowSelectBox(bool isShow) {

		// Set before anything else so CheckRemainTime and CheckDungeonProgress see the new state.
		m_isSelectCategory = isShow;

		if(isShow) {			// 던전선택박스 보여줄 때
			m_selectBtnsObj.SetActive(true);
			// While the selector is up the door collider is off, and the torch and door help are
			// hidden.
			m_doorBtn.GetComponent<BoxCollider>().enabled = false;
			SetTorchEff(0f);
			ShowDoorHelp(false);

		} else {	// 던전문 열때

			// Leaving the selector switches off any active glow and restores colorPower to 1.
			if(m_normalGlow.enabled) {
				m_normalGlow.enabled = false;	// 깜삑이 끄기
				m_normalGlow.GetComponent<UITexture>().colorPower = 1f;
			}
			
			if(m_infiniteGlow.enabled) {
				m_infiniteGlow.enabled = false;	// 깜삑이 끄기
				m_infiniteGlow.GetComponent<UITexture>().colorPower = 1f;
			}
		}
		// Colliders follow isShow. TweenPosition.Play(!isShow) plays forward when hiding and in
		// reverse when showing.
		m_normalBtn.GetComponent<BoxCollider>().enabled = isShow;
		m_eventBtn.GetComponent<BoxCollider>().enabled = isShow;
		m_infiniteBtn.GetComponent<BoxCollider>().enabled = isShow;
		m_selectHelpBtn.GetComponent<BoxCollider>().enabled = isShow;
		m_normalBtn.GetComponent<TweenPosition>().Play(!isShow);
		m_eventBtn.GetComponent<TweenPosition>().Play(!isShow);
		m_infiniteBtn.GetComponent<TweenPosition>().Play(!isShow);
		m_selectHelpBtn.GetComponent<TweenPosition>().Play(!isShow);
		// The two alpha values swap with isShow and are passed to TweenAlphaChildren in this
		// order.
		float toAlpha = isShow ? 0f : 1f;
		float fromAlpha = isShow ? 1f : 0f;
		TweenAlphaChildren(m_normalBtn, 0.3f, toAlpha, fromAlpha, UITweener.Method.Linear, true);	// 버튼 알파 조절
		TweenAlphaChildren(m_eventBtn, 0.3f, toAlpha, fromAlpha, UITweener.Method.Linear, true);	// 버튼 알파 조절
		TweenAlphaChildren(m_infiniteBtn, 0.3f, toAlpha, fromAlpha, UITweener.Method.Linear, true);	// 버튼 알파 조절
		TweenAlphaChildren(m_selectHelpBtn, 0.3f, toAlpha, fromAlpha, UITweener.Method.Linear, true);	// 버튼 알파 조절

		// Showing refreshes the button data and glow. Hiding deactivates the selector root after
		// 0.3 s, the length of the alpha tweens.
		if(isShow) {
			SetSelectBtnData();
			SetButtonEff();
		} else {
			// 숨기고 역변환(GameObject 숨김)
			SetTimeout(0.3f, delegate() {
				m_selectBtnsObj.SetActive(false);
			});
		}
	}

	/// <summary>
	/// Refreshes all three category buttons.
	/// </summary>
	public void SetSelectBtnData() {
		SetEventBtn();
		SetNormalBtn();
		SetInfiniteBtn();
	}

	void SetNormalBtn() {

		// 열쇠 갯수
		m_keyStateLabel.text = FormatScript("DUNGEON_KEY_COUNT", DungeonUtil.GetKeyCnt().ToString(), infoManager.infoGame.dungeon_key_max.ToString());

		// 진행중인 던전
		Info.InfoDungeon2 playingID = DungeonUtil.GetCurrPlayingNDungeon();
		// The label is empty if either the playing dungeon or its room is null, otherwise it reads
		// title, two spaces, room title.
		Info.InfoDungeonRoom2 playingIDR = DungeonUtil.GetCurrPlayingNDungeonRoom(playingID);
		
		if(playingID == null || playingIDR == null) {
			m_currDungeonLabel.text = string.Empty;
		} else {
			m_currDungeonLabel.text = playingID.title + "  " + playingIDR.title;
		}

	}

	void SetEventBtn() {

		// Event button texture is set by DungeonUtil.GetEventDungeonTexture.
		DungeonUtil.GetEventDungeonTexture(m_eventTexture);

		// The list is rebuilt from scratch on every call.
		m_eventDungeonList.Clear();
		foreach(Info.InfoDungeon2 id in infoManager.infoDungeon2Map.Values) {

			// 행사: dungeontype별 (0 수수께끼, 1 주간, 2 월간, 3 이벤트, 4 캠페인)
			// 주간, 월간, 이벤트 던전만 포함한다.
			if(id.dungeontype == 3 ||		// 이벤트
			   id.dungeontype == 1 ||		// 주간
			   id.dungeontype == 2) {		// 월간

				// 열려 있고 남은 기간이 100일 미만인 던전만 추가한다
				if(DungeonUtil.IsDungeonOpen(id) && (DungeonUtil.GetRemainTime(id).Days < 100)) {
					
					// Kept only for dungeontype 1, 2 or 3, open, with fewer than 100 whole days
					// remaining. A dungeon with 120 days left is excluded.
					m_eventDungeonList.Add(id);

				}
				
			}
			
		}

		// Ordered by DungeonUtil.SortEventDungeonList before the label slots are filled.
		m_eventDungeonList.Sort(DungeonUtil.SortEventDungeonList);

		SetListLabel();
	}

	void SetInfiniteBtn() {

		int phase = (dataManager.myIDungeon.iidsn == DungeonUtil.GetInfiniteDungeon().iidsn) ? dataManager.myIDungeon.iidsn2_phase -1 : 0;
		IDungeonGrade grade = PrefabManager.LoadPrefab(m_gradePosition, PrefabManager.Prefab.Dungeon_InfiniteDungeonGrade).GetComponent<IDungeonGrade>();
		grade.transform.localScale = Vector3.one * 0.7f;
		grade.ShowGrade(infoManager.infoInfiniteDungeonMap[dataManager.myIDungeon.iidsn], phase);

	}

	/// <summary>
	/// 이벤트던전 목록에 맞게 라벨 조정
	/// </summary>
	bool SetListLabel() {

		// Fills one slot per label: slots below the list count get a title and time, and the rest
		// are hidden and blanked.
		for(int i=0; i<m_eventDungeonLabels.Length; i++) {

			if(m_eventDungeonList.Count > i) {
				m_eventDungeonListItem[i].gameObject.SetActive(true);
				m_eventDungeonLabels[i].text = m_eventDungeonList[i].title;

				TimeSpan leftTime = DungeonUtil.GetRemainTime(m_eventDungeonList[i]);
				// A negative remaining time returns false at once, leaving later slots, the more
				// indicator and the grid unchanged. CheckRemainTime reacts by rebuilding the list.
				if(leftTime.TotalSeconds < 0) {
					return false;
				}

				// With at least one whole day left the time is wrapped in COMMON_REMAIN_POST,
				// otherwise the bare time string is shown.
				if(leftTime.Days > 0) {
					m_remainTimeLabels[i].text = FormatScript("COMMON_REMAIN_POST", DungeonUtil.GetRemainTimeString(leftTime));	// [f_0] 남음
				} else {
					m_remainTimeLabels[i].text = DungeonUtil.GetRemainTimeString(leftTime);
				}
			} else {
				m_eventDungeonListItem[i].gameObject.SetActive(false);
				m_eventDungeonLabels[i].text = string.Empty;
				m_remainTimeLabels[i].text = string.Empty;
			}

		}

		// 더 보기 유무
		m_moreDungeons.SetActive((m_eventDungeonList.Count > m_eventDungeonLabels.Length));

		// Asks the grid to lay out again, since slots may have been shown or hidden.
		m_eventDungeonGrid.repositionNow = true;

		return true;
	}

	/// <summary>
	/// 남은 시간 체크
	/// </summary>
	void CheckRemainTime() {

		// Only refreshes while the selector is visible.
		if(m_isSelectCategory) {

			bool isOpened = SetListLabel();
			if(!isOpened) {
				// The rebuild filters through IsDungeonOpen, so a dungeon whose time ran out drops
				// off the list.
				SetEventBtn();
			}
		}
	}

	/// <summary>
	/// 수수께끼 던전 보여줌 / 가림
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public void ShowInfiniteDungeon(bool isShow = true) {
		// Torches are fully shown for the infinite view and faded out when leaving it.
		SetTorchEff(isShow ? 1f : 0f);

		if(isShow) {
			m_doorBtn.GetComponent<BoxCollider>().enabled = false;
			ShowSelectBox(false);
		}

		// 조금 늦게 보여줌, 너무 잘려보임
		SetTimeout((isShow ? 0.2f : 0f), delegate() {
			// Activation waits 0.2 s when showing, and hiding uses a zero-delay timeout.
			m_infiniteDungeon.gameObject.SetActive(isShow);
		});
		// The flag changes immediately, before the delayed activation.
		m_isInfinite = isShow;
	}


	/// <summary>
	/// 던전 리스트 팝업 보여줌
	/// </summary>
	/// <param name="idsn">dungeon index</param>
	public void ShowListPopup(DungeonUtil.DungeonCategory category, int idsn, bool openFast, bool showParty = false) {
		// For normal, the header shows only the key count, the old map is destroyed and the
		// torches fade out. For event, the header is empty and the torches show.
		m_category = category;

		if(m_category == DungeonUtil.DungeonCategory.DC_Normal) {
			ShowHeader(false, true, false);
			BaseBehaviour.DestroyAllChildren(m_mapGrid.gameObject);
			SetKeyCnt();
			SetTorchEff(0);
		} else if(m_category == DungeonUtil.DungeonCategory.DC_Event) {
			ShowHeader(false, false, false);
			SetTorchEff(1);
		}
		
		// Door disabled and closed, footer and right panel hidden, until ShowDungeon sets them up
		// again.
		m_doorBtn.GetComponent<BoxCollider>().enabled = false;
		SetDoor(false, false);
		ShowFooter(false);
		ShowRight(false);

		GameObject go = popupManager.Show(PopupManager.Popup.Dungeon_DungeonList);
		// Passes the start idsn, the two flags and this UI's GameObject to the list popup.
		go.GetComponent<DungeonListPopup>().ShowUI(idsn, openFast, showParty, gameObject);
	}

	/// <summary>
	/// 던전 보여주기
	/// </summary>
	/// <param name="id">던전 정보.</param>
	public void ShowDungeon(Info.InfoDungeon2 id) {

		// m_id is stored before the null check. Any early return leaves the rest of the screen as
		// it was.
		m_id = id;
		if(m_id == null) {
			return;
		}

		m_ud = dataManager.myDungeonMap[m_id.idsn];
		if(m_ud == null) {
			return;
		}

		m_idrList.Clear();
		// Copies the dungeon's rooms, and an empty room table aborts before anything is shown.
		foreach(Info.InfoDungeonRoom2 idr in infoManager.infoDungeonRoom2Map[m_id.idsn].Values) {
			m_idrList.Add(idr);
		}
		if(m_idrList.Count == 0) {
			return;
		}

		// The door becomes clickable only after the dungeon, user record and rooms are all valid.
		m_doorBtn.GetComponent<BoxCollider>().enabled = true;
		m_category = DungeonUtil.DungeonCategory.DC_Normal;

		ShowSelectBox(false);
		ShowHeader(true, true, true);
		SetTorchEff(1);
		ShowFooter(true);
		ShowRight(true);

		// Map first, then room: SetupDungeonRoom's marker placement uses m_firstRoom created by
		// SetupDungeonMap.
		SetupDungeonMap();
		SetupDungeonRoom();

		// 도어 설명
		ShowDoorHelp(true);
	}

	/// <summary>
	/// 문 설명 보여줌/가림
	/// </summary>
	void ShowDoorHelp(bool isShow) {

		if(isShow) {
			m_doorHelp.SetActive(true);
			// Alpha is reset to 1 because an earlier fade leaves the panel at 0.
			m_doorHelp.GetComponent<UIPanel>().alpha = 1f;

			// The fade starts at 2 s and lowers alpha by deltaTime each frame, so it takes about
			// one second, matching deactivation at 3 s.
			SetTimeout(2f, delegate() {
				StartCoroutine(FadeOutHelp());
			});

			SetTimeout(3f, delegate() {
				m_doorHelp.SetActive(false);
			});

			// 보여준 날짜 저장
			PlayerPrefs.SetInt("DUNGEON_DOOR_HELP", TimeUtil.GetServerNowDateTime().DayOfYear);
		} else {
			m_doorHelp.SetActive(false);
		}
	}

	IEnumerator FadeOutHelp() {
		// Runs until the panel alpha is no longer above zero.
		while(m_doorHelp.GetComponent<UIPanel>().alpha > 0f) {
			m_doorHelp.GetComponent<UIPanel>().alpha -= 1f * Time.deltaTime;
			yield return ConstWaitForEndOfFrame;
		}
	}

	/// <summary>
	/// 던전 방 셋팅
	/// </summary>
	private void SetupDungeonMap() {

		// For n rooms this spawns n room items with a road item after every room except the last.
		// Three rooms give room 1, road 1, room 2, road 2, room 3.
		for(int i=0; i<m_idrList.Count; i++) {
			DungeonMapItem dm = PrefabManager.LoadPrefab(m_mapGrid.gameObject, PrefabManager.Prefab.Dungeon_DungeonMapItem).GetComponent<DungeonMapItem>();
			if(i == 0)
				m_firstRoom = dm;

			bool isLast = (i + 1 == m_idrList.Count);
			// Rooms below last_room_no count as passed. With last_room_no 3, rooms 1 and 2 are
			// passed.
			bool isPassed = (i + 1 < m_ud.last_room_no);		// 지나온 방
			dm.SetupMapRoom(m_idrList[i].chest_filename, i+1, isLast, isPassed);
			
			// 길추가
			if(!isLast) {
				DungeonMapItem dmr = PrefabManager.LoadPrefab(m_mapGrid.gameObject, PrefabManager.Prefab.Dungeon_DungeonMapItem).GetComponent<DungeonMapItem>();
				// With last_room_no 3, road 1 is passed since 1 < 2. Road 2, which leads to the
				// current room, is passed only when is_open is "Y".
				bool isPassedRoad = (i+1 < m_ud.last_room_no - 1) || ((i+1 == m_ud.last_room_no - 1) && m_ud.is_open == "Y");	// 길도 이동했는지
				dmr.SetupMapRoad(i+1, isPassedRoad);
			}
		}

		// 그리드를 여기에서 리포지션해야 아래 함수에서 CenterPosition을 정상 작동시킬 수 있다
		m_mapGrid.Reposition();
		
		// Centering waits one frame after Reposition so the grid's new layout is in place.
		SetTimeoutFrame(1, delegate() {
			CenterPosition(m_mapGrid.gameObject, true, false);
		});
	}

	/// <summary>
	/// 던전 방/문 설정
	/// </summary>
	void SetupDungeonRoom() {

		// 자신이 있는 방번호의 던전 방을 얻는다
		m_idr = m_idrList[m_ud.last_room_no-1];
		// last_room_no must be between 1 and the room count for the lookup above.
		if(m_idr == null) {
			return;
		}

		// Marker, color and map position come first, then the door state without animation, then
		// the header labels and the chest.
		SetMarkColor();
		SetPositionInMap(false);

		SetDoor(m_ud.is_open == "Y", false);

		// 헤더
		SetTitle();
		SetStamina();
		SetKeyCnt();

		// 보상상자
		SetChest();

	}

	/// <summary>
	/// 문 마지막 칸이면 오픈하지 못하니 파란색, 보스방이면 빨간색
	/// </summary>
	void SetMarkColor() {

		// The alpha of this default is not used, because only the RGB is copied below. On the last
		// room the mark is red, so with 5 rooms and last_room_no 5 it turns red.
		Color markColor = new Color(0.101960786f, 1f, 1f, 0f);	// 파란색
		if(m_ud.last_room_no == m_idrList.Count) {
			markColor = Color.red;
		}

		foreach(UITexture sp in m_openDoorEff.GetComponentsInChildren<UITexture>()) {
			// Each texture keeps its own alpha.
			sp.color = new Color(markColor.r, markColor.g, markColor.b, sp.color.a);	// 알파값 유지
		}
	}

	/// <summary>
	/// 맵에서 나의 위치 설정
	/// </summary>
	void SetPositionInMap(bool showAni) {

		// The first room item gets the room number, the door state and the grid cell width to
		// place the marker.
		m_firstRoom.SetPosition(m_ud.last_room_no, m_ud.is_open == "Y", m_mapGrid.cellWidth, showAni);
		
	}

	/// <summary>
	/// 타이틀 설정
	/// </summary>
	void SetTitle() {
		m_dungeonNameLabel.text = m_id.title + "  " + m_idr.title;
	}

	/// <summary>
	/// 열쇠 갯수 설정
	/// </summary>
	void SetKeyCnt() {
		m_keyCntLabel.text = FormatScript("DUNGEON_KEY_COUNT", DungeonUtil.GetKeyCnt().ToString(), infoManager.infoGame.dungeon_key_max.ToString());
		// The charge button is enabled only below the maximum. For example, 4 keys with a maximum
		// of 5 enables it, 5 disables it.
		m_keyChargeBtn.GetComponent<UIImageButton>().isEnabled = DungeonUtil.GetKeyCnt() < infoManager.infoGame.dungeon_key_max;
	}

	/// <summary>
	/// 스테미나 설정
	/// </summary>
	void SetStamina() {

		// "-" is shown if any dungeon data is missing, otherwise the room's stamina cost with a
		// minus sign, so d_stamina 6 shows "-6".
		if(m_ud == null || m_id == null || m_idrList.Count < 1 || m_idr == null) {
			m_staminaLabel.text = "-";
		} else {
			m_staminaLabel.text = "-" + m_idr.d_stamina.ToString();
		}
	}

	/// <summary>
	/// 던전 횃불 셋팅
	/// </summary>
	void SetTorchEff(float sizeFactor) {

		// Only zero versus nonzero matters: any nonzero factor fades the torches to full alpha
		// over 0.4 s.
		if(sizeFactor == 0f) {
			TweenAlphaChildren(m_openDoorEff, 0.4f, 0, UITweener.Method.Linear, true);
		} else {
			TweenAlphaChildren(m_openDoorEff, 0.4f, 1, UITweener.Method.Linear, true);
		}
	}


	/// <summary>
	/// 문 설정
	/// </summary>
	public void SetDoor(bool isOpen, bool showAni) {

		// 문턱 전환 속도
		float animTime = 0.1f;
		// Animated changes take 0.4 s, instant ones 0.1 s.
		if(showAni) {
			animTime = 0.4f;
		}

		// Opening: each alpha tween starts from the material's current alpha, read from _Color or
		// else _TintColor, and plays forward. The closed door is deactivated once animTime has
		// passed.
		if(isOpen) {
			// 순차 코드 사라짐
			m_closeDoorEff.GetComponent<TweenPosition>().enabled = false;
			foreach(TweenMatAlpha ta in m_closeDoorEff.GetComponentsInChildren<TweenMatAlpha>()) {
					ta.duration = animTime;
					if(ta.GetComponent<MeshRenderer>().material.HasProperty("_Color")) {
						ta.from = ta.GetComponent<MeshRenderer>().material.GetColor("_Color").a;
					} else if(ta.GetComponent<MeshRenderer>().material.HasProperty("_TintColor")) {
						ta.from = ta.GetComponent<MeshRenderer>().material.GetColor("_TintColor").a;
					}
					ta.Play(true);
			}

			SetTimeout(animTime, delegate() {
				m_closeDoorEff.SetActive(false);
			});

		} else {

			// Closing: reactivate, reset and pause the position tween, play alphas in reverse from
			// 1, then start the position tween after animTime.
			m_closeDoorEff.SetActive(true);
			m_closeDoorEff.GetComponent<TweenPosition>().Reset();
			m_closeDoorEff.GetComponent<TweenPosition>().enabled = false;
			foreach(TweenMatAlpha ta in m_closeDoorEff.GetComponentsInChildren<TweenMatAlpha>()) {
					ta.duration = animTime;
					ta.from = 1f;
					ta.Play(false);
			}

			SetTimeout(animTime, delegate() {
				m_closeDoorEff.GetComponent<TweenPosition>().Play(true);
			});
		}
	}

	/// <summary>
	/// 보상상자 설정
	/// </summary>
	void SetChest() {

		// Cleared first so a hidden chest leaves no stale room for the reward popup.
		m_chestIdr = null;

		// 첫번째방이면서 문을 안 열었으면 보상상자 또한 안 나오게 한다
		if(m_ud.last_room_no == 1 && m_ud.is_open == "N") {
			m_chestObj.SetActive(false);
		} else {

			m_chestObj.SetActive(true);

			string chestFileName = string.Empty;
			int idrsn;
			bool hasChest = DungeonUtil.HasChest(m_id.idsn, m_ud.last_room_no, out chestFileName, out idrsn);
		
			// The sprite name is the chest file name with "_s_" replaced by "_m_".
			m_chestBoxImg.spriteName = chestFileName.Replace("_s_", "_m_");
			m_chestBoxImg.gameObject.SetActive(hasChest);
			m_chestLabel.SetActive(hasChest);
			m_receiveBtn.SetActive(hasChest);
			// With a chest the receive button shows, without one the give-up button shows.
			m_giveupBtn.SetActive(!hasChest);

			m_chestIdr = infoManager.infoDungeonRoom2Map[m_id.idsn][idrsn];
		}

	}


	/// <summary>
	/// 도어 클릭 시(빈방)
	/// </summary>
	void OnClickDoor(GameObject go) {

		// The door collider is disabled while handling a click. Each path re-enables it, either
		// directly, through a popup callback, or in OnAnsOpenDoor.
		go.GetComponent<BoxCollider>().enabled = false;
		ShowDoorHelp(false);

		// A closed dungeon triggers DungeonUtil.TimeOver instead of any door action.
		if(!DungeonUtil.IsDungeonOpen(m_id)) {
			DungeonUtil.TimeOver();
			go.GetComponent<BoxCollider>().enabled = true;
			return;
		}

		// A closed door asks for confirmation before spending a key. An open door goes straight to
		// the party popup for the current room.
		if(m_ud.is_open == "N") {

			CommonYesNoPopup.Show(string.Empty, FormatScript("DUNGEON_MESSAGE_OPEN_DOOR", m_idr.title), GetScript("DUNGEON_OPEN_BUTTON"),
			                      delegate() {
									OnOpenDoor();
								},
			                      delegate() {		// 취소 누르면 버튼 살리기
									go.GetComponent<BoxCollider>().enabled = true;
								}, true);

		} else {
			GameObject go2 = popupManager.Show(PopupManager.Popup.Party_Party, null, delegate(GameObject arg1) {
				go.GetComponent<BoxCollider>().enabled = true;
			});
			go2.GetComponent<PartyPopup>().Setup(m_idr);
		}

	}

	/// <summary>
	/// 도어 열기
	/// </summary>
	void OnOpenDoor() {

		// With zero keys an error popup is shown and the door is re-enabled, otherwise the open
		// request goes to the server.
		if(DungeonUtil.GetKeyCnt() == 0) {
			CommonOkPopup.Show(GetScript("DUNGEON_NO_KEY"));		// 열쇠가 부족합니다
			m_doorBtn.GetComponent<BoxCollider>().enabled = true;
		} else {

			// 서버에 문 오픈 요청
			Msg.Dungeon.ReqDungeonOpenDoor request = new Msg.Dungeon.ReqDungeonOpenDoor(m_idr.idrsn);
			dataManager.Request(request, OnAnsOpenDoor);
		}
	}

	void OnAnsOpenDoor(string serverFile, Msg.Dungeon.ReqDungeonOpenDoor requestData, string answerData, string error) {
		
		Msg.Dungeon.AnsDungeonOpenDoor msgAns = Msg.Dungeon.AnsDungeonOpenDoor.Parse(answerData);
		if(msgAns.msgCode > 0) {
			// The key count comes from the answer, and the recharge time is set to the local now.
			dataManager.myUser.dkey = msgAns.c_cnt;
			dataManager.myUser.last_dkey_time = TimeUtil.now;

			// UI 숨김, 문 오픈, 칸 갱신
			dataManager.myDungeonMap[m_ud.idsn].is_open = "Y";
			m_ud.is_open = "Y";
			// The chest is shown, the key label refreshed, the key animated toward its target and
			// the marker moved with animation.
			SetChest();
			SetKeyCnt();
			MoveKey();
			SetPositionInMap(true);
		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
		}
		// Re-enabled on success and on error alike.
		m_doorBtn.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// 열쇠 이동
	/// </summary>
	void MoveKey() {

		// Resets both tweens and the key animation, sets the icon scale to 120, then plays the
		// tweens toward the target set in Awake.
		m_keyObj.SetActive(true);
		m_keyObj.GetComponent<TweenScale>().Reset();			// 스케일 위치 초기화
		m_keyObj.GetComponent<TweenPosition>().Reset();			// 위치 초기화
		m_keyObj.GetComponent<Animation>().Rewind();
		m_keyObj.GetComponent<Animation>().Stop();
		m_keyIcon.transform.localScale = new Vector3(120f, 120f, 1);
		m_keyObj.GetComponent<TweenPosition>().Play(true);		// 키 위치 조정
		m_keyObj.GetComponent<TweenScale>().Play(true);			// 키 스케일 조정
	}

	/// <summary>
	/// 문 여는 애니메이션 시작
	/// </summary>
	void StartOpenDoor() {

		// Timeline: key animation and effect now, door sound at 0.4 s, door opened and key hidden
		// at 0.7 s, party popup at 1.0 s.
		m_keyObj.GetComponent<Animation>().Play();

		PrefabManager.LoadUIEffect(m_openEff, PrefabManager.UIEffect.Dungeon_OpenDoorEffect);
		SetTimeout(0.4f, delegate() {
			audioManager.PlaySE(AudioManager.SE_SOUND.sfx_dooropen);
		});
		SetTimeout(0.7f, delegate() {
			// 열린 문 보여줌, 닫힌 문은 감추기
			SetDoor(true, true);
			m_keyObj.SetActive(false);

			// 기다렸다가 파티 팝업 on
			SetTimeout(0.3f, delegate() {
				GameObject go = popupManager.Show(PopupManager.Popup.Party_Party);
				go.GetComponent<PartyPopup>().Setup(m_idr);
			});
		});
	}

	/// <summary>
	/// 열쇠 충전 클릭 시
	/// </summary>
	void OnClickKey(GameObject go) {

		GameObject popupGO = popupManager.Show(PopupManager.Popup.Common_CommonBuy);
		CommonBuyPopup cbp = popupGO.GetComponent<CommonBuyPopup>();
		// Purchase confirmation is routed to OnBuyKey.
		cbp.BuyDungeonKey(OnBuyKey);
	}

	/// <summary>
	/// 열쇠 구매버튼 클릭 시
	/// </summary>
	void OnBuyKey(int amount, MoneyType moneyType) {

		Msg.Dungeon.ReqBuyDKey request = new ReqBuyDKey();
		// The request is built with no arguments, and the answer goes to OnAnsBuyDKey.
		dataManager.Request(request, OnAnsBuyDKey);
	}

	/// <summary>
	/// 열쇠 구매버튼 클릭 서버응답
	/// </summary>
	void OnAnsBuyDKey(string serverFile, ReqBuyDKey requestData, string answerData, string error) {

		Msg.Dungeon.AnsBuyDKey msgAns = Msg.Dungeon.AnsBuyDKey.Parse(answerData);
		// On success: money updated only where changed, then key count, buy count, buy time and
		// recharge time, mail, achievements, header and key label.
		if(msgAns.msgCode > 0) {

			// 돈 감소
			if(msgAns.d_cash != 0) {
				UserUtil.updateCash(msgAns.c_cash);
			}
			if(msgAns.d_gold != 0) {
				UserUtil.updateGold(msgAns.c_gold);
			}

			// 던전키 갯수 갱신	
			dataManager.myUser.dkey = msgAns.c_cnt;	
			dataManager.myUser.dkey_buycnt = msgAns.dkey_buycnt;	// 금던전 열쇠 구매수
			dataManager.myUser.last_dkey_buytime = TimeUtil.now;

			dataManager.myUser.last_dkey_time = TimeUtil.now;	// 열쇠 충전 시간

			// 우편 갱신
			MailUtil.OnAddMailData(msgAns.mDataMap);

			// 도전과제
			AchievementUtil.OnProcessAchieve(msgAns.aDataMap);

			uiManager.headerUI.Refresh();
			SetKeyCnt();

		} else if(UserUtil.isMsgCodeCashNotEnough(msgAns.msgCode)) {
			ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Cash);
		} else if(UserUtil.isMsgCodeGoldNotEnough(msgAns.msgCode)) {
			ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Gold);
		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
		}
	}

	/// <summary>
	/// 받기/포기 클릭 시
	/// </summary>
	void OnClickChest(GameObject go) {

		// Give-up sends "N" and receive sends "Y", the same flag CheckDungeonProgress sends for a
		// chest.
		string confirmText = (go == m_giveupBtn ? GetScript("DUNGEON_MESSAGE_GIVEUP") : GetScript("DUNGEON_MESSAGE_RESET"));
		CommonYesNoPopup.Show(string.Empty, confirmText, GetScript("COMMON_CONFIRM"),
		                      delegate() {
								Msg.Dungeon.ReqResetDungeon request = new ReqResetDungeon(m_id.idsn, (go == m_giveupBtn ? "N" : "Y"));
								dataManager.Request(request, OnAnsResetDungeon);
							}, null, true);
	}

	/// <summary>
	/// 보상상자
	/// </summary>
	void OnAnsResetDungeon(string serverFile, Msg.Dungeon.ReqResetDungeon requestData, string answerData, string error) {

		Msg.Dungeon.AnsResetDungeon msgAns = Msg.Dungeon.AnsResetDungeon.Parse(answerData);
		if(msgAns.msgCode > 0) {
			// The record returns to room 1 with the door closed in both the stored map and m_ud.
			dataManager.myDungeonMap[requestData.idsn].last_room_no = 1;
			dataManager.myDungeonMap[requestData.idsn].is_open = "N";
			m_ud.last_room_no = 1;
			m_ud.is_open = "N";
			
			MailUtil.OnAddMailData(msgAns.mDataMap);
			// 도전과제
			AchievementUtil.OnProcessAchieve(msgAns.aDataMap);

			// A chest opening shows the reward popup for m_chestIdr, otherwise the dungeon list is
			// reopened at this dungeon.
			if(msgAns.is_chest_open == "Y") {			// 아이템 보상 있을 때만
				popupManager.Show(PopupManager.Popup.Battle_BattleResult,
				                  delegate(PopupManager.Popup popup, GameObject popupGO) {
					List<Data.Card> cards = CardUtil.AddBattleRewardCards(msgAns.cDataMap);
					bool hasGift = false;
					List<BattleResultPopup.ItemData> items = new List<BattleResultPopup.ItemData>();
					foreach(Data.Item item in msgAns.iDataMap.Values) {
						if(item.is_gift == "Y") {
							hasGift = true;
						} else {
							ItemShopUtil.InsertItem(item);
						}
						items.Add(new BattleResultPopup.ItemData(item.iisn, item.cnt));
					}
					if(msgAns.d_cash != 0) {
						UserUtil.updateCash(msgAns.c_cash);
					}
					if(msgAns.d_gold != 0) {
						UserUtil.updateGold(msgAns.c_gold);
					}

					uiManager.headerUI.Refresh();

					// Gold shown sums d_gold and d_boost_gold, so 100 + 20 shows 120.
					popupGO.GetComponent<BattleResultPopup>().ChestOpen(m_chestIdr, cards, items, msgAns.d_gold + msgAns.d_boost_gold, msgAns.d_cash, (msgAns.is_chest_open == "Y"), hasGift);

				});
			} else {				
				ShowListPopup(m_category, m_id.idsn, false, false);
			}
		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
		}
	}

	/// <summary>
	/// 도움말 클릭
	/// </summary>
	void OnClickHelp(GameObject go) {

		GameObject popupGO = popupManager.Show(PopupManager.Popup.Help_Help);
		// Dungeon help is anchored to the help button with content index 0.
		popupGO.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Dungeon, m_helpBtn, new int[]{0});
	}

	void OnClickSelectHelp(GameObject go) {
		GameObject popupGO = popupManager.Show(PopupManager.Popup.Help_Help);
		// Selector help is anchored to its button with indexes 0, 1 and 2.
		popupGO.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.DungeonSelect, m_selectHelpBtn, new int[]{0, 1, 2});
	}

	void OnClickTimeTable(GameObject go) {
		// Opens the dungeon time table popup.
		popupManager.Show(PopupManager.Popup.Dungeon_DungeonTimeTable);
	}

}
