/*
 * Shows a purchase choice with up to two price buttons, gold and cash, and reports the player's
 * pick through a caller-supplied delegate. A caller gets the popup and then calls one of the
 * public Buy or Create methods. Each of these stores the callback (and the target sn where it has
 * one), writes the message label and passes prices to SetButton. SetButton turns on the buttons
 * whose price applies, shows a zero-price gold button when none does, and centers a lone button. A
 * gold or cash click invokes the stored delegate with the sn and chosen currency and then asks
 * popupManager to destroy the popup; close destroys it without calling back.
 */
using UnityEngine;


public class CommonBuyPopup : PopupObject {
	/// <summary>
	/// Receives the sn stored by the init method and the currency whose button was clicked.
	/// </summary>
	public delegate void OnSelectMoneyType(int sn, Enum.MoneyType moneyType);
	
	//====================================================================================================
	// field
	//----------------------------------------------------------------------------------------------------

	[SerializeField] private GameObject m_goldBtn = null;			//[필수연결] 골드구매버튼
	[SerializeField] private GameObject m_cashBtn = null;			//[필수연결] 캐시구매버튼
	[SerializeField] private GameObject m_closeBtn = null;			//[필수연결] 닫기버튼

	[SerializeField] private UILabel m_goldLabel = null;			//[필수연결] 골드가격라벨
	[SerializeField] private UILabel m_cashLabel = null;			//[필수연결] 캐시가격라벨
	[SerializeField] private UILabel m_buyMsgLabel = null;			//[필수연결] 구매메시지 라벨

	private OnSelectMoneyType m_func = null;						//화폐유형 선택 후 콜백함수(외부설정, 공용함수로 만들어 쓰기 떄문에 동적할당)
	private int m_sn = 0;											//구매 대상 sn(장비sn, 영웅sn, 상점sn..)


	//====================================================================================================
	#region MonoBehaviour method
	//----------------------------------------------------------------------------------------------------
	private void Awake() {
		AddOnClick(m_goldBtn, OnClickGold);
		AddOnClick(m_cashBtn, OnClickCash);
		AddOnClick(m_closeBtn, OnClickClose);

		// Both price buttons start hidden, so only the ones SetButton enables later appear.
		m_goldBtn.SetActive(false);
		m_cashBtn.SetActive(false);
	}
	//----------------------------------------------------------------------------------------------------
	private void Start() {
		ShowPopup();
	}
	#endregion

	#region event
	//----------------------------------------------------------------------------------------------------
	// @ 버튼 바인딩 콜백
	//----------------------------------------------------------------------------------------------------

	// @ 닫기버튼을 클릭하면 호출됨
	private void OnClickClose(GameObject go) {
		// Closing destroys the popup without invoking m_func, so the caller gets no callback when
		// the player backs out.
		popupManager.DestroyPopup(gameObject);
	}

	// @ 골드버튼을 클릭하면 호출됨
	private void OnClickGold(GameObject go) {
		// m_func stays null if no init method ran; the popup is destroyed either way.
		if (m_func != null) {
			m_func(m_sn, Enum.MoneyType.Gold);
		}
		popupManager.DestroyPopup(gameObject);
	}

	// @ 캐시버튼을 누를 때 호출됨
	private void OnClickCash(GameObject go) {
		if (m_func != null) {
			m_func(m_sn, Enum.MoneyType.Cash);
		}
		popupManager.DestroyPopup(gameObject);
	}
	#endregion

	#region public method
	//----------------------------------------------------------------------------------------------------
	// @ 팝업 정의별 초기화 메서드
	//----------------------------------------------------------------------------------------------------

	// @ 캐릭터 해금 팝업 초기화
	public void BuyCharacter(Info.InfoCharacter infoChar, OnSelectMoneyType func) {
		// Maps the character's sn to its hero record through infoManager.infoHeroMap and reuses
		// the hero overload.
		Info.InfoHero2 infoHero = infoManager.infoHeroMap[infoChar.sn];
		BuyCharacter(infoHero, func);
	}

