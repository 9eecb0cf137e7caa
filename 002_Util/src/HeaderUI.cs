/*
 * Drives the header at the top of the screen: the player's name, main character portrait and
 * level, the stamina bar, the gold, cash and card counts, a one-line chat preview and the back
 * button. Screen changes go through PreChangeHeader, which records the next layout and slides
 * outgoing parts away. PostChangeHeader then slides in the parts that layout uses. The two share
 * m_nextState and m_nextBackBtn, so Post must follow Pre. Refresh copies values from dataManager
 * and infoManager into the labels, and animates gold and cash when they changed since the last
 * call.
 */
using System;
using UnityEngine;
using Enum;
using Info;
using Util;
using Data;
using Msg;
using Msg.User;

public class HeaderUI : BaseBehaviour {
	[SerializeField]
	private TweenPosition[] m_tweenRight = new TweenPosition[3];
	[SerializeField]
	private TweenPosition m_tweenLeft;
	[SerializeField]
	private TweenPosition m_tweenCenter;
	[SerializeField]
	private TweenPosition m_tweenBackBtn;
	[SerializeField]
	private TweenPosition m_tweenRightChat;
	[SerializeField]
	private GameObject m_centerNormal;
	[SerializeField]
	private GameObject m_centerMain;
	[SerializeField]
	private UILabel m_nameLabel;
	[SerializeField]
	private UITexture m_mainCharThumbnail;
	[SerializeField]
	private UISprite m_frame;
	[SerializeField]
	private UISprite m_lvFrame;
	[SerializeField]
	private UILabel m_mainCharLvLabel;
	[SerializeField]
	private GameObject m_mainCharBtn;
	[SerializeField]
	private GameObject m_mainCharBadge;
	[SerializeField]
	private UISlider m_staminaBar;
	[SerializeField]
	private UILabel m_staminaLabel;
	[SerializeField]
	private GameObject m_chargeStaminaBtn;
	[SerializeField]
	private UILabel[] m_goldLabel = new UILabel[2];
	[SerializeField]
	private GameObject[] m_goldBtn = new GameObject[2];
	/// <summary>
	/// -1 means nothing has been shown yet, so the first Refresh writes the gold labels directly
	/// instead of counting up from an old value.
	/// </summary>
	private int m_nOldGold = -1;
	[SerializeField]
	private UILabel[] m_cashLabel = new UILabel[2];
	[SerializeField]
	private GameObject[] m_cashBtn = new GameObject[2];
	/// <summary>
	/// Same -1 rule as m_nOldGold, for the cash labels.
	/// </summary>
	private int m_nOldCash = -1;
	[SerializeField]
	private UILabel[] m_cardLabel = new UILabel[2];
	[SerializeField]
	private GameObject[] m_cardBtn = new GameObject[2];
	[SerializeField]
	private GameObject m_chattingUIPosition = null;
	[HideInInspector]
	public GameObject ChatObj;
	[SerializeField]
	private Transform m_mainChatBg;
	[SerializeField]
	private UILabel m_mainChatLabel;
	[SerializeField]
	private Transform m_mainChatBtnPos;
	[SerializeField]
	private Transform m_battleChatBg;
	[SerializeField]
	private UILabel m_battleChatLabel;
	[SerializeField]
	private Transform m_battleChatBtnPos;

	/// <summary>
	/// Target values that SetChatSize blends the main-chat transforms and label toward as the
	/// screen gets wider; each is paired by name with the field it is applied to in that method,
	/// and the BATTLE_ set does the same for the battle chat.
	/// </summary>
	private float MAIN_CHAT_P = -97.5f;
	private float MAIN_CHAT_S = 570f;
	private float MAIN_CHAT_L_P = -372f;
	private float MAIN_CHAT_L_W = 550f;
	private float MAIN_CHAT_B_P = 253f;
	private float BATTLE_CHAT_P = -183f;
	private float BATTLE_CHAT_S = 440f;
	private float BATTLE_CHAT_L_P = -392f;
	private float BATTLE_CHAT_L_W = 420f;
	private float BATTLE_CHAT_B_P = 336f;

