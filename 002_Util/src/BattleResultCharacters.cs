/*
 * Shows the party-character part of a battle result screen and the buttons that leave it. A
 * BattleResultPopup calls one Show*Result method, which stores itself as the parent and turns on
 * the button group for that battle kind. ShowUI then picks the win or lose group, builds the model
 * viewer, adds one reward entry per party member and fills the labels. Update polls until every
 * reward entry reports finished, then reveals the buttons in the active group once. Each click
 * handler disables its buttons' colliders and hands navigation back to the parent; tutorial state
 * decides covers, pauses and which mission buttons stay visible.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Data;
using Info;

public class BattleResultCharacters : BaseBehaviour
{

	[SerializeField]
	private UIGrid m_characterGrid = null;
	[SerializeField]
	private GameObject m_modelView = null;
	[SerializeField]
	private UILabel m_friendFPLabel = null;
	[SerializeField]
	private GameObject m_tipObject = null;
	[SerializeField]
	private UILabel m_tipLabel = null;
	[SerializeField]
	private GameObject m_friendBattleResultObject = null;
	[SerializeField]
	private UILabel m_friendBattleResultLabel = null;
	[SerializeField]
	private GameObject m_winBtnGroup = null;//承認ボタングループ（クリアした時）
	[SerializeField]
	private GameObject m_missionBtns = null;//承認ボタン（クエスト系
	[SerializeField]
	private GameObject m_oneMoreBtn = null;//承認ボタン（もう一度挑む）
	[SerializeField]
	private GameObject m_goToListBtn = null;//承認ボタン（ステージ選択へ戻る）
	[SerializeField]
	private GameObject m_goNextStageBtn = null;//承認ボタン（次のステージへ）
	[SerializeField]
	private GameObject m_missionGoTownBtn = null;//承認ボタン（街へ戻る）
	[SerializeField]
	private GameObject m_goWorldMapBtn = null;//承認ボタン（神界へ戻る）
	[SerializeField]
	private GameObject m_tutorialBtn = null;
	[SerializeField]
	private GameObject m_goStoryBtn = null;//承認ボタン（ストーリーに戻る）
	[SerializeField]
	private UILabel m_goStoryLabel = null;
	[SerializeField]
	private GameObject m_dungeonBtns = null;//承認ボタン（ダンジョン系
	[SerializeField]
	private GameObject m_dungeonListBtn = null;//承認ボタン（次へ）
	[SerializeField]
	private UILabel m_dungeonListBtnLabel = null;
	[SerializeField]
	private GameObject m_pvpBtns = null;//承認ボタン（パーティ編成に戻る）
	[SerializeField]
	private GameObject m_pvpOkBtn = null;//承認ボタン（パーティ編成に戻る）
	[SerializeField]
	private GameObject m_loseBtnGroup = null;//承認ボタングループ（クリアしてない時）
	[SerializeField]
	private GameObject m_goBackBtn = null;//承認ボタン（一個前に戻る）
	[SerializeField]
	private GameObject m_goBackPvpMainBtn = null;//承認ボタン（編成へ）
	[SerializeField]
	private GameObject m_enhanceBtn = null;//強化へ
	[SerializeField]
	private GameObject m_gachaBtn = null;//ガチャへ
	[SerializeField]
	private GameObject m_loseGoTownBtn = null;//街へ戻る（PvMiss総戦力）
	[SerializeField]
	private GameObject m_guildGroup = null;
	[SerializeField]
	private GameObject m_guildOkButton = null;
	[SerializeField]
	private UILabel m_guildBattleLabel = null;
	/// <summary>
	/// Set by every Show*Result method and read by nearly all later methods, so one of those must
	/// run before ShowUI or any click handler.
	/// </summary>
	private BattleResultPopup m_parent;

	/// <summary>
	/// Fixed grid placements for four and five members; other counts are centred by ShowCharacter
	/// from the grid's own cell width.
	/// </summary>
	private Vector3 FOUR_CHAR_GRID_POSITION = new Vector3(-291, -82, 0);
	private int FOUR_CHAR_GRID_CELLWIDTH = 192;
	private Vector3 FIVE_CHAR_GRID_POSITION = new Vector3(-318, -82, 0);
	private int FIVE_CHAR_GRID_CELLWIDTH = 178;
	/// <summary>
	/// Becomes true at the end of ShowCharacter; until then background clicks and the finish check
	/// do nothing.
	/// </summary>
	private bool m_characterSetup = false;
	/// <summary>
	/// Makes the button reveal in Update happen only once.
	/// </summary>
	private bool m_finishChecked = false;
	/// <summary>
	/// Keeps TutorialEndPause from being called on every later frame.
	/// </summary>
	private bool m_isTutorialSet = false;

	private ModelViewer m_modelViewer = null;
	/// <summary>
	/// Set only by ShowFriendBattleResult; it selects the friend branch in SetLabels.
	/// </summary>
	private bool m_isFriendBattle = false;

	/// <summary>
	/// Every group and its mission, dungeon and PvP buttons start hidden, so nothing shows until a
	/// Show*Result method turns on one group and Update later reveals that group's buttons.
	/// </summary>
	void Awake() {
		AddOnClick(gameObject, OnClickBackground);

		AddOnClick(m_oneMoreBtn, OnClickMissionBtn);
		AddOnClick(m_goToListBtn, OnClickMissionBtn);
		AddOnClick(m_goNextStageBtn, OnClickMissionBtn);
		AddOnClick(m_missionGoTownBtn, OnClickMissionBtn);
		AddOnClick(m_goWorldMapBtn, OnClickMissionBtn);
		AddOnClick(m_tutorialBtn, OnClickMissionBtn);
		AddOnClick(m_goStoryBtn, OnClickMissionBtn);

		m_oneMoreBtn.SetActive(false);
		m_goToListBtn.SetActive(false);
		m_goNextStageBtn.SetActive(false);
		m_missionGoTownBtn.SetActive(false);
		m_goWorldMapBtn.SetActive(false);
		m_tutorialBtn.SetActive(false);
		m_goStoryBtn.SetActive(false);
		m_missionBtns.SetActive(false);

		AddOnClick(m_dungeonListBtn, OnClickDungeonBtn);

		m_dungeonListBtn.SetActive(false);
		m_dungeonBtns.SetActive(false);

		AddOnClick(m_pvpOkBtn, OnClickPvpBtn);

		m_pvpOkBtn.SetActive(false);
		m_pvpBtns.SetActive(false);
		m_winBtnGroup.SetActive(false);

		AddOnClick(m_goBackBtn, OnClickLoseBtn);
		AddOnClick(m_goBackPvpMainBtn, OnClickLoseBtn);
		AddOnClick(m_loseGoTownBtn, OnClickLoseBtn);
		m_goBackPvpMainBtn.SetActive(false);

		AddOnClick(m_enhanceBtn, OnClickLoseBtn);
		AddOnClick(m_gachaBtn, OnClickLoseBtn);

		m_loseBtnGroup.SetActive(false);
		SetActive(m_guildGroup, false);
		AddOnClick(m_guildOkButton, OnClick_guildOkButton);

		m_modelView.SetActive(false);
		// Tutorial steps 1 to 5 get the cover; steps 0_1 and 0_2 are not in this list.
		if(tutorialManager.currState == TutorialManager.State.Step1 ||
		   tutorialManager.currState == TutorialManager.State.Step2 ||
		   tutorialManager.currState == TutorialManager.State.Step3 ||
		   tutorialManager.currState == TutorialManager.State.Step4 ||
		   tutorialManager.currState == TutorialManager.State.Step5){
			tutorialManager.EnableCover();
		}
	}

	void Update() {
		if (CheckCharacterFinish()) {
			// This list also includes Step0_1 and Step0_2, unlike Awake's.
			if (tutorialManager.currState == TutorialManager.State.Step0_1 ||
			     tutorialManager.currState == TutorialManager.State.Step0_2 ||
			     tutorialManager.currState == TutorialManager.State.Step1 ||
			     tutorialManager.currState == TutorialManager.State.Step2 ||
			     tutorialManager.currState == TutorialManager.State.Step3 ||
			     tutorialManager.currState == TutorialManager.State.Step4 ||
			     tutorialManager.currState == TutorialManager.State.Step5){
				if(m_isTutorialSet == false){
					tutorialManager.TutorialEndPause();
					m_isTutorialSet = true;
				}
			}

			// Only the first active group, checked in the order mission, dungeon, PvP, has its
			// buttons revealed.
			if (m_missionBtns.activeSelf) {
				m_oneMoreBtn.SetActive(true);
				m_goToListBtn.SetActive(true);
				m_goNextStageBtn.SetActive(true);
				m_missionGoTownBtn.SetActive(true);
				m_goWorldMapBtn.SetActive(true);
				m_tutorialBtn.SetActive(true);
				m_goStoryBtn.SetActive(true);
			} else if (m_dungeonBtns.activeSelf) {
				m_dungeonListBtn.SetActive(true);
			} else if (m_pvpBtns.activeSelf) {
				m_pvpOkBtn.SetActive(true);
			}

			// お薦めフレンド表示

			if(tutorialManager.currState == TutorialManager.State.Finish){
				// Recommended friends are offered only after the tutorial is finished and the list
				// is not empty.
				if(FriendUtil.partyRFList.Count > 0){
					popupManager.Show(PopupManager.Popup.Friend_RecommendFriend);
				}
			}
			uiManager.achievementUI.showEndOfCharReward = true;
			m_finishChecked = true;
		}
	}

	/// <summary>
	/// Unwanted buttons are hidden by scaling them to zero instead of deactivating them, because
	/// Update later calls SetActive(true) on every mission button; a zero scale keeps them
	/// invisible.
	/// </summary>
	public void ShowMissionResult(BattleResultPopup parent){
		m_parent = parent;
		m_missionBtns.SetActive (true);
		// Step2 is missing here, so at that step the later branches decide; at the listed steps
		// only the tutorial button keeps its scale.
		if(tutorialManager.currState == TutorialManager.State.Step0_1 ||
		   tutorialManager.currState == TutorialManager.State.Step0_2 ||
		   tutorialManager.currState == TutorialManager.State.Step1 ||
		   tutorialManager.currState == TutorialManager.State.Step3 ||
		   tutorialManager.currState == TutorialManager.State.Step4 ||
		   tutorialManager.currState == TutorialManager.State.Step5){
			m_oneMoreBtn.transform.localScale = Vector3.zero;
			m_goNextStageBtn.transform.localScale = Vector3.zero;
			m_missionGoTownBtn.transform.localScale = Vector3.zero;
			m_goToListBtn.transform.localScale = Vector3.zero;
			m_goWorldMapBtn.transform.localScale = Vector3.zero;
			m_goStoryBtn.transform.localScale = Vector3.zero;
		}else if(m_parent.m_is != null && m_parent.m_is.moveto_cat != 0){//ストーリー
			m_oneMoreBtn.transform.localScale = Vector3.zero;
			m_goNextStageBtn.transform.localScale = Vector3.zero;
			m_missionGoTownBtn.transform.localScale = Vector3.zero;
			m_goToListBtn.transform.localScale = Vector3.zero;
			m_goWorldMapBtn.transform.localScale = Vector3.zero;
			m_tutorialBtn.transform.localScale = Vector3.zero;
			if(m_parent.m_is.moveto_cat > 0){
				m_goStoryLabel.text = GetScript("BATTLE_RESULT_STORY_BTN_"+((StoryUtil.MoveTo)m_parent.m_is.moveto_cat).ToString());
			}else{//ワールドマップ
				m_goStoryLabel.text = GetScript("BATTLE_RESULT_STORY_BTN_WORLDMAP");
			}
		}else if(MissionUtil.IsLastMissionInArea(m_parent.m_im, (MissionUtil.Difficulty)m_parent.m_imd.difficulty) && MissionUtil.GetPlayCount(m_parent.m_imd) == 1){
			m_oneMoreBtn.transform.localScale = Vector3.zero;
			m_goNextStageBtn.transform.localScale = Vector3.zero;
			m_missionGoTownBtn.transform.localScale = Vector3.zero;
			m_goToListBtn.transform.localScale = Vector3.zero;
			m_tutorialBtn.transform.localScale = Vector3.zero;
			m_goStoryBtn.transform.localScale = Vector3.zero;
		}else if(MissionUtil.IsFinalBattle(m_parent.m_imd)){
			m_tutorialBtn.transform.localScale = Vector3.zero;
			m_goWorldMapBtn.transform.localScale = Vector3.zero;
			m_goStoryBtn.transform.localScale = Vector3.zero;
			m_goNextStageBtn.transform.localScale = Vector3.zero;
			m_goToListBtn.transform.localPosition += new Vector3(190, 0, 0);
			m_missionGoTownBtn.transform.localPosition += new Vector3(190, 0, 0);
		}else{
			m_tutorialBtn.transform.localScale = Vector3.zero;
			m_goWorldMapBtn.transform.localScale = Vector3.zero;
			m_goStoryBtn.transform.localScale = Vector3.zero;
		}
		ShowUI ();
	}

	public void ShowDungeonResult(BattleResultPopup parent){
		m_parent = parent;
		m_dungeonBtns.SetActive (true);
		// The dungeon type is looked up by the result's idsn; Normal gets the next room text and
		// every other type gets the event text.
		if (infoManager.infoDungeon2Map [m_parent.m_idr.idsn].dungeontype == (int)DungeonUtil.DungeonType.Normal) {
			m_dungeonListBtnLabel.text = GetScript ("BATTLE_RESULT_GO_NEXT_ROOM");
		} else {
			m_dungeonListBtnLabel.text = GetScript ("BATTLE_RESULT_GO_EVENT");
		}
		ShowUI ();
	}

	/// <summary>
	/// On the lose group, the back and town buttons are swapped for the PvP main button.
	/// </summary>
	public void ShowArenaResult(BattleResultPopup parent){
		m_parent = parent;
		m_pvpBtns.SetActive (true);
		m_goBackBtn.SetActive (false);
		m_loseGoTownBtn.SetActive (false);
		m_goBackPvpMainBtn.SetActive (true);
		ShowUI ();
	}

	public void ShowFriendBattleResult(BattleResultPopup parent){
		m_parent = parent;
		m_pvpBtns.SetActive (true);
		m_goBackBtn.SetActive (false);
		m_loseGoTownBtn.SetActive (false);
		m_goBackPvpMainBtn.SetActive (true);
		// Otherwise identical to ShowArenaResult; the flag only changes SetLabels.
		m_isFriendBattle = true;
		ShowUI ();
	}

	public void ShowInfiniteResult(BattleResultPopup parent){
		m_parent = parent;
		m_dungeonBtns.SetActive (true);
		// Infinite battles reuse the dungeon group and its single button, with a different label.
		m_dungeonListBtnLabel.text = GetScript ("BATTLE_RESULT_GO_NEXT");
		ShowUI ();
	}

	public void ShowGuildBattleResult (BattleResultPopup parent) {
		m_parent = parent;
		SetActive(m_guildGroup, true);
		// The guild battle count is formatted with thousands separators, e.g. 1234 becomes "1,234"
		// in an English culture.
		SetLabelText_new(m_guildBattleLabel,FormatScript("COMMON_UNIT_COUNT2", dataManager.myGuildUser.battle_cnt.ToString("N0")), "COMMON_UNIT_COUNT2");
		ShowUI();
	}

	/// <summary>
	/// Sets no group itself; ShowUI turns on the lose group when the battle was not won.
	/// </summary>
	public void ShowLoseResult(BattleResultPopup parent){
		m_parent = parent;
		ShowUI ();
	}

	private void ShowUI(){
		// PvP always counts as a win. Guild mode forces both flags false, so with m_win true
		// neither group shows; Guild has its own group instead.
		bool isWin = m_parent.m_win || m_parent.mode == PartyPopup.BattleType.PvP;
		if (m_parent.mode == PartyPopup.BattleType.Guild) isWin = false;
		bool isLose = !isWin;
		if (m_parent.mode == PartyPopup.BattleType.Guild) isLose = false;
		m_winBtnGroup.SetActive (isWin);
		m_loseBtnGroup.SetActive (isLose);
		// The viewer must exist before ShowCharacter, because each reward entry receives it.
		InitModelViewer ();
		ShowCharacter ();
		SetLabels ();
	}

	private void InitModelViewer(){
		// The viewer is created once and reused; modes not listed below get an empty background
		// name.
		if (m_modelViewer == null) {
			m_modelViewer = PrefabManager.LoadPrefab (null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer> ();
			m_modelViewer.gameObject.name = "BattleResultModelViewer";
			m_modelViewer.SetParent (this.gameObject);

			string bgName = string.Empty;
			if (m_parent.mode == PartyPopup.BattleType.Mission) {
				bgName = m_parent.m_im.map_filename;
			} else if (m_parent.mode == PartyPopup.BattleType.Dungeon) {
				bgName = m_parent.m_idr.bg_filename;
			} else if (m_parent.mode == PartyPopup.BattleType.PvP) {
				bgName = "map_pvp_01";
			} else if (m_parent.mode == PartyPopup.BattleType.Infinite) {
				bgName = m_parent.m_iid.filename;
			} else if (m_parent.mode == PartyPopup.BattleType.Guild) {
				bgName = "map_guild_01";
			}
		
			// The member count and win flag come from the parent's result data.
			m_modelViewer.SetupBattleResultView (m_parent.m_charList.Count, m_parent.m_win, bgName, m_modelView);
		}
	}
	
	void OnDestroy () {
		// Destroys the viewer that InitModelViewer created.
		Destroy(m_modelViewer.gameObject);
	}

	private void ShowCharacter () {
		int index = 0;
		// index counts up from 0 and gives each entry its slot in the viewer.
		foreach (BattleResultPopup.CharacterData charData in m_parent.m_charList) {
			GameObject battleRewardCharacterObject = PrefabManager.LoadPrefab (m_characterGrid.gameObject, PrefabManager.Prefab.Battle_BattleRewardCharacter);
			BattleRewardCharacter battleRewardCharacter = battleRewardCharacterObject.GetComponent<BattleRewardCharacter>();
			battleRewardCharacter.ShowUI (charData, m_modelViewer, m_parent.m_charList.Count, index ++);


		}

		if (m_parent.m_charList.Count == 4) {
			m_characterGrid.transform.localPosition = FOUR_CHAR_GRID_POSITION;
			m_characterGrid.cellWidth = FOUR_CHAR_GRID_CELLWIDTH;
		} else if (m_parent.m_charList.Count == 5) {
			m_characterGrid.transform.localPosition = FIVE_CHAR_GRID_POSITION;
			m_characterGrid.cellWidth = FIVE_CHAR_GRID_CELLWIDTH;
			m_characterGrid.transform.localScale = Vector3.one * 0.9f;
		} else {
			// Counts other than 4 and 5 shift by half a cell per slot short of three: with cell
			// width w, 1 member moves w right, 2 move w/2 and 3 stay put.
			m_characterGrid.transform.localPosition += new Vector3 (m_characterGrid.cellWidth / 2.0f * (3 - m_parent.m_charList.Count), 0, 0);
		}

		if (m_parent.m_win == false) {
			// On a loss the grid is raised 40 units.
			m_characterGrid.transform.localPosition += new Vector3(0, 40, 0);
		}

		// Reposition is needed after the children are added and the cell width changes.
		m_characterGrid.Reposition ();
		// From here on Update can detect finishing and background clicks can skip.
		m_characterSetup = true;
	}

	private void SetLabels () {
		// There are three layouts: friend-battle win, other win, and loss with a tip.
		if (m_isFriendBattle && m_parent.m_win == true) {
			SetActive (m_friendFPLabel, false);
			SetActive (m_tipObject, false);
			SetActive (m_friendBattleResultObject, true);
			// The text depends on which of gold and FP are positive; with both zero the label is
			// empty.
			if (m_parent.m_gold > 0 && m_parent.m_myFp > 0) {
				m_friendBattleResultLabel.text = FormatScript ("BATTLE_RESULT_FRIEND_RESULT",
				                                                m_parent.m_gold.ToString ("N0"),
				                                                m_parent.m_myFp.ToString ("N0"));
			} else if (m_parent.m_gold > 0 && m_parent.m_myFp == 0) {
				m_friendBattleResultLabel.text = FormatScript ("BATTLE_RESULT_FRIEND_RESULT_NO_FP",
				                                                m_parent.m_gold.ToString ("N0"));
			} else if (m_parent.m_gold == 0 && m_parent.m_myFp > 0) {
				m_friendBattleResultLabel.text = FormatScript ("BATTLE_RESULT_FRIEND_RESULT_NO_GOLD",
				                                                m_parent.m_myFp.ToString ("N0"));
			} else {
				m_friendBattleResultLabel.text = string.Empty;
			}
		} else if (m_parent.m_win == true) {
			SetActive (m_friendFPLabel, true);
			SetActive (m_tipObject, false);
			SetActive (m_friendBattleResultObject, false);
			m_friendFPLabel.text = string.Empty;
			string fpString = string.Empty;
			// m_fp is read at the same index as m_friendSN. Friends with FP above zero are joined
			// by commas, e.g. A with 10 and B with 0 gives "A".
			for (int i = 0; i < m_parent.m_friendSN.Count; i ++) {
				if (m_parent.m_fp [i] > 0) {
					if (fpString != string.Empty) {
						fpString += ", ";
					}
					fpString += dataManager.fDataMap [m_parent.m_friendSN [i]].f_nick;
				}
			}
			if (fpString != string.Empty) {
				// The shown amount is the fixed giveFP from game info, not the per-friend values.
				m_friendFPLabel.text += FormatScript ("BATTLE_RESULT_GIVE_FP", infoManager.infoGame.giveFP, fpString);
			}
		} else {
			SetActive (m_friendFPLabel, false);
			SetActive (m_tipObject, true);
			SetActive (m_friendBattleResultObject, false);
			SetupTip ();
		}
	}

	private void SetupTip () {
		List<InfoTip> loseTipList = new List<InfoTip> ();
		// Every tip marked for losses is a candidate.
		foreach (InfoTip info in infoManager.infoTipMap.Values) {
			if (info.lose == true) {
				loseTipList.Add (info);
			}
		}

		if (loseTipList.Count == 0) {
			m_tipLabel.text = string.Empty;
			return;
		}

		// The integer Random.Range excludes its upper bound, so the index is always valid for a
		// non-empty list.
		m_tipLabel.text = loseTipList [UnityEngine.Random.Range (0, loseTipList.Count)].tipText;
	}

	// Buttons.

	private void OnClickBackground (GameObject go) {
		// A click anywhere on the screen skips the reward animations by forcing each unfinished
		// entry to finish; before setup there are no entries yet.
		if (m_characterSetup == false) {
			return;
		}
		for (int i = 0; i < m_characterGrid.transform.childCount; i ++) {
			if (m_characterGrid.transform.GetChild (i).GetComponent<BattleRewardCharacter> ().finished == false) {
				m_characterGrid.transform.GetChild (i).GetComponent<BattleRewardCharacter> ().ForceFinish ();
			}
		}
	}

	/// <summary>
	/// Returns true only after setup, before the finish was handled, and when every entry is
	/// finished; an empty grid counts as finished.
	/// </summary>
	private bool CheckCharacterFinish () {
		if (m_characterSetup == false) {
			return false;
		}
		if (m_finishChecked) {
			return false;
		}
		bool isFinished = true;
		for (int i = 0; i < m_characterGrid.transform.childCount; i ++) {
			if (m_characterGrid.transform.GetChild (i).GetComponent<BattleRewardCharacter> ().finished == false) {
				isFinished = false;
			}
		}
		return isFinished;
	}




	/// <summary>
	/// All mission buttons lose their colliders so the choice is taken once.
	/// </summary>
	private void OnClickMissionBtn(GameObject go){
		//1度しか
		m_oneMoreBtn.GetComponent<BoxCollider> ().enabled = false;
		m_goToListBtn.GetComponent<BoxCollider> ().enabled = false;
		m_goNextStageBtn.GetComponent<BoxCollider> ().enabled = false;
		m_missionGoTownBtn.GetComponent<BoxCollider> ().enabled = false;
		m_goWorldMapBtn.GetComponent<BoxCollider> ().enabled = false;
		m_tutorialBtn.GetComponent<BoxCollider> ().enabled = false;
		m_goStoryBtn.GetComponent<BoxCollider> ().enabled = false;

		// The story button skips the card equip prompt.
		if (go == m_goStoryBtn) {
			GoMissionBtn (go);
			return;
		}

		bool hasAbleUHSN = false;
		int ihsn = 0;
		foreach(BattleResultPopup.CharacterData cd in m_parent.m_charList){
			// The first member that can equip a card is used for the prompt.
			if(CharacterUtil.CanEquipCard(cd.m_character.uhsn)){
				hasAbleUHSN = true;
				ihsn = cd.m_character.ihsn;
				break;
			}
		}

		if (hasAbleUHSN) {
			// Yes opens that character's card slot popup and moves on from its close callback; No
			// moves on directly.
			CommonYesNoPopup.Show(string.Empty, GetScript("BATTLE_RESULT_CAN_EQUIP"), GetScript("COMMON_YES"), GetScript("COMMON_NO"), 
			                      ()=>{popupManager.ShowCardSlotPopup(ihsn, null, delegate(GameObject obj) {
				                      GoMissionBtn(go);
			                      });}, 
			                      ()=>{GoMissionBtn(go);});
		} else {
			GoMissionBtn(go);
		}
	}
	
	/// <summary>
	/// Maps the clicked button to the matching parent navigation call.
	/// </summary>
	private void GoMissionBtn(GameObject go){
		if(go == m_oneMoreBtn){
			m_parent.OneMore();
		}else if(go == m_goToListBtn){
			m_parent.GoBack();
		}else if(go == m_goNextStageBtn){
			m_parent.GoNextMission();
		}else if(go == m_missionGoTownBtn){
			m_parent.GoTown();
		}else if(go == m_goWorldMapBtn){
			m_parent.GoWorldMap();
		}else if(go == m_goStoryBtn){
			m_parent.GoStory();
		}
	}
	
	/// <summary>
	/// The single button's collider is turned off at once so it acts on one click only.
	/// </summary>
	private void OnClickDungeonBtn(GameObject go){
		//1度しか
		m_dungeonListBtn.GetComponent<BoxCollider>().enabled = false;

		if(go == m_dungeonListBtn){
			if(m_parent.mode == PartyPopup.BattleType.Dungeon){
				// A Normal dungeon moves on to the dungeon key step; other types return to the
				// dungeon list.
				if (infoManager.infoDungeon2Map [m_parent.m_idr.idsn].dungeontype == (int)DungeonUtil.DungeonType.Normal) {
					m_parent.ShowDungeonKey();
				} else {
					m_parent.GoDungeonList();
				}
			}
			else if(m_parent.mode == PartyPopup.BattleType.Infinite){
				// In infinite mode a win continues to the infinite result and a loss goes back.
				if(m_parent.m_win){
					m_parent.ShowInfiniteResult();
				}else{
					m_parent.GoBack();
				}
			}
		}
	}

	private void OnClickPvpBtn(GameObject go){
		//1度しか
		m_pvpOkBtn.GetComponent<BoxCollider> ().enabled = false;
		
		// Every PvP result leaves the same way, through GoBack.
		m_parent.GoBack ();
	}
	
	
	
	private void OnClickLoseBtn(GameObject go){
		m_goBackBtn.GetComponent<BoxCollider>().enabled = false;
		m_goBackPvpMainBtn.GetComponent<BoxCollider>().enabled = false;
		m_enhanceBtn.GetComponent<BoxCollider>().enabled = false;
		m_gachaBtn.GetComponent<BoxCollider> ().enabled = false;

		if(go == m_goBackBtn){
			// Only Mission mode passes true to GoBack.
			m_parent.GoBack(m_parent.mode == PartyPopup.BattleType.Mission ? true : false);
		}else if(go == m_loseGoTownBtn){
			m_parent.GoTown();
		}else if(go == m_goBackPvpMainBtn){
			m_parent.GoBack();
		}else if(go == m_enhanceBtn){
			m_parent.GoEnhance();
		}else if(go == m_gachaBtn){
			m_parent.GoGacha();
		}
	}

	private void OnClick_guildOkButton (GameObject go) {
		// Returns to the previous UI with a black fade and closes the result popup from the
		// callback.
		uiManager.OpenPrevUI(UIManager.Effect.FadeBlack,
			delegate(GameObject o1) {
				m_parent.Close();
			},
		null
		);
	}

	//---tutorial---

	private void TutorialGoTown() {
		// The screen is cleared and the tutorial paused before the main UI opens; the result popup
		// is destroyed in the open callback.
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		uiManager.OpenUI (UIManager.State.Main, UIManager.Effect.FadeBlack, delegate(GameObject go) {
			popupManager.DestroyPopup(m_parent);
		},delegate(GameObject go) {
		});
	}
	private void TutorialGoWorldMap() {
		// Prepares the tutorial the same way, then takes the normal world map route.
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		GoMissionBtn (m_goWorldMapBtn);
	}
}