	// @ 캐릭터 해금 팝업 초기화
	public void BuyCharacter(Info.InfoHero2 infoHero, OnSelectMoneyType func) {
		// The callback later receives this ihsn, not the character sn.
		m_sn = infoHero.ihsn;
		m_func = func;

		Info.InfoCharacter infoCharacter = infoManager.infoCharacterMap[infoHero.icsn];

		// When GetCharacter is true for the hero's ihgsn, the message uses the upgrade script with
		// GetEuRo. Otherwise it uses the buy script with GetEuL. Both are given the character name
		// and that helper's result for the name.
		if (Util.HeroUtil.GetCharacter(infoHero.ihgsn)) {
			m_buyMsgLabel.text = FormatScript(GetScript("CHARACTER_MAIN_UPGRADE_MSG"), infoCharacter.name, Util.HangleUtil.GetEuRo(infoCharacter.name));
		} else {
			m_buyMsgLabel.text = FormatScript(GetScript("CHARACTER_MAIN_BUY_MSG"), infoCharacter.name, Util.HangleUtil.GetEuL(infoCharacter.name));
		}

		// A price is read only when its currency is allowed; a disallowed currency passes false
		// with 0, so SetButton leaves that button hidden.
		bool					canGold		= Util.HeroUtil.CanUnlockByGold(infoHero);
		int						goldCost	= canGold ? Util.HeroUtil.GetGoldPrice(infoHero) : 0;
		bool					canCash		= Util.HeroUtil.CanUnlockByCash(infoHero);
		int						cashCost	= canCash ? Util.HeroUtil.GetSoulstonePrice(infoHero) : 0;
		SetButton(canGold, goldCost, canCash, cashCost);
	}

	// @ 상점(소모품) 구매 팝업 초기화
	public void BuyItem(Info.InfoShop infoShop, OnSelectMoneyType func) {
		m_sn = infoShop.issn;
		m_func = func;
		
		// The shop title fills the SHOP_BUY format, and a price of 0 in either currency hides that
		// button through the int SetButton overload.
		m_buyMsgLabel.text = FormatScript("SHOP_BUY", infoShop.title);
		SetButton(infoShop.price_gold, infoShop.price_cash);
	}

	// @ 버튼 셋업
	private void SetButton(int goldCost, int cashCost) {
		// A price counts as available only when above 0. For example, gold 0 and cash 300 shows
		// just the cash button, labeled Currency(300) and centered.
		SetButton((goldCost > 0), goldCost, (cashCost > 0), cashCost);
	}

	// @ 버튼 셋업
	private void SetButton(bool canGold, int goldCost, bool canCash, int cashCost) {
		// Counts enabled buttons for the zero-price fallback and the centering below.
		int buttonCount = 0;

		if(canCash) {
			SetLabelText(m_cashLabel, Util.Formatter.Currency(cashCost));
			m_cashBtn.SetActive(true);
			++buttonCount;
		}

		if(canGold) {
			SetLabelText(m_goldLabel, Util.Formatter.Currency(goldCost));
			m_goldBtn.SetActive(true);
			++buttonCount;
		}

		// With no usable price, the gold button is still shown with a 0 label, so the player can
		// confirm and the callback gets MoneyType.Gold; setting canGold lets the centering step
		// pick it.
		if (buttonCount == 0) {
			canGold = true;
			SetLabelText(m_goldLabel, 0);
			m_goldBtn.SetActive(true);
			++buttonCount;
		}

		// 버튼이 하나일 경우 가운데배치
		if (buttonCount == 1) {
			// Centering only sets local x to 0 and keeps y and z; nothing here moves a button
			// back.
			if (canCash) {
				Vector3 localPos = m_cashBtn.transform.localPosition;
				localPos.x = 0.0f;
				m_cashBtn.transform.localPosition = localPos;
			} else if (canGold) {
				Vector3 localPos = m_goldBtn.transform.localPosition;
				localPos.x = 0.0f;
				m_goldBtn.transform.localPosition = localPos;
			}
		}
	}