	[SerializeField]
	private GameObject m_backBtn;
	[SerializeField]
	private GameObject[] m_chattingBtn = new GameObject[3];
	[SerializeField]
	private GameObject[] m_headerChat = new GameObject[3];
	[SerializeField]
	private UILabel[] m_headerChatLabel = new UILabel[3];
	[SerializeField]
	private TweenAlpha[] m_headerChatTweener = new TweenAlpha[3];

	/// <summary>
	/// m_currState is the layout on screen and m_nextState the one set by PreChangeHeader;
	/// PostChangeHeader copies next into current.
	/// </summary>
	private HeaderState m_currState = HeaderState.Hide;
	private HeaderState m_nextState = HeaderState.Hide;
	private bool m_currBackBtn = false;
	private bool m_nextBackBtn = false;

	/// <summary>
	/// Set to false by HideHeader and to true by PostChangeHeader; delayed tween callbacks read it
	/// to drop a slide that a newer show or hide has overtaken.
	/// </summary>
	private bool m_showHeader;
	private int m_oldStamina;

	/// <summary>
	/// PostChangeHeader slides in left and center for Normal, left, center and the three right
	/// tweens for Main, and only the right chat tween for Battle; Hide slides nothing in.
	/// </summary>
	public enum HeaderState {
		Hide,
		Main,
		Normal,
		Battle,
	}

	public HeaderState currState { get { return m_currState; } set { m_currState = value; } }
	public HeaderState nextState { get { return m_nextState; } set { m_nextState = value; } }

	private void Awake() {
		AddOnClick(m_backBtn, OnClickBack);
		AddOnClick(m_mainCharBtn, OnClickMainChar);
		AddOnLongClick(m_mainCharBtn, OnLongClickMainChar);
		AddOnClick(m_chargeStaminaBtn, OnClickChargeStamina);
		AddOnClick(m_goldBtn[0], OnClickGold);
		AddOnClick(m_goldBtn[1], OnClickGold);
		AddOnClick(m_cashBtn[0], OnClickCash);
		AddOnClick(m_cashBtn[1], OnClickCash);
		AddOnClick(m_cardBtn[0], OnClickCard);
		AddOnClick(m_cardBtn[1], OnClickCard);
		AddOnClick(m_chattingBtn[0], OnClickChatting);
		AddOnClick(m_chattingBtn[1], OnClickChatting);
		AddOnClick(m_chattingBtn[2], OnClickChatting);

		SetInitialPosition();
		InitChattingUI();
		// An empty message clears the three one-line chat labels and restarts their fade tweens.
		ReceiveMsg(string.Empty);
		// SetChatSize runs after a five-frame delay rather than here; it reads the screen corners
		// from uiManager.
		SetTimeoutFrame(5, SetChatSize);
		SetTimer(2f, false, OnTimerPerSec);
		SetTimer(120, false, SendHeartBeat);
	}

