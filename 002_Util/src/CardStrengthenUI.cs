/*
 * Drives a card strengthen screen. The player first picks a B card from a shared
 * CompositionCardList, then an M card. The screen shows the success rates, the accumulated bonus
 * ratio and the gold cost, and sends ReqCardStrengthen when the player confirms. The selection
 * lives in m_bCard and m_mCard, and every change to it runs the same chain (SetHelpLabel, SetInfo,
 * SetButton, SetCardList) so labels, buttons and the list stay consistent. ShowUI must run before
 * any other entry point, because it creates the two CardUI instances that the other methods
 * dereference. On a server reply, gold and the local card map are updated first, and then a result
 * popup opens whose callback rebuilds the screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Enum;
using Msg.Card;
using Info;
using Data;
using Util;

public class CardStrengthenUI : BaseBehaviour
{
	[SerializeField] private GameObject m_bCardBg;
	[SerializeField] private GameObject m_bCardPosition;
	
	[SerializeField] private GameObject m_mCardBg;
	[SerializeField] private GameObject m_mCardPosition;
	[SerializeField] private GameObject m_mCardHelp;
	
	[SerializeField] private UILabel m_failAddRateLabel;
	[SerializeField] private UILabel m_baseRateLabel;
	[SerializeField] private GameObject m_baseRateBtn;
	
	[SerializeField] private UILabel m_addRateLabel;
	[SerializeField] private UILabel m_goldLabel;
	
	[SerializeField] private GameObject m_strengthenBtn;
	[SerializeField] private GameObject m_resetBtn;
	
	[SerializeField] private CompositionCardList m_cardList;
	
	private CardUI m_bCardUI;
	private CardUI m_mCardUI;
	
	/// <summary>
	/// Guards the one-time prefab loading in ShowUI, so reopening the screen reuses the two CardUI
	/// instances instead of loading new ones.
	/// </summary>
	private bool m_inited = false;
	
	private Card m_bCard;
	private Card m_mCard;
	/// <summary>
	/// Info id of the selected M card, kept so that another card of the same kind can be reselected
	/// after a strengthen consumes the current one; 0 when no M card is chosen.
	/// </summary>
	private int m_mCardICSN;
	
	/// <summary>
	/// Computed in SetInfo and reused by OnClickStrengthen for its gold check; stays 0 while no B
	/// card is selected.
	/// </summary>
	private int m_strengthenPrice;
	
	/// <summary>
	/// True once the list has been shown in that mode since the last ShowUI; SetCardList passes the
	/// negation as the list's refresh flag, so only the first display per mode scrolls to the top.
	/// </summary>
	private bool m_initBList = false;
	private bool m_initMList = false;
	
	/// <summary>
	/// Both a short press and a long press on a card slot open the info popup for the card in that
	/// slot.
	/// </summary>
	private void Awake()
	{
		AddOnClick(m_strengthenBtn, OnClickStrengthen);
		AddOnClick(m_resetBtn, OnClickReset);
		
		AddOnClick(m_bCardPosition, OnClickBCardInfo);
		AddOnLongClick(m_bCardPosition, OnClickBCardInfo);
		
		AddOnClick(m_mCardPosition, OnClickMCardInfo);
		AddOnLongClick(m_mCardPosition, OnClickMCardInfo);
	}
	
	private void OnClickReset(GameObject go)
	{
		InitUI();
	}
	
	/// <summary>
	/// Prefabs are loaded at scale 0.34 only on the first show; every show clears the list flags
	/// and both selections.
	/// </summary>
	public void ShowUI()
	{
		if (m_inited == false)
		{
			if (m_bCardUI == null)
			{
				m_bCardUI = PrefabManager.LoadPrefab(m_bCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
				m_bCardUI.GetComponent<CardUI>().InitCardUI(0.34f, "StrengthenBCardUI");
			}
			
			if (m_mCardUI == null)
			{
				m_mCardUI = PrefabManager.LoadPrefab(m_mCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
				m_mCardUI.GetComponent<CardUI>().InitCardUI(0.34f, "StrengthenMCardUI");
			}
			
			m_inited = true;
		}
		
		m_initBList = false;
		m_initMList = false;
		InitUI();
	}
	
	/// <summary>
	/// The B card must be cleared before SetCardList runs, because SetCardList picks the list mode
	/// from whether m_bCard is null.
	/// </summary>
	private void InitUI()
	{
		InitBCard();
		InitMCard();
		
		SetHelpLabel();
		SetInfo();
		SetButton();
		SetCardList(true);
	}
	
	private void InitBCard()
	{
		m_bCard = null;
		
		m_bCardUI.HideCardUI();
		m_bCardBg.SetActive(true);
		// Assumes this object sits under a CardCompositionUI; the parent's B info button is hidden
		// while no B card is selected.
		NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(false);
	}
	
	/// <summary>
	/// Clears only the M selection and its slot; callers run the refresh chain themselves
	/// afterwards.
	/// </summary>
	private void InitMCard()
	{
		m_mCard = null;
		m_mCardICSN = 0;
		
		m_mCardUI.HideCardUI();
		m_mCardBg.SetActive(true);
	}
	
	private void SetHelpLabel()
	{
		// The help prompt appears only in the step between choosing a B card and choosing an M
		// card.
		m_mCardHelp.SetActive(m_bCard != null && m_mCard == null);
	}
	
	private void SetInfo()
	{
		int successAddRate = 0;
		int successRate = 0;
		// Both rates are fetched only when both cards are set; otherwise the labels show 0.
		if (m_bCard != null && m_mCard != null)
		{
			successAddRate = CompositionUtil.GetStrengthenAddSuccessRate(m_bCard.ucsn, m_mCard.ucsn);
			successRate = CompositionUtil.GetStrengthenBaseSuccessRate(m_bCard.ucsn, m_mCard.ucsn);
		}
		
		m_failAddRateLabel.text = FormatScript("COMPOSITION_FAIL_ADD_RATE", successAddRate.ToString());
		
		// 카드 강화 추가 버프
		InfoHeroGroup cardBuff = HeroUtil.GetIHGByCode(HeroUtil.HERO_BUFF_CODE.CARD_STRENGTHEN_RATIO);
		// With a buff and a positive base rate, the label shows the sum: a base of 30 and a
		// buy_buff_val of 10 display "40%", and the tooltip reads "(30% + 10%)". The tooltip text
		// is captured at this call.
		if (cardBuff != null && successRate > 0)
		{
			int addValue = cardBuff.buy_buff_val;
			string btnTitle = FormatScript("CHARACTER_MAIN_HAVE_BUFF_TITLE", cardBuff.title);
			string btnContent = cardBuff.buy_buff_text + "\n(" + successRate + "% + " + addValue + "%)";
			
			m_baseRateLabel.text = (successRate + addValue).ToString() + "%";
			m_baseRateBtn.GetComponent<BoxCollider>().enabled = true;
			m_baseRateLabel.color = new Color(0.61960787f, 0.87058824f, 0.18431373f, 1f);
			AddOnClick(m_baseRateBtn, (GameObject go) => {
				uiManager.toolTipUI.ShowCommonToolTip(btnTitle, string.Empty, btnContent);
			});
		}
		else 
		{
			m_baseRateLabel.text = successRate.ToString() + "%";
			m_baseRateBtn.GetComponent<BoxCollider>().enabled = false;
			m_baseRateLabel.color = Color.white;
		}
		
		int strengthenRatio = 0;
		if (m_bCard != null)
		{
			// cs_ratio is the value OnComposeEnd stores: next_success_add_ratio after a failure,
			// and 0 after a success.
			strengthenRatio = m_bCard.cs_ratio;
		}
		m_addRateLabel.text = strengthenRatio.ToString() + "%";
		
		if(m_bCard != null)
		{
			m_strengthenPrice = Util.CompositionUtil.GetStrengthenCost(m_bCard);
		}else
		{
			m_strengthenPrice = 0;
		}		
		m_goldLabel.text = Util.Formatter.Currency(m_strengthenPrice);
		
		// This only flashes the cost label; the blocking gold check is repeated in
		// OnClickStrengthen. The colour is reset to white when the tween is disabled, so a
		// leftover tint does not remain.
		if(dataManager.myUser.gold < m_strengthenPrice)
		{
			m_goldLabel.GetComponent<TweenColor>().enabled = true;
		}else
		{
			m_goldLabel.GetComponent<TweenColor>().enabled = false;
			m_goldLabel.color = Color.white;
		}
	}
	
	private void SetButton()
	{
		// Strengthening needs both cards, while reset only needs a B card to have something to
		// clear.
		m_strengthenBtn.GetComponent<UIButton>().isEnabled = (m_bCard != null && m_mCard != null);
		m_resetBtn.GetComponent<UIButton>().isEnabled = (m_bCard != null);
	}
	
	/// <summary>
	/// With no B card, the list offers B candidates. Once a B card is chosen, the list switches to
	/// M mode and receives the B card's ucsn, plus the chosen M card as the highlighted selection.
	/// </summary>
	private void SetCardList(bool refreshList)
	{
		List<Card> cList = new List<Card>();
		if (m_mCard != null)
		{
			cList.Add(m_mCard);
		}
		
		if (m_bCard == null)
		{
			m_cardList.SetCardList(GetScript("COMPOSITION_SELECT_BASE"), Enum.CSP_MODE.CSP_BASECARD_STRENG, !m_initBList, m_bCard == null ? 0 : m_bCard.ucsn, cList, OnClickBCard);
			m_initBList = true;
		}
		else
		{
			m_cardList.SetCardList(GetScript("COMPOSITION_SELECT_M"), Enum.CSP_MODE.CSP_MCARD_STRENG, !m_initMList, m_bCard == null ? 0 : m_bCard.ucsn, cList, OnClickMCard);
			m_initMList = true;
		}
	}
	
	private void OnClickBCard(GameObject go)
	{
		SetBCard(go.GetComponent<CardThumbnailUI>().cardData.ucsn);
	}
	
	/// <summary>
	/// Looks the card up in myCardMap by ucsn and then runs the refresh chain, which moves the list
	/// into M mode; OnComposeEnd also uses it to reselect the card after a strengthen.
	/// </summary>
	private void SetBCard(int ucsn)
	{
		m_bCard = dataManager.myCardMap[ucsn];
		if (m_bCard == null)
		{
			return;
		}
		
		m_bCardUI.SetCardUI(m_bCard, true);
		m_bCardBg.SetActive(false);
		
		SetHelpLabel();
		SetInfo();
		SetButton();
		SetCardList(true);
		NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(true);
	}
	
	private void OnClickMCard(GameObject go)
	{
		SetMCard(go.GetComponent<CardThumbnailUI>().cardData.icsn);
	}
	
	/// <summary>
	/// Resolves the icsn to a card through CardUtil. If the result is the same instance already
	/// selected, the slot is cleared instead, so tapping the same thumbnail twice deselects it.
	/// </summary>
	private void SetMCard(int icsn)
	{
		Card card = CardUtil.GetFirstCardByICSN(icsn);
		if(card == null)
			return;
		
		if (m_mCard == card)
		{
			InitMCard();
		}
		else
		{
			m_mCard = card;
			m_mCardICSN = icsn;
			
			m_mCardUI.SetCardUI(m_mCard, true);
			m_mCardBg.SetActive(false);
		}
		
		SetHelpLabel();
		SetInfo();
		SetButton();
		SetCardList(false);
	}
	
	/// <summary>
	/// Without enough gold, no request is sent; the yes button of the popup opens the shop on its
	/// gold charge category.
	/// </summary>
	void OnClickStrengthen(GameObject go)
	{
		if (m_bCard == null || m_mCard == null)
		{
			return;
		}
		
		if (dataManager.myUser.gold < m_strengthenPrice)
		{
			CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_GOLD_NOT_ENOUGH"), GetScript("COMMON_MOVETO"),
				delegate()
				{
					popupManager.Show(PopupManager.Popup.Shop_ShopMain);
                    
                    ShopMainPopup.Show(ShopCategory.ChargeGold);
				}, null);
			
			return;
		}
		
		ReqCardStrengthen reqCardStrengthen = new ReqCardStrengthen(m_bCard.ucsn, m_mCard.ucsn);
		dataManager.Request<ReqCardStrengthen>(reqCardStrengthen, OnComposeEnd);
	}
	
	/// <summary>
	/// A msgCode above 0 means the request was processed. Local state is updated before the popup
	/// opens, so both the popup and the rebuilt screen read the new values.
	/// </summary>
	void OnComposeEnd(string serverFile, ReqCardStrengthen requestData, string answerData, string error)
	{
		AnsCardStrengthen ansCardStrengthen = AnsCardStrengthen.Parse(answerData);
		
		if (ansCardStrengthen.msgCode > 0)
		{
			uiManager.achievementUI.StopShowingBanner();		//업적 UI 를 갱신할 때 배너와 같이 잠시 멈춰주기
			
			Card beforeCard = new Card();//카드 강화 실패할 수 있기때문에 강화전에 미리 복사해놓아둔다.
			
			dataManager.myUser.gold = ansCardStrengthen.c_gold;
			
			// The copy is taken before the B card's map entry is updated below, so beforeCard
			// keeps the values from before the strengthen for the result popup.
			beforeCard.CopyFrom(m_bCard);
			
			// The M card is removed from the local map on both outcomes, not only on success.
			dataManager.myCardMap.Remove(m_mCard.ucsn);
			if(ansCardStrengthen.is_success == "Y")
			{
				if(ansCardStrengthen.is_fullup == "Y") 
				{
					CardUtil.AddCardCollectionFullUp(dataManager.myCardMap[requestData.b_ucsn].icsn);
				}
				dataManager.myCardMap[requestData.b_ucsn].rank = ansCardStrengthen.c_rank;
				dataManager.myCardMap[requestData.b_ucsn].atk = ansCardStrengthen.c_atk;
				dataManager.myCardMap[requestData.b_ucsn].hp = ansCardStrengthen.c_hp;
				dataManager.myCardMap[requestData.b_ucsn].cs_ratio = 0;
				
				if(ansCardStrengthen.aDataMap != null)
				{
					AchievementUtil.OnProcessAchieve(ansCardStrengthen.aDataMap);
				}
				
				MailUtil.OnAddMailData(ansCardStrengthen.mDataMap);
			}
			else
			{
				// After a failure only the bonus ratio changes, and the next SetInfo shows the
				// server's new value on the added-rate label.
				dataManager.myCardMap[requestData.b_ucsn].cs_ratio = ansCardStrengthen.next_success_add_ratio;
			}
			
			GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardResult, delegate(PopupManager.Popup po, GameObject popupObject)
			{
				popupObject.GetComponent<CardResultPopup>().ShowResult();
				// The icsn is cached because InitUI resets m_mCardICSN to 0. The B card is
				// reselected only while its rank is below rank_max for its rarity; SetMCard then
				// picks another card of the same kind, or returns early if none remains.
				int cachedMcARD = m_mCardICSN;
				InitUI();
				
				Card baseCard = dataManager.myCardMap[requestData.b_ucsn];
				if (baseCard.rank < infoManager.infoCardMaxStrengthenMap[infoManager.infoCardMap[baseCard.icsn].rarity].rank_max)
				{
					SetBCard(baseCard.ucsn);
					SetMCard(cachedMcARD);	// 기본강화 카드를 넣고 불러준다.
				}
				
				uiManager.headerUI.Refresh();
			});
			
			obj.GetComponent<CardResultPopup>().SetStrengthenResult(beforeCard, dataManager.myCardMap[requestData.b_ucsn], ansCardStrengthen.is_success == "Y");
		}
		else if(Util.UserUtil.isMsgCodeCashNotEnough(ansCardStrengthen.msgCode))
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
		}
		else if(Util.UserUtil.isMsgCodeGoldNotEnough(ansCardStrengthen.msgCode))
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
		}else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansCardStrengthen.msgStr);
		}
	}
	
	/// <summary>
	/// Opens the info popup for the selected B card and does nothing while none is selected.
	/// </summary>
	public void ShowBaseCardInfo()
	{
		if(m_bCard != null)
		{
			GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardInfo);
			obj.GetComponent<CardInfoPopup>().ShowCardInfo(m_bCard);
		}
	}
	private void OnClickBCardInfo(GameObject go)
	{
		ShowBaseCardInfo();
	}
	
	private void OnClickMCardInfo(GameObject go)
	{
		if(m_mCard != null)
		{
			GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardInfo);
			obj.GetComponent<CardInfoPopup>().ShowCardInfo(m_mCard);
		}
	}
	
	private void OnChangeCharacter(int infoCharSN)
	{
		
	}
	
	/// <summary>
	/// Selling the B card resets everything, since the M choice depends on it; InitUI already
	/// refreshes the list, hence the return. Selling only the M card clears that slot, and the list
	/// is refreshed in both the M case and the default case.
	/// </summary>
	private void OnSellCard(List<Card> cardList)
	{
		if (cardList.Contains(m_bCard))
		{
			InitUI();
			return;
		}
		else if (cardList.Contains(m_mCard))
		{
			InitMCard();
			SetHelpLabel();
			SetInfo();
			SetButton();
		}
		SetCardList(true);
	}
	
	/// <summary>
	/// Gold changed, so the affordability tint on the cost label is recomputed.
	/// </summary>
	private void OnChargeGold()
	{
		SetInfo();
	}
	
	/// <summary>
	/// Resets first so any earlier M selection is dropped before the given card becomes the B card.
	/// </summary>
	private void SetCardFromCardInfo(int ucsn)
	{
		InitUI();
		SetBCard(ucsn);
	}
	
	public void CardLocked(int ucsn, bool isLock)
	{
		SetCardList(false);
	}
	
	/// <summary>
	/// Runs the same path as pressing the strengthen button, after clearing the tutorial overlay
	/// and pausing the tutorial.
	/// </summary>
	private void TutorialStrengthen()
	{
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		OnClickStrengthen(m_strengthenBtn);
	}
}
