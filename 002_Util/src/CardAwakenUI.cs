/*
 * Runs the card awakening screen. The player picks a base card from m_cardList, and the screen
 * then shows that card's required material cards and its gold cost. The awaken button sends a
 * request, and the answer rewrites the local card map, the character equipment slots and the gold
 * total. The selection lives in m_bCard (null when nothing is picked). InitBCard and InitMCard
 * clear it, then SetInfo, SetButton and SetCardList redraw from it; SetInfo and SetButton read
 * m_bCard, so they must run after it is set or cleared. ShowUI must run first because it creates
 * m_bCardUI, which InitBCard uses.
 */
using System;
using System.Collections.Generic;
using Enum;
using Data;
using Util;
using UnityEngine;
using Info;
using Msg.Card;

public class CardAwakenUI : BaseBehaviour
{
	/// <summary>
	/// Placeholder art, shown while no base card is selected and hidden by SetBCard once one is
	/// picked.
	/// </summary>
	[SerializeField] private GameObject m_bCardBg;
	[SerializeField] private GameObject m_bCardPosition;
	[SerializeField] private UIGrid m_mCardGrid;
	[SerializeField] private GameObject m_msgObj;
	[SerializeField] private UILabel m_msgLabel;
	[SerializeField] private UILabel m_goldLabel;
	[SerializeField] private GameObject m_awakeBtn;
	[SerializeField] private GameObject m_resetBtn;
	[SerializeField] private CompositionCardList m_cardList;

	private CardUI m_bCardUI;
	/// <summary>
	/// Material thumbnails. SetMCard only ever adds to this list; entries beyond the current card's
	/// material count are set empty rather than removed.
	/// </summary>
	private List<CardCollectionThumbnailUI> m_mCardList = new List<CardCollectionThumbnailUI>();
	private bool m_inited;

	private Card m_bCard;
	/// <summary>
	/// Cost set by SetInfo, 0 when no base card is selected; OnClickAwake compares it with the
	/// user's gold again before sending.
	/// </summary>
	private int m_awakePrice;
	/// <summary>
	/// Reset to false by ShowUI and set true by every SetCardList, so only the first list build
	/// after ShowUI passes true to m_cardList.SetCardList.
	/// </summary>
	private bool m_initBList;
	
	void Awake ()
	{
		AddOnClick(m_awakeBtn, OnClickAwake);
		AddOnClick(m_resetBtn, OnClickReset);
		// Both click and long click on the base card slot open the same info popup.
		AddOnClick(m_bCardPosition, OnClickBCardInfo);
		AddOnLongClick(m_bCardPosition, OnClickBCardInfo);
	}
	
	void OnClickReset (GameObject go)
	{
		InitBCard();
		InitMCard();
		SetInfo();
		SetButton();
		SetCardList(false);
	}
	