	/// <summary>
	/// Widens the main and battle chat boxes on screens wider than the base layout. gapWidth is the
	/// width past 960 units, clamped to 0..180, and ratio moves each x, scale and line width that
	/// fraction of the way to its target. Example: corners 1050 apart give a gap of 90 and a ratio
	/// of 0.5, so a background at x -200 moves to -200 + (-97.5 + 200) * 0.5 = -148.75. It blends
	/// from the current values, so a second call would move them further.
	/// </summary>
	private void SetChatSize() {
		float originWidth = 180f;
		float gapWidth = Mathf.Clamp(uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x - 960f, 0f, originWidth);
		float ratio = gapWidth / originWidth;

		m_mainChatBg.localPosition = new Vector3(m_mainChatBg.localPosition.x + (MAIN_CHAT_P - m_mainChatBg.localPosition.x) * ratio, m_mainChatBg.localPosition.y, m_mainChatBg.localPosition.z);
		m_mainChatBg.localScale = new Vector3(m_mainChatBg.localScale.x + (MAIN_CHAT_S - m_mainChatBg.localScale.x) * ratio, m_mainChatBg.localScale.y, m_mainChatBg.localScale.z);
		m_mainChatLabel.transform.localPosition = new Vector3(m_mainChatLabel.transform.localPosition.x + (MAIN_CHAT_L_P - m_mainChatLabel.transform.localPosition.x) * ratio, m_mainChatLabel.transform.localPosition.y, m_mainChatLabel.transform.localPosition.z);
		// lineWidth is an int, so the step is floored before it is added.
		m_mainChatLabel.lineWidth += Mathf.FloorToInt((MAIN_CHAT_L_W - m_mainChatLabel.lineWidth) * ratio);
		m_mainChatBtnPos.localPosition = new Vector3(m_mainChatBtnPos.localPosition.x + (MAIN_CHAT_B_P - m_mainChatBtnPos.localPosition.x) * ratio, m_mainChatBtnPos.localPosition.y, m_mainChatBtnPos.localPosition.z);
		m_battleChatBg.localPosition = new Vector3(m_battleChatBg.localPosition.x + (BATTLE_CHAT_P - m_battleChatBg.localPosition.x) * ratio, m_battleChatBg.localPosition.y, m_battleChatBg.localPosition.z);
		m_battleChatBg.localScale = new Vector3(m_battleChatBg.localScale.x + (BATTLE_CHAT_S - m_battleChatBg.localScale.x) * ratio, m_battleChatBg.localScale.y, m_battleChatBg.localScale.z);
		m_battleChatLabel.transform.localPosition = new Vector3(m_battleChatLabel.transform.localPosition.x + (BATTLE_CHAT_L_P - m_battleChatLabel.transform.localPosition.x) * ratio, m_battleChatLabel.transform.localPosition.y, m_battleChatLabel.transform.localPosition.z);
		m_battleChatLabel.lineWidth += Mathf.FloorToInt((BATTLE_CHAT_L_W - m_battleChatLabel.lineWidth) * ratio);
		m_battleChatBtnPos.localPosition = new Vector3(m_battleChatBtnPos.localPosition.x + (BATTLE_CHAT_B_P - m_battleChatBtnPos.localPosition.x) * ratio, m_battleChatBtnPos.localPosition.y, m_battleChatBtnPos.localPosition.z);
	}

	private void OnTimerPerSec() {
		UpdateStamina();
	}

	/// <summary>
	/// Puts each tween at its from pose, the one Play(false) returns to, so nothing shows until
	/// PostChangeHeader plays it forward.
	/// </summary>
	private void SetInitialPosition() {
		m_tweenLeft.transform.localPosition = m_tweenLeft.from;
		m_tweenCenter.transform.localPosition = m_tweenCenter.from;
		m_tweenBackBtn.transform.localPosition = m_tweenBackBtn.from;
		foreach (var tween in m_tweenRight)
			tween.transform.localPosition = tween.from;
		m_tweenRightChat.transform.localPosition = m_tweenRightChat.from;
	}

	/// <summary>
	/// Loads the chat prefab under m_chattingUIPosition only when ChatObj is unset, so an object
	/// assigned from outside is kept.
	/// </summary>
	private void InitChattingUI() {
		if (!ChatObj) {
			ChatObj = PrefabManager.LoadPrefab(m_chattingUIPosition, PrefabManager.Prefab.Chatting_ChattingMainUI);
			ChatObj.name = "ChattingMainUI";
		}
	}

