/*
 * Shows a row of four card thumbnails in the composition list, where each card's state depends on
 * the parent CompositionCardList's mode. SetData fills the thumbnails, and in recipe-selection
 * mode even cards with ucsn 0 are shown. SetSelectable then decides per mode whether each card can
 * be picked, or disables it with the first failing reason. Clicking a disabled card asks the
 * parent to show that reason. SetSelect marks selected cards, emphasises the parent's base card
 * (bCardSN) and shows a delete button for cards in the parent's mCardList.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardRowForComposition : CardThumbnailRow {
	
	public static int NUM_OF_CARD_IN_ROW = 4;
	
	private CardThumbnailUI[] m_cardThumbnail = new CardThumbnailUI[NUM_OF_CARD_IN_ROW];
	
	public override void SetSelect(List<ListPanelItemDetail> selectedList) {
		bool[] isSelect = new bool[NUM_OF_CARD_IN_ROW];
		for(int i = 0; i < NUM_OF_CARD_IN_ROW; i++) {
			isSelect[i] = false;
			
			// Unlike the card slot row there is no null check, so InitCardThumbnail must have run
			// before SetSelect.
			if(m_cardThumbnail[i].isEmpty)
				continue;
			
			foreach(ListPanelItemDetail item in selectedList) {
				CardRowItemDetail crId = item as CardRowItemDetail;
				
				foreach(Data.Card card in crId.cardList) {
					// In recipe-selection mode a card matches by info serial (icsn), so a selected
					// card marks every thumbnail of the same kind; otherwise only the same owned
					// card (ucsn) matches.
					if(m_parent.GetComponent<CompositionCardList>().mode == Enum.CSP_MODE.CSP_SELECT_RECIPE && card.icsn == m_cardThumbnail[i].cardData.icsn) {
						isSelect[i] = true;
						break;
					} else {
						if(m_cardThumbnail[i].cardData.ucsn == card.ucsn) {
							isSelect[i] = true;
							break;
						}
					}
				}
				
				if(isSelect[i])
					break;
			}
			
			// 버튼 선택표시
			m_cardThumbnail[i].SetSelect(isSelect[i], true);
			
			// 기준 카드 강조표시
			if(isSelect[i] &&
				m_parent.GetComponent<CompositionCardList>().bCardSN == m_cardThumbnail[i].cardData.ucsn) {
				// The base emphasis is on only for a selected thumbnail whose ucsn equals the
				// parent's bCardSN; every other thumbnail gets it turned off.
				m_cardThumbnail[i].SetSelectBase(isSelect[i], true, true);
			} else {
				m_cardThumbnail[i].SetSelectBase(isSelect[i], false, true);
			}
			
			// 삭제 버튼 보이기
			if(isSelect[i] &&
				m_parent.GetComponent<CompositionCardList>().mCardList.Contains(m_cardThumbnail[i].cardData)) {
				// A selected card that is in mCardList gets a delete button wired to the parent's
				// OnClickCard; all others have the button hidden.
				m_cardThumbnail[i].ShowDeleteBtn(true, m_parent.GetComponent<CompositionCardList>().OnClickCard);
				
			} else {
				m_cardThumbnail[i].ShowDeleteBtn(false, null);
			}
		}
	}
	
	protected override void InitCardThumbnail() {
		for(int i = 0; i < NUM_OF_CARD_IN_ROW; i++) {
			m_cardThumbnail[i] = PrefabManager.LoadPrefab(m_cardThumbGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			m_cardThumbnail[i].InitUI(m_parent, m_parent.GetComponent<CompositionCardList>().OnClickCard, true, true, true, true, false);
			m_cardThumbnail[i].gameObject.name = i.ToString();
			m_cardThumbnail[i].transform.localScale = Vector3.one * 0.8f;
		}
		m_cardThumbGrid.Reposition();
		m_init = true;
	}
	
	protected override void SetData() {
		int slotNum = 0;
		foreach(Data.Card card in m_cardRow.cardList) {
			// Recipe-selection mode shows every listed card, including unowned entries with ucsn
			// 0, instead of an empty placeholder.
			if(card.ucsn > 0 || m_parent.GetComponent<CompositionCardList>().mode == Enum.CSP_MODE.CSP_SELECT_RECIPE) {
				m_emptySlot[slotNum].SetActive(false);
				
				m_cardThumbnail[slotNum].SetData(card, m_parent.GetComponent<CompositionCardList>().mode);
				m_cardThumbnail[slotNum].SetEnable();
				
				// SetSelectable runs after SetEnable, so it can turn the just-enabled thumbnail
				// back to disabled.
				SetSelectable(card, m_cardThumbnail[slotNum]);

			} else {
				m_emptySlot[slotNum].SetActive(true);
				
				m_cardThumbnail[slotNum].SetEmpty();
			}
			
			slotNum++;
		}
		
		for(; slotNum < NUM_OF_CARD_IN_ROW; slotNum++) {
			m_emptySlot[slotNum].SetActive(false);
			
			m_cardThumbnail[slotNum].SetEmpty();
			m_cardThumbnail[slotNum].name = slotNum.ToString() + ".no slot";
		}
	}
	
	protected override void SetSelectable(Data.Card cData, CardThumbnailUI cardThumb) {
		// Info
		Info.InfoCard iCard = null;
		// With a null card, iCard stays null and every flag built on bData is false.
		if(cData != null)
			iCard = infoManager.infoCardMap[cData.icsn];
		
		CompositionCardList cCardList = m_parent.GetComponent<CompositionCardList>();
		bool bData = (cData != null && iCard != null);
		bool bGrowth = bData && iCard.is_growth == "Y";
		// Several flags are named inversely: bLevelMax is true while level is below level_max (30
		// of 30 gives false), bEquip means unequipped, bLock means unlocked and bStrengLevelMax
		// means not at max strengthen.
		bool bLevelMax = bData && cData.level < cData.level_max;
		bool bOtherCard = bData && cData.ucsn != cCardList.bCardSN;
		bool bEquip = bData && Util.CardUtil.GetEquipmentCardChar(cData.ucsn) == 0;
		bool bLock = bData && cData.is_lock != "Y";
		bool bStrengthen = bData && iCard.is_strengthen == "Y";
		bool bStrengLevelMax = bData && !Util.CardUtil.IsMaxStrengthen(cData);
		bool bHaveCard = bData && Util.CardUtil.GetCardCntByInfoSN(cData.icsn) > 0;
		bool bEvol = bData && iCard.is_evolution == "Y";
		// bRateOver holds for rarity 1 to 5; rarity 6 and above counts as maximum rarity.
		bool bRateOver = bData && iCard.rarity < 6;
		bool bAwkSkill = bData && iCard.icasn > 0;
		bool bAwkLevelMax = bData && bAwkSkill && !Util.CardUtil.IsMaxAwaken(cData);

		// The base card is looked up by the parent's bCardSN; when none is found, both rarity
		// comparisons stay true.
		Data.Card evolCard = dataManager.myCardMap[cCardList.bCardSN];
		bool bRateMoreThanEvolRate = true;
		bool bRateSameToEvolRate = true;
		if(evolCard != null) {
			Info.InfoCard evolInfoCard = infoManager.infoCardMap[evolCard.icsn];
			// This is true when the base card's rarity is at least this card's; a base card of
			// rarity 4 against a card of rarity 5 gives false.
			bRateMoreThanEvolRate = bData && !(evolInfoCard.rarity < iCard.rarity);
			bRateSameToEvolRate = bData && evolInfoCard.rarity == iCard.rarity;
		}

		// In every listed mode, a card that fails the check gets exactly one SetDisable, whose
		// reason comes from the first failing test in branch order. Modes not listed keep the
		// state SetData gave.
		bool bClickable = false;
		if(cCardList.mode == Enum.CSP_MODE.CSP_MCARD_GROWTH) {
			bClickable = bGrowth && bLevelMax;
			if(!bGrowth) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_GROWTHABLE);
			} else if(!bLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAXLEVEL);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_SELL) {
			bClickable = bOtherCard && bEquip && bLock;
			if(!bOtherCard) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_BASECARD_G);
			} else if(!bEquip) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP);
			} else if(!bLock) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_LOCKED);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_MCARD_STRENG) {
			bClickable = bStrengthen && bStrengLevelMax;
			if(!bStrengthen) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_STRENGTHN_M);
			} else if(!bStrengLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAX_STRENGTHEN);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_SELECT_RECIPE) {
			bClickable = bRateMoreThanEvolRate && bHaveCard;
			if(!bHaveCard) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NO_CARD);
			} else if(!bRateMoreThanEvolRate) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_SAME_RARITY);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_BASECARD_EVOL) {
			// Base-card evolution needs the card at max level and max strengthen, plus unequipped
			// and unlocked, with rarity below 6.
			bClickable = bEvol && bRateOver && !bLevelMax && !bStrengLevelMax && bEquip && bLock;
			if(!bEvol) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_EVOLUTABLE);
			} else if(!bRateOver) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAX_RARITY);
			} else if(bLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MAX_LEVEL);
			} else if(bStrengLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MAX_STRENGTHEN);
			} else if(!bEquip) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_E);
			} else if(!bLock) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_LOCKED);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_MCARD_EVOL) {
			// Material evolution adds two conditions to base evolution: rarity equal to the base
			// card's, and not being the base card itself.
			bClickable = bEvol && bRateOver && bOtherCard && bEquip && !bLevelMax && !bStrengLevelMax && bRateSameToEvolRate && bLock;
			if(!bEvol) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_EVOLUTABLE);
			} else if(!bRateOver) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAX_RARITY);
			} else if(bLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MAX_LEVEL);
			} else if(bStrengLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MAX_STRENGTHEN);
			} else if(!bEquip) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_E);
			} else if(!bRateSameToEvolRate) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_SAME_RARITY_E);
			} else if(!bOtherCard) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_BASECARD_E);
			} else if(!bLock) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_LOCKED);
			}
			
		} else if(cCardList.mode == Enum.CSP_MODE.CSP_BASECARD_AWAKE) {
			bClickable = bAwkSkill && bAwkLevelMax;
			if(!bAwkSkill) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_AWAKEABLE);
			} else if(!bAwkLevelMax) {
				cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAX_AWAKE);
			}
		}
		
		if(bClickable) {
			cardThumb.SetEnable();
		}
	}
	
	/// <summary>
	/// The thumbnail's disableReason, set by SetDisable, is what the parent is asked to display.
	/// </summary>
	protected override void OnItemClickDisable(GameObject go) {
		m_parent.GetComponent<CompositionCardList>().ShowDisable(go.GetComponent<CardThumbnailUI>().disableReason);
	}
}