	static System.Action any;
	/// <summary>
	/// m_inited ensures the base card prefab is loaded and set up only once per component, while
	/// every call still resets the list flag and clears the screen.
	/// </summary>
	public void ShowUI()
	{
		if(!m_inited)
		{
			if(m_bCardUI == null)
			{
				m_bCardUI = PrefabManager.LoadPrefab(m_bCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
				m_bCardUI.GetComponent<CardUI>().InitCardUI(0.34f, "AwakeBCardUI");
			}

			m_inited = true;
		}
		
		m_initBList = false;
		InitUI();
	}

	void InitUI()
	{
		InitBCard();
		InitMCard();
		SetInfo();
		SetButton();
		SetCardList(true);
	}

	/// <summary>
	/// Needs m_bCardUI, so it fails if called before ShowUI; also hides the B info button on the
	/// enclosing composition UI.
	/// </summary>
	void InitBCard()
	{
		m_bCard = null;
		m_bCardUI.HideCardUI();
		m_bCardBg.SetActive(true);
		NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(false);
	}

	void InitMCard()
	{
		foreach( CardCollectionThumbnailUI item in m_mCardList )
		{
			item.SetEmpty();
		}
	}
	
	void SetInfo()
	{
		if( m_bCard != null )
		{
			m_msgObj.SetActive(true);
			// The message shows the rarity the card reaches after awakening, e.g. an info rarity
			// of 2 yields "3".
			m_msgLabel.text = FormatScript("COMPOSITION_AWAKE_RESULT", (infoManager.infoCardMap[m_bCard.icsn].rarity+1).ToString());
			
			m_awakePrice = CompositionUtil.GetAwakeCost(m_bCard);
		}
		else
		{
			m_msgObj.SetActive(false);
			m_awakePrice = 0;
		}
		
		
		m_goldLabel.text = Formatter.Currency(m_awakePrice);
		
		// When gold is short, the price label tweens its color; otherwise the tween is stopped and
		// the color is set back to white so it does not keep the tween's last color.
		if( dataManager.myUser.gold < m_awakePrice )
		{
			m_goldLabel.GetComponent<TweenColor>().enabled = true;
		}
		else
		{
			m_goldLabel.GetComponent<TweenColor>().enabled = false;
			m_goldLabel.color = Color.white;
		}
	}
	
	void SetButton()
	{
		m_awakeBtn.GetComponent<UIButton>().isEnabled = (m_bCard != null);
		m_resetBtn.GetComponent<UIButton>().isEnabled = (m_bCard != null);
	}
	
	void SetCardList( bool refreshList )
	{
		// Passes 0 as the selected ucsn when there is no base card.
		m_cardList.SetCardList(GetScript("COMPOSITION_SELECT_BASE"), CSP_MODE.CSP_BASECARD_AWAKE, !m_initBList, (m_bCard==null)?(0):(m_bCard.ucsn), new List<Card>(), OnClickBCard);
		m_initBList = true;
	}
	
	void OnClickBCard(GameObject go)
	{
		SetBCard(go.GetComponent<CardThumbnailUI>().cardData.ucsn);
	}
	
	void SetMCard()
	{
		// Requires m_bCard to be set; it is called from SetBCard after the selection is made.
		List<InfoCardAwakeningMaterial> infoMaterialList = CompositionUtil.GetAwakeMInfoList(m_bCard);
		while( m_mCardList.Count < infoMaterialList.Count )
		{
			CardCollectionThumbnailUI ccTN = PrefabManager.LoadPrefab(m_mCardGrid.gameObject, PrefabManager.Prefab.Card_CardCollectionThumbnailUI).GetComponent<CardCollectionThumbnailUI>();
			// Names are the list index padded to two digits, e.g. index 3 becomes "03".
			ccTN.name = m_mCardList.Count.ToString("D2");
			ccTN.transform.localScale = Vector3.one * 0.8f;
			ccTN.InitUI(gameObject, false, true);
			m_mCardList.Add(ccTN);
		}
		
		for( int i=0 ; i < m_mCardList.Count ; i++ )
		{
			if( i < infoMaterialList.Count )
			{
				Card mCard = CardUtil.CreateCardByInfoSN(infoMaterialList[i].need_icsn);
                m_mCardList[i].SetData(mCard, CSP_MODE.CSP_NONE, infoMaterialList[i].need_icsn_cnt);
			}
			else
			{
				m_mCardList[i].SetEmpty();
			}
		}
		
		m_mCardGrid.repositionNow = true;
		
		float tweenX = 0;
		// Offsets the grid by material count: 1 material gives 0, 3 give (3-1)*-55 = -110, and 5
		// or more stay at -200.
		if( infoMaterialList.Count < 5 )
		{
			tweenX = (infoMaterialList.Count-1)*-55f;
		}
		else
		{
			tweenX = -200;
		}
		
		m_mCardGrid.transform.localPosition = new Vector3(tweenX, m_mCardGrid.transform.localPosition.y, m_mCardGrid.transform.localPosition.z);
	}
	
	void SetBCard(int ucsn)
	{
		Card bCard = dataManager.myCardMap[ucsn];
		
		if( bCard == null )
		{
			return;
		}
		
		// Clicking the already selected card deselects it and clears the materials; any other card
		// becomes the new base.
		if( bCard == m_bCard )
		{
			InitBCard();
			InitMCard();
		}
		else
		{
			m_bCard = bCard;
			m_bCardUI.SetCardUI(m_bCard, true);
			m_bCardBg.SetActive(false);
			NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(true);
			SetMCard();
		}
		
		SetInfo();
		SetButton();
		SetCardList(false);
	}
	
	private void OnClickAwake(GameObject go)
	{
		if( m_bCard == null )
		{
			return;
		}
		
		// Checks run in order: max level and full strengthening, lock, materials, then gold. The
		// request is sent only when all of them pass.
		if (m_bCard.level < m_bCard.level_max || !CardUtil.IsMaxStrengthen(m_bCard)) {
			m_cardList.ShowDisable (DISABLE_REASON.DISABLE_WRONG_CONDITION_A);
			return;
		}

		if( m_bCard.is_lock == "Y" )
		{
			m_cardList.ShowDisable(DISABLE_REASON.DISABLE_LOCKED_A);
			return;
		}
		
		// 각성 재료 카드가 부족한 경우 ####################################################################################
		if( !CompositionUtil.HaveMForAwake(m_bCard) )
		{
			CommonOkPopup.Show(GetScript("COMPOSITION_NO_M_CARD_AWAKE"));
			return;
		}

		// 골드가 부족한 경우 ####################################################################################
		if( dataManager.myUser.gold < m_awakePrice )
		{
			// Not enough gold offers a jump to the shop's gold charge page instead of sending the
			// request.
			CommonYesNoPopup.Show(string.Empty, 
			                      GetScript("COMMON_GOLD_NOT_ENOUGH"), 
			                      GetScript("COMMON_MOVETO"), 
			                      delegate()
			{
				popupManager.Show(PopupManager.Popup.Shop_ShopMain);
				ShopMainPopup.Show(Enum.ShopCategory.ChargeGold);
			}, null );
			
			return;
		}

		ReqCardAwakening requestData = new ReqCardAwakening(m_bCard.ucsn);
		dataManager.Request<ReqCardAwakening>(requestData, OnAwakeAns);
	}
	
	void OnAwakeAns(string serverFile, ReqCardAwakening requestData, string answerData, string error)
	{
		// A positive msgCode means success; other codes are sorted into cash shortage, gold
		// shortage or a generic error.
		AnsCardAwakening answerData01 = AnsCardAwakening.Parse(answerData);
		if( answerData01.msgCode > 0 )
		{
			uiManager.achievementUI.StopShowingBanner();
			AchievementUtil.OnProcessAchieve(answerData01.aDataMap);
			MailUtil.OnAddMailData(answerData01.mDataMap);

			dataManager.myUser.gold = answerData01.c_gold;
			
			// 결과 팝업을 위한 b카드
			Card prevBCard = new Card();
			// Copied before the card map is changed, so the result popup can show the card as it
			// was before awakening.
			prevBCard.CopyFrom(m_bCard);
			
			// 강화 메인에서 강화한 경우 대표카드 셋팅
			int refCharSN = CardUtil.GetEquipmentCardChar(requestData.b_ucsn);
			// If the old card is equipped on a character, the first of slots 1 to 6 that holds the
			// old ucsn is pointed at the awakened card's ucsn.
			if( refCharSN > 0 )
			{
				CharCardSlot ccSlot = dataManager.GetCharCardSlot(refCharSN);
				if( ccSlot.slot_ucsn1 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn1 = answerData01.cData.ucsn;
				}
				else if( ccSlot.slot_ucsn2 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn2 = answerData01.cData.ucsn;
				}
				else if( ccSlot.slot_ucsn3 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn3 = answerData01.cData.ucsn;
				}
				else if( ccSlot.slot_ucsn4 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn4 = answerData01.cData.ucsn;
				}
				else if( ccSlot.slot_ucsn5 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn5 = answerData01.cData.ucsn;
				}
				else if( ccSlot.slot_ucsn6 == requestData.b_ucsn )
				{
					ccSlot.slot_ucsn6 = answerData01.cData.ucsn;
				}
			}
			
			// 각성에 들어간 카드 데이터 삭제
			dataManager.myCardMap.Remove(requestData.b_ucsn);
			if( !string.IsNullOrEmpty(answerData01.mat_str) )
			{
				string[] materialArray = answerData01.mat_str.Split('|');
				foreach( string m in materialArray )
				{
					int mNum = 0;
					if( int.TryParse(m, out mNum) )
					{
						dataManager.myCardMap.Remove(mNum);
					}
				}
			}
			
			// 각성 후 카드 데이터 셋팅
			if( answerData01.cData != null )
			{
				// The awakened card replaces an existing entry with the same ucsn or is added as a
				// new one.
				if( dataManager.myCardMap.ContainsKey(answerData01.cData.ucsn) )
				{
					dataManager.myCardMap[answerData01.cData.ucsn] = answerData01.cData;
				}
				else
				{
					dataManager.myCardMap.Add(answerData01.cData.ucsn, answerData01.cData);
				}
				
				if( answerData01.cData.is_new == "Y" )
				{
					CardUtil.AddCardCollection(answerData01.cData.icsn);
				}
			}
			
			// Once the result popup is ready, it shows the result, resets this screen and
			// refreshes the header. SetAwakeResult is called right after Show returns.
			GameObject popup = popupManager.Show(PopupManager.Popup.Card_CardResult, delegate (PopupManager.Popup po, GameObject popupObject) 
			                                     {
				popupObject.GetComponent<CardResultPopup>().ShowResult();
				InitUI();
				uiManager.headerUI.Refresh();
			});
			
			popup.GetComponent<CardResultPopup>().SetAwakeResult(prevBCard, answerData01.cData);
		}
		else if( UserUtil.isMsgCodeCashNotEnough(answerData01.msgCode) )
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Cash);
		}
		else if( UserUtil.isMsgCodeGoldNotEnough(answerData01.msgCode) )
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Gold);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), answerData01.msgStr);
		}
	}
	
	public void ShowBaseCardInfo()
	{
		if( m_bCard != null )
		{
			GameObject popup = popupManager.Show(PopupManager.Popup.Card_CardInfo);
			popup.GetComponent<CardInfoPopup>().ShowCardInfo(m_bCard);
		}
	}
	
	private void OnClickBCardInfo(GameObject go)
	{
		ShowBaseCardInfo();
	}
	
	private void OnChangeCharacter(int infoCharSN)
	{
		SetCardList(false);
	}
	
	// 판매
	void OnSellCard( List<Card> cardList )
	{
		if( cardList.Contains(m_bCard) )
		{
			InitUI();
			return;
		}
		
		SetCardList(true);
		SetMCard();
	}
	
	private void OnChargeGold()
	{
		SetInfo();
	}
	
	void SetCardFromCardInfo(int ucsn)
	{
		// InitUI clears m_bCard first, so SetBCard always takes its select branch here instead of
		// deselecting.
		InitUI();
		SetBCard(ucsn);
	}
	
	public void CardLocked(int ucsn, bool isLock)
	{
		SetCardList(false);
	}
}