	public void Refresh() {
		if (!dataManager)
			return;

		SetLabelText(m_nameLabel, dataManager.myUser.nick);
		// Stamina, portrait, frame colour and badge share one try block. An error there, such as a
		// failed lookup in infoCharacterMap, is logged, and the currency and card labels below are
		// still updated.
		try {
			UpdateStamina();

			var mainUSN = CharacterUtil.GetMainCharacter();
			var infoChar = infoManager.infoCharacterMap[mainUSN.ihsn];
			SetCharThumb(m_mainCharThumbnail, infoChar, null);
			m_mainCharLvLabel.text = mainUSN.level.ToString();

			// The frame and level frame take one of four colours by arena_iagsn in groups of three
			// (1-3, 4-6, 7-9, 10-12); any other value, 0 included, keeps the default colour set
			// here.
			Color frameColor = new Color32(239, 209, 79, 255);
			if (0 < dataManager.myUser.arena_iagsn && dataManager.myUser.arena_iagsn <= 3) frameColor = new Color32(0, 255, 255, 255);
			else if (3 < dataManager.myUser.arena_iagsn && dataManager.myUser.arena_iagsn <= 6) frameColor = new Color32(249, 182, 0, 255);
			else if (6 < dataManager.myUser.arena_iagsn && dataManager.myUser.arena_iagsn <= 9) frameColor = new Color32(186, 186, 186, 255);
			else if (9 < dataManager.myUser.arena_iagsn && dataManager.myUser.arena_iagsn <= 12) frameColor = new Color32(244, 146, 99, 255);
			m_frame.color = frameColor;
			m_lvFrame.color = frameColor;

			var equip_slot = CharacterUtil.GetCardSlot(mainUSN);
			m_mainCharBadge.SetActive(CharacterUtil.CanEquipCard(mainUSN.uhsn));
		}
		catch (Exception e) {
			Debug.LogWarning(e.Message + "\n" + e.StackTrace);
		}

		try {
			for (int i = 0; i < 2; i++) {
				// Sets the number directly on the first call or when it is unchanged; otherwise
				// NumberIncreaseCtrl counts the label from the old value to the new one over 0.4
				// seconds, with a sound.
				if (m_nOldGold == dataManager.myUser.gold || m_nOldGold == -1) {
					SetLabelText(m_goldLabel[i], FormatScript(Script.FORMAT_NUMBER, dataManager.myUser.gold));
				}
				else {
					NumberIncreaseCtrl.GO(m_goldLabel[i], m_nOldGold, dataManager.myUser.gold, 0.4f);
					audioManager.PlaySE(AudioManager.SE_SOUND.ui_gold);
				}


				if (m_nOldCash == dataManager.myUser.cash || m_nOldCash == -1) {
					SetLabelText(m_cashLabel[i], FormatScript(Script.FORMAT_NUMBER, dataManager.myUser.cash));
				}
				else {
					NumberIncreaseCtrl.GO(m_cashLabel[i], m_nOldCash, dataManager.myUser.cash, 0.4f);
					audioManager.PlaySE(AudioManager.SE_SOUND.ui_soulstone);
				}
			}

			// Stored after the loop so both labels of each pair compare against the same previous
			// value.
			m_nOldGold = dataManager.myUser.gold;
			m_nOldCash = dataManager.myUser.cash;

			for (int i = 0; i < 2; i++) {
				// While CardUtil.IsExceedCard is true, the card count pulses through its
				// TweenColor; otherwise the tween is stopped and the colour reset to white so it
				// does not stay mid-pulse.
				SetLabelText(m_cardLabel[i], FormatScript("COMMON_UNIT_CARD", CardUtil.GetMyCardCnt().ToString()));

				if (CardUtil.IsExceedCard()) {
					m_cardLabel[i].GetComponent<TweenColor>().Play(true);
				}
				else {
					m_cardLabel[i].GetComponent<TweenColor>().enabled = false;
					m_cardLabel[i].color = Color.white;
				}
			}
		}
		catch (Exception e) {
			Debug.LogWarning(e.Message);
		}
	}

	/// <summary>
	/// Called from Refresh and from the timer started in Awake. A stamina_max of 0 returns early,
	/// before the division below. The bar is current over maximum: 30 of 60 gives 0.5.
	/// </summary>
	private void UpdateStamina() {
		if (dataManager.myUser.stamina_max == 0)
			return;
		
		float curStamina = UserUtil.GetCurrentStamina();
		float slider = curStamina / dataManager.myUser.stamina_max;

		m_staminaLabel.text = curStamina + "/" + dataManager.myUser.stamina_max;
		m_staminaBar.sliderValue = slider;

		// Below maximum the label fades out and, one second later, shows
		// UserUtil.GetNextStaminaTimeString and fades back in; at maximum the fade stops and the
		// label stays fully visible.
		if ((int)curStamina == dataManager.myUser.stamina_max) {
			m_staminaLabel.GetComponent<TweenAlpha>().enabled = false;
			m_staminaLabel.alpha = 1;
		} else {
			m_staminaLabel.GetComponent<TweenAlpha>().Play(true);
			SetTimeout(1f, delegate() {
				m_staminaLabel.text = UserUtil.GetNextStaminaTimeString();
				m_staminaLabel.GetComponent<TweenAlpha>().Play(false);
			});
		}

        // Runs the bar effect when the whole-number stamina changes and has reached the maximum;
        // m_oldStamina starts at 0, so a first update with full stamina also runs it.
        if ((int)curStamina != m_oldStamina)
        {
            if ((int)curStamina == dataManager.myUser.stamina_max)
                PrefabManager.LoadUIEffect(m_staminaBar.gameObject, PrefabManager.UIEffect.Common_StaminaFullEffect);
            m_oldStamina = (int)curStamina;
        }
	}