	// @ 던전 패스키 구매
	public void BuyDungeonKey(OnSelectMoneyType func) {
		// m_sn is not assigned here, so the callback receives whatever m_sn already holds, 0 on a
		// fresh popup.
		m_func = func;
		m_buyMsgLabel.text = GetScript("DUNGEON_KEY_BUY");
		SetDungeonKeyButton(Util.DungeonUtil.GetKeyPrice(), Util.DungeonUtil.GetKeyPriceType());
	}

	// @ 던젼 키 구매버튼 셋업
	private void SetDungeonKeyButton(int price, string moneyType) {
		//골드
		if (moneyType == "GOLD") {
			// Only the exact string "GOLD" reaches here; any other value, null included, puts the
			// price on the cash button.
			SetButton(price, 0);
		}
		//캐시
		else {
			SetButton(0, price);
		}
	}

	// @ 문벌생성
	public void CreateGuild(OnSelectMoneyType func) {
		m_func = func;
		m_buyMsgLabel.text = GetScript("GUILD_CREATE_POPUP_LABEL");
		// Guild creation offers gold only, at infoGame.guildCostGold; a cost of 0 brings up the
		// zero-price gold fallback.
		SetButton(infoManager.infoGame.guildCostGold, 0);
	}

	// @ 길드재표 구매
	public void BuyGticket(OnSelectMoneyType func) {
		m_func = func;
		int							gticket_buycnt	= dataManager.myGuildUser.gticket_buycnt;
		// The price depends on how many tickets the guild user has already bought, and the same
		// count fills the message; only the cash button is offered.
		int							gticket_price	= Util.GuildUtil.GetTicketPrice(gticket_buycnt);
		m_buyMsgLabel.text = FormatScript("GUILD_BATTLE_BUY_GTICKET", gticket_buycnt);
		SetButton(0, gticket_price);
	}

	// @ 길드 버프 구매
	public void BuyGuildBuff(int price, string msg, OnSelectMoneyType func) {
		m_func = func;
		m_buyMsgLabel.text = msg;
		// The caller supplies the finished message and a gold-only price.
		SetButton(price, 0);
	}

	// @ 코스튬 구매
	public void BuyCostume(Info.InfoHero2 ih, Enum.MoneyType moneyType, OnSelectMoneyType func) {
		m_func = func;

		// 마을에 있을 경우
		if (Util.HeroUtil.GetCharacter(ih.ihgsn)) {
			m_buyMsgLabel.text = FormatScript("COSTUME_BUY_MSG", infoManager.infoCharacterMap[ih.icsn].name);
		}
		// 마을에 없을 경우
		else {
			Info.InfoCharacter			infoCharacter	= infoManager.infoCharacterMap[ih.icsn];
			m_buyMsgLabel.text = FormatScript(GetScript("CHARACTER_MAIN_BUY_MSG"), infoCharacter.name, Util.HangleUtil.GetEuL(infoCharacter.name));
		}

		// Only the price for the requested moneyType is passed and the other is 0, so one centered
		// button shows. If the hero's price in that currency is 0, the zero-price gold fallback
		// appears instead.
		int							gold			= (moneyType == Enum.MoneyType.Gold) ? ih.gold_price : 0;
		int							soulstone = (moneyType == Enum.MoneyType.Cash) ? ih.soulstone_price : 0;
		SetButton(gold, soulstone);
	}

	// @ 튜토리얼 전용 영웅영입 구매버튼에 대한 콜백
	private void TutorialBuyHero() {
		// 터치 이팩트를 꺼준다
		tutorialManager.ClearScreen();

		// 콜백
		if (m_func != null) {
			// After the tutorial screen is cleared, this follows the same callback and destroy
			// steps as a gold click, always with MoneyType.Gold.
			m_func(m_sn, Enum.MoneyType.Gold);
		}

		popupManager.DestroyPopup(gameObject);
	}
	#endregion
}