	/// <summary>
	/// Picks the way back by uiManager.currentState. On the dungeon entrance screen
	/// DungeonEntranceUI handles it: with isSelectCategory set the screen is left, in the infinite
	/// view the select box returns, and otherwise the list popup reopens for the current category
	/// and id. If that child object is missing, nothing happens. The listed states use AnimateEach,
	/// the world map uses Cloud, and every other state uses OpenPrevUI's default.
	/// </summary>
	public void OnClickBack(GameObject go) {
		if (uiManager.currentState == UIManager.State.DungeonEntrance) {
			Transform temp = uiManager.uiPanel.transform.FindChild("DungeonEntranceUI");
			if (temp != null && temp.GetComponent<DungeonEntranceUI>() != null) {
				DungeonEntranceUI ents = temp.GetComponent<DungeonEntranceUI>();
				if (ents.isSelectCategory)
					uiManager.OpenPrevUI (UIManager.Effect.Cloud);
				else if (ents.isInfinite) {
					ents.ShowInfiniteDungeon(false);
					ents.ShowSelectBox (true);
				} else {
					ents.ShowListPopup (ents.category, ents.id.idsn, false, false);
				}
			}
		}
		else if (uiManager.currentState == UIManager.State.WorldMap) {
			uiManager.OpenPrevUI(UIManager.Effect.Cloud);
		}
		else if (uiManager.currentState == UIManager.State.PvPMain
			|| uiManager.currentState == UIManager.State.GachaMain
			|| uiManager.currentState == UIManager.State.CardComposition
			|| uiManager.currentState == UIManager.State.Guild
			|| uiManager.currentState == UIManager.State.CharacterMain) {
			uiManager.OpenPrevUI(UIManager.Effect.AnimateEach);
		}
		else
			uiManager.OpenPrevUI();
	}

	private void OnClickMainChar(GameObject go) {
		popupManager.ShowCardSlotPopup(CharacterUtil.GetMainCharacter().ihsn, null, null);
	}

	/// <summary>
	/// A long press does the same as a click.
	/// </summary>
	private void OnLongClickMainChar(GameObject go) {
		OnClickMainChar(go);
	}

	/// <summary>
	/// At or above maximum stamina only a message popup opens; below it the charge popup opens.
	/// </summary>
	private void OnClickChargeStamina(GameObject go) {
		if (UserUtil.GetCurrentStamina() >= dataManager.myUser.stamina_max) {
			CommonOkPopup.Show(null, GetScript("STAMINA_CHARGE_MAX"));
		} else {
			StaminaChargePopup.Show(null, GetScript("STAMINA_CHARGE_HEADER"));
		}
	}

	private void OnClickGold(GameObject go) {
		ShopMainPopup.Show(ShopCategory.ChargeGold);
	}

	private void OnClickCash(GameObject go) {
		ShopMainPopup.Show(ShopCategory.ChargeCash);
	}

	private void OnClickCard(GameObject go) {
		GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardList);
		obj.GetComponent<CardListPopup>().ShowSellCardList();
	}

	private void OnClickChatting(GameObject go) {
		ToggleChattingUI();
	}

	/// <summary>
	/// Does nothing without a chat object or its ChattingMainUI; otherwise shows or hides by
	/// IsExtend.
	/// </summary>
	public void ToggleChattingUI() {
		if (!ChatObj) return;
		var main = ChatObj.GetComponent<ChattingMainUI>();
		if (!main) return;
		if (main.IsExtend) HideChattingUI();
		else ShowChattingUI();
	}

	/// <summary>
	/// Returns false and changes nothing when the chat UI is missing or already extended. Otherwise
	/// it extends the chat, sets all three chat buttons to the on sprite and hides the one-line
	/// previews.
	/// </summary>
	public bool ShowChattingUI() {
		if (!ChatObj) return false;
		var main = ChatObj.GetComponent<ChattingMainUI>();
		if (!main) return false;
		if (main.IsExtend) return false;

		main.ChangeChatMode();
		if (m_chattingBtn[0].GetComponent<UIImageButton>() != null) m_chattingBtn[0].GetComponent<UIImageButton>().normalSprite = "btn_chat_on";
		if (m_chattingBtn[1].GetComponent<UIImageButton>() != null) m_chattingBtn[1].GetComponent<UIImageButton>().normalSprite = "btn_chat_on";
		if (m_chattingBtn[2].GetComponent<UIImageButton>() != null) m_chattingBtn[2].GetComponent<UIImageButton>().normalSprite = "btn_chat_on";

		m_headerChat[0].SetActive(false);
		m_headerChat[1].SetActive(false);
		m_headerChat[2].SetActive(false);

		// Turning each UIImageButton off and on makes NGUI re-apply its sprites, so the new
		// normalSprite shows at once.
		m_chattingBtn[0].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[0].GetComponent<UIImageButton>().isEnabled = true;
		m_chattingBtn[1].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[1].GetComponent<UIImageButton>().isEnabled = true;
		m_chattingBtn[2].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[2].GetComponent<UIImageButton>().isEnabled = true;

		return true;
    }

	/// <summary>
	/// Mirror of ShowChattingUI: acts only when the chat is extended, and restores the previews and
	/// the off sprites.
	/// </summary>
	public bool HideChattingUI() {
		if (!ChatObj) return false;
		var main = ChatObj.GetComponent<ChattingMainUI>();
		if (!main) return false;
		if (!main.IsExtend) return false;

		main.ChangeChatMode();
		if (m_chattingBtn[0].GetComponent<UIImageButton>() != null) m_chattingBtn[0].GetComponent<UIImageButton>().normalSprite = "btn_chat_off";
		if (m_chattingBtn[1].GetComponent<UIImageButton>() != null) m_chattingBtn[1].GetComponent<UIImageButton>().normalSprite = "btn_chat_off";
		if (m_chattingBtn[2].GetComponent<UIImageButton>() != null) m_chattingBtn[2].GetComponent<UIImageButton>().normalSprite = "btn_chat_off";

		m_headerChat[0].SetActive(true);
		m_headerChat[1].SetActive(true);
		m_headerChat[2].SetActive(true);

		m_chattingBtn[0].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[0].GetComponent<UIImageButton>().isEnabled = true;
		m_chattingBtn[1].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[1].GetComponent<UIImageButton>().isEnabled = true;
		m_chattingBtn[2].GetComponent<UIImageButton>().isEnabled = false;
		m_chattingBtn[2].GetComponent<UIImageButton>().isEnabled = true;

		return true;
	}

	/// <summary>
	/// First half of a header change. The back button slides out only when it is shown now and the
	/// next screen has none; the rest is hidden only when the layout changes. PostChangeHeader does
	/// the matching slide in.
	/// </summary>
	public void PreChangeHeader(bool nextBackBtn, HeaderState nextState) {
		m_nextBackBtn = nextBackBtn;
		m_nextState = nextState;

		if (m_currBackBtn && !m_nextBackBtn) {
			m_tweenBackBtn.Play(false);
		}

		if (m_currState != m_nextState) {
			HideHeader();
		}
	}

	public void HideHeader() {
		m_showHeader = false;
		m_tweenLeft.Play(false);
		m_tweenCenter.Play(false);
		// The right tweens leave from index 2 down to 0 at delays of 0, 0.05 and 0.1 seconds. Each
		// callback checks again and skips its slide if PostChangeHeader has set m_showHeader
		// since, unless the current state is Hide.
		for (int i = 2; i >= 0; i--) {
			// index copies i so each delayed delegate keeps its own value instead of the shared
			// loop variable.
			int index = i;
			SetTimeout(0.05f * (2 - i), delegate() {
				if (m_showHeader == false || m_currState == HeaderState.Hide) {
					m_tweenRight[index].Play(false);
				}
			});
		}
		m_tweenRightChat.Play(false);
	}

	/// <summary>
	/// Second half of a header change. The back button is handled even when the layout is
	/// unchanged, and m_currBackBtn is stored before the early return so the next PreChangeHeader
	/// compares against it.
	/// </summary>
	public void PostChangeHeader() {
		m_showHeader = true;
		if (m_nextBackBtn && !m_currBackBtn) {
			m_tweenBackBtn.Play(true);
		}
		m_currBackBtn = m_nextBackBtn;

		if (m_nextState == m_currState)
			return;

		m_centerNormal.SetActive(m_nextState == HeaderState.Normal);
		m_centerMain.SetActive(m_nextState == HeaderState.Main);

		if (m_nextState == HeaderState.Normal) {
			m_tweenLeft.Play(true);
			m_tweenCenter.Play(true);
		}
		else if (m_nextState == HeaderState.Main) {
			m_tweenLeft.Play(true);
			m_tweenCenter.Play(true);
			// Slides right tweens 0 to 2 in at 0, 0.05 and 0.1 seconds, each only if no HideHeader
			// has run in between.
			for (int i = 0; i <= 2; i++) {
				int index = i;
				SetTimeout(0.05f * i, delegate() {
					if (m_showHeader == true) {
						m_tweenRight[index].Play(true);
					}
				});
			}
		}
		else if (m_nextState == HeaderState.Battle) {
			m_tweenRightChat.Play(true);
		}
		// Recorded last, so a later PreChangeHeader with the same state skips HideHeader.
		m_currState = m_nextState;
	}

	/// <summary>
	/// Puts msg on all three preview labels. If processedText, with newlines, spaces and symbols
	/// removed, differs from msg treated the same way, the label has cut the text. The label then
	/// drops the last two characters of what fits and adds an ellipsis: "Hello wor" becomes "Hello
	/// w...". Each label is then set to white and the fades restart.
	/// </summary>
	public void ReceiveMsg(string msg) {
		for (int i = 0; i < 3; i++) {
			m_headerChatLabel[i].text = msg;
			if (NGUITools.StripSymbols(m_headerChatLabel[i].processedText.Replace("\n", string.Empty).Replace(" ", string.Empty)) != NGUITools.StripSymbols(msg.Replace("\n", string.Empty).Replace(" ", string.Empty))) {
				m_headerChatLabel[i].text = m_headerChatLabel[i].processedText.Substring(0, m_headerChatLabel[i].processedText.Length - 2).Trim() + "...";
			}
			m_headerChatLabel[i].color = Color.white;
			StartLineChatTween();
		}
	}

	/// <summary>
	/// Reset comes before Play(true) so each fade starts from its beginning, even if it was running
	/// or had finished.
	/// </summary>
	public void StartLineChatTween() {
		for (int i = 0; i < 3; i++) {
			m_headerChatTweener[i].Reset();
			m_headerChatTweener[i].Play(true);
		}
	}

	/// <summary>
	/// Sends ReqAliveCheck without waiting for an answer, and only once the user has a USN above 0.
	/// </summary>
	private void SendHeartBeat() {
		if (dataManager.GetUSN() > 0) {
			var req = new ReqAliveCheck();
			dataManager.RequestNoAns(req);
		}
	}

	/// <summary>
	/// Tutorial steps: each clears the tutorial screen, pauses the tutorial and then does what the
	/// matching header button does.
	/// </summary>
	private void TutorialBack() {
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.AnimateEach);
	}

	private void TutorialHeroPortrait() {
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		OnClickMainChar(m_mainCharBtn);
	}

	private void TutorialCardList() {
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		OnClickCard(m_cardBtn[0]);
	}
}
