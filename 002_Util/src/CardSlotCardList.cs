/*
 * Drives the scrollable list of the player's cards beside a hero card-slot popup. It keeps the
 * Normal-type cards, sorts them by the stored sort mode, groups them into rows for the scroll
 * panel, and recomputes the equip button and the attack/HP preview. SetIHCS and RefreshCardList
 * bind a slot, and both reread the slot's current card serial into m_oldCardSN. Every change ends
 * in SetButton and SetChangeData, which compare m_selectedCardSN with m_oldCardSN. Taps and drags
 * on thumbnails hand the card to m_cardSlotPopup, either through a card info popup or through its
 * drag UI.
 */
using UnityEngine;

public class CardSlotCardList : BaseBehaviour
{
	[SerializeField] private ScrollPanelControl m_cardListPanel;
	[SerializeField] private TweenPosition m_componentTween;
	[SerializeField] private TweenPosition m_cardListTween;
	[SerializeField] private CardSlotPopup m_cardSlotPopup;

	[SerializeField] private GameObject m_sortBtn;
	[SerializeField] private UILabel m_sortLabel;
	[SerializeField] private GameObject m_sortStarObj;
	[SerializeField] private UILabel m_warningLabel;
	[SerializeField] private TweenAlpha m_warningBg;
	[SerializeField] private GameObject m_equipBtn;
	[SerializeField] private UILabel m_equipBtnLabel;

	/// <summary>
	/// Bound slot info. When null, the old card serial falls back to 0. Equip, remove and the stat
	/// preview for a selected card dereference it, so it must be bound before those run.
	/// </summary>
	private Info.InfoHeroCardSlot m_ihcs;
	private Data.CharCardSlot m_ccs;
	/// <summary>
	/// Serial of the card already in the bound slot, or 0. It decides the "current"/"change" button
	/// label and is passed to the total atk/hp helpers as the card being replaced.
	/// </summary>
	private int m_oldCardSN = 0;
	/// <summary>
	/// A value of 0 means no card is selected. Every branch below tests for a value greater than 0.
	/// </summary>
	private int m_selectedCardSN = 0;
	private GameObject m_selectedObj = null;

	private AttrType m_attribution = 0;
	private	Battle.SkillType m_skillType = 0;

	public ScrollPanelControl cardListPanel
	{
		get { return m_cardListPanel; }
	}
	public int oldCardSN
	{
		get { return m_oldCardSN; }
	}
	public int selectedCardSN
	{
		get { return m_selectedCardSN; }
	}
	public GameObject selectedObject
	{
		get { return m_selectedObj; }
		set { m_selectedObj = value; }
	}
	public AttrType slotAttr
	{
		get { return m_attribution; }
	}
	public Battle.SkillType slotSkillType
	{
		get { return m_skillType; }
	}

	/// <summary>
	/// SetButton sets this to false only when no card is selected and the slot holds a card, so
	/// OnClickEquip then removes instead of inserting.
	/// </summary>
	private bool m_isInsertMode = true;

	private System.Collections.Generic.List<Data.Card> m_selectedCardList = new System.Collections.Generic.List<Data.Card>();

	private System.Collections.Generic.List<ListPanelItemDetail> m_cardRowList;
	private System.Collections.Generic.List<ListPanelItemDetail> m_selectedCardRowList;


	private void Awake()
	{
		AddOnClick(m_sortBtn, OnClickSort);
		AddOnClick(m_equipBtn, OnClickEquip);

		// The button stays disabled until SetButton decides otherwise.
		m_equipBtn.GetComponent<UIImageButton>().isEnabled = false;
		m_equipBtn.GetComponent<UIButton>().isEnabled = false;

		m_warningLabel.text = string.Empty;
		m_warningLabel.gameObject.SetActive(false);
		m_warningBg.gameObject.SetActive(false);

		// Both fade tweens report to this object. This object owns OnEndWarning, which hides the
		// label and background.
		m_warningLabel.GetComponent<TweenAlpha>().eventReceiver = gameObject;
		m_warningBg.eventReceiver = gameObject;

		// Init
		this.SetTimeoutFrame(1, InitCardList);
	}

	private void OnClickSort(GameObject go)
	{
		GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardSortingSelect);
		// Keeps the current selection (clearSelected false) and scrolls back to the top because
		// the order changed.
		obj.GetComponent<CardSortingSelectPopup>().SetCallBack(() =>
			{
				RefreshCardList(m_ihcs, false, true);
			}
		);
	}

	private bool m_isListPanelDrag = false;
	private bool m_dragStart = false;

	private Vector3 m_startPosition = Vector3.zero;


	private void InitCardList()
	{
		m_cardListPanel.SetParent(gameObject);

		m_cardRowList = new System.Collections.Generic.List<ListPanelItemDetail>();
		System.Collections.Generic.List<Data.Card> cardList = GetCardList();
		// maxCardNum equals the card count, so MakeCardRowList adds no blank padding cards here.
		m_cardRowList = MakeCardRowList(cardList, cardList.Count);
		m_cardListPanel.ShowPanel(PrefabManager.Prefab.Card_CardRowForCardSlot, m_cardRowList, 4, new System.Collections.Generic.List<ListPanelItemDetail>(), 0.0f, 0.0f, ScrollPanelControl.ScrollBarPosition.Top);

		// A frame later the list is snapped to its tween's start position, so it begins where
		// ChangeMode's tween starts from.
		this.SetTimeoutFrame(1, () =>
		{
			Vector3 p = m_cardListTween.from;
			m_cardListTween.transform.localPosition = p;
		});
	}

	public void ChangeMode(bool isCardSlotMode)
	{
		// The direction of both tweens follows isCardSlotMode, so one call slides the components
		// and the list together.
		m_componentTween.Play(isCardSlotMode);
		m_cardListTween.Play(isCardSlotMode);
	}

	public void SetPanelXPosition()
	{
		// Resets only X of the tween holder and the panel, keeping Y and Z, and sets the clip
		// range's X.
		m_cardListTween.transform.localPosition = new Vector3(m_cardListTween.from.x, m_cardListTween.transform.localPosition.y, m_cardListTween.transform.localPosition.z);
		m_cardListPanel.uiPanel.clipRange = new Vector4(-451, m_cardListPanel.uiPanel.clipRange.y, m_cardListPanel.uiPanel.clipRange.z, m_cardListPanel.uiPanel.clipRange.w);
		m_cardListPanel.transform.localPosition = new Vector3(0, m_cardListPanel.transform.localPosition.y, m_cardListPanel.transform.localPosition.z);
	}

	/// <summary>
	/// Clears the selection and re-reads the slot's current card. Because m_selectedCardSN was just
	/// zeroed, the branch that adds a selected card is skipped here and the panel gets an empty
	/// selection.
	/// </summary>
	public void Refresh()
	{
		m_selectedCardList.Clear();
		m_selectedObj = null;
		m_selectedCardSN = 0;

		if (m_ihcs != null)
		{
			// Reuses m_ccs from the last SetIHCS or RefreshCardList call rather than fetching the
			// slot data again.
			m_oldCardSN = Util.CharacterUtil.GetSlotCardSN(m_ccs, m_ihcs.slot_num);
		}
		else
		{
			m_oldCardSN = 0;
		}

		if (m_selectedCardSN > 0)
		{
			m_selectedCardList.Add(dataManager.myCardMap[m_selectedCardSN]);
		}

		if (m_selectedCardList.Count > 0)
		{
			m_selectedCardRowList = MakeCardRowList(m_selectedCardList, m_selectedCardList.Count);
		}
		else
		{
			m_selectedCardRowList = new System.Collections.Generic.List<ListPanelItemDetail>();
		}

		m_cardListPanel.SetSelectedItem(m_selectedCardRowList);
		m_cardListPanel.RefreshSelectedItem();
		m_cardListPanel.RefreshCurrentPage();

		SetButton();
		SetChangeData();
	}

	public void SetIHCS(Info.InfoHeroCardSlot ihcs)
	{
		m_ihcs = ihcs;
		if (m_ihcs != null)
		{
			// Fetches the character's slot data so the old card serial can be read for this slot
			// number.
			m_ccs = Util.CharacterUtil.GetMyCardSlot(m_ihcs.ihsn);
			m_oldCardSN = Util.CharacterUtil.GetSlotCardSN(m_ccs, m_ihcs.slot_num);
		}
		else
		{
			m_oldCardSN = 0;
		}
		SetButton();
		SetChangeData();
	}

	public void RefreshCardList(Info.InfoHeroCardSlot ihcs, bool clearSelected, bool isChangeSort)
	{
		bool changeSort = isChangeSort;

		m_ihcs = ihcs;
		m_selectedObj = null;

		// With clearSelected false, the previously selected cards stay highlighted in the rebuilt
		// rows.
		if (clearSelected)
		{
			m_selectedCardList.Clear();
			m_selectedCardSN = 0;
		}

		if (m_selectedCardList.Count > 0)
		{
			m_selectedCardRowList = MakeCardRowList(m_selectedCardList, m_selectedCardList.Count);
		}
		else
		{
			m_selectedCardRowList = new System.Collections.Generic.List<ListPanelItemDetail>();
		}

		if (m_ihcs != null)
		{
			m_ccs = Util.CharacterUtil.GetMyCardSlot(m_ihcs.ihsn);
			m_oldCardSN = Util.CharacterUtil.GetSlotCardSN(m_ccs, m_ihcs.slot_num);

			// Attribute and skill type are reset to None whether or not a slot is bound.
			m_attribution = AttrType.None;
			m_skillType = Battle.SkillType.None;
		}
		else
		{
			m_oldCardSN = 0;
			m_attribution = AttrType.None;
			m_skillType = Battle.SkillType.None;
		}

		m_cardRowList = new System.Collections.Generic.List<ListPanelItemDetail>();
		System.Collections.Generic.List<Data.Card> cardList = GetCardList();
		m_cardRowList = MakeCardRowList(cardList, cardList.Count);
		m_cardListPanel.SetSelectedItem(m_selectedCardRowList);
		// A sort change scrolls to the top. Other refreshes keep the scroll position.
		if(changeSort)
			m_cardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Top);
		else
			m_cardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Stay);

		SetButton();
		SetChangeData();
	}

	/// <summary>
	/// Also updates the sort header. Rarity-high sorting shows the star object, and every other
	/// mode shows its text. Only cards whose info type is Normal are listed.
	/// </summary>
	private System.Collections.Generic.List<Data.Card> GetCardList()
	{
		int sortMode = Util.CardUtil.GetSort();
		if(sortMode == (int)Util.CardUtil.CARD_SORT.CS_RARITYHIGH)
		{
			m_sortLabel.gameObject.SetActive(false);
			m_sortStarObj.SetActive(true);
		}
		else
		{
			m_sortLabel.gameObject.SetActive(true);
			m_sortStarObj.SetActive(false);
			m_sortLabel.text = CardSortingSelectPopup.GetSortString((Util.CardUtil.CARD_SORT)sortMode);
		}

		System.Collections.Generic.List<Data.Card> cardList = new System.Collections.Generic.List<Data.Card>();
		foreach (Data.Card card in dataManager.myCardMap.Values)
		{
			if (infoManager.infoCardMap[card.icsn].cardtype == Enum.CardType.Normal)
			{
				cardList.Add(card);
			}
		}

		cardList = Util.CardUtil.sortCard(cardList
			, (Util.CardUtil.CARD_SORT)sortMode
			, Enum.CSP_MODE.CSP_NONE
			, null
			);

		return cardList;
	}

	/// <summary>
	/// Splits cards into rows of NUM_OF_CARD_IN_ROW and pads with blank cards up to maxCardNum.
	/// With rows of, say, 3 and 7 cards, maxCardNum 7 gives rows of 3, 3 and 1. With maxCardNum 9,
	/// count goes from 7 to 9, adding two blanks for rows of 3, 3 and 3. The final partial row is
	/// not added when empty.
	/// </summary>
	private System.Collections.Generic.List<ListPanelItemDetail> MakeCardRowList(System.Collections.Generic.List<Data.Card> cardList, int maxCardNum)
	{
		System.Collections.Generic.List<ListPanelItemDetail> list = new System.Collections.Generic.List<ListPanelItemDetail>();
		int count = 0;

		System.Collections.Generic.List<Data.Card> partCardList = new System.Collections.Generic.List<Data.Card>();
		foreach (Data.Card card in cardList)
		{
			partCardList.Add(card);
			if ((count + 1) % CardRowForCardSlot.NUM_OF_CARD_IN_ROW == 0)
			{
				list.Add(new CardRowItemDetail(partCardList));
				partCardList = new System.Collections.Generic.List<Data.Card>();
			}
			++count;
		}
		for (; count < maxCardNum; ++count)
		{
			partCardList.Add(new Data.Card());
			if ((count + 1) % CardRowForCardSlot.NUM_OF_CARD_IN_ROW == 0)
			{
				list.Add(new CardRowItemDetail(partCardList));
				partCardList = new System.Collections.Generic.List<Data.Card>();
			}
		}
		if (partCardList.Count > 0)
		{
			list.Add(new CardRowItemDetail(partCardList));
		}

		return list;
	}

	/// <summary>
	/// A slot must be selected first, otherwise the warning is shown. The info popup calls back
	/// EquipCard with the chosen card.
	/// </summary>
	public void OnClickCard(GameObject go)
	{
		if (m_cardSlotPopup.selectedCardSlot == null)
		{
			NeedToSelectSlot();
			return;
		}

		GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardInfo);
		obj.GetComponent<CardInfoPopup>().ShowCardInfo(go.GetComponent<CardThumbnailUI>().cardData, EquipCard);
	}

	/// <summary>
	/// With no slot selected, the button is hidden. Otherwise the state comes from selection versus
	/// slot content. Example: selected 12 with old 12 gives a disabled "current equip" label. The
	/// button is shown only when the slot already holds a card.
	/// </summary>
	private void SetButton()
	{
		if (m_cardSlotPopup.selectedCardSlot == null)
		{
			m_equipBtn.SetActive(false);
		}
		else
		{
			bool activeBtn = false;
			string name = string.Empty;
			m_isInsertMode = true;
			
			bool isSomeEquip = false;

			if (m_selectedCardSN > 0)
			{
				if (m_cardSlotPopup.selectedCardSlot.card == null)
				{
					activeBtn = true;
					name = GetScript("CARDSLOT_EQUIP_BTN");
				}
				else
				{
					isSomeEquip = true;
					if (m_selectedCardSN == m_oldCardSN)
					{
						activeBtn = false;
						name = GetScript("CARDSLOT_CURRENT_EQUIP_BTN");
					}
					else
					{
						activeBtn = true;
						name = GetScript("CARDSLOT_CHANGE_BTN");
					}
				}
			}
			else
			{
				if (m_cardSlotPopup.selectedCardSlot.card == null)
				{
					activeBtn = false;
					name = GetScript("CARDSLOT_EQUIP_BTN");
				}
				else
				{
					isSomeEquip = true;
					activeBtn = true;
					name = GetScript("CARDSLOT_REMOVE_BTN");
					m_isInsertMode = false;
				}
			}

			m_equipBtn.GetComponent<UIImageButton>().isEnabled = activeBtn;
			m_equipBtn.GetComponent<UIButton>().isEnabled = activeBtn;
			m_equipBtnLabel.text = name;
			m_equipBtn.SetActive(isSomeEquip);
		}
	}

	public void SetChangeData()
	{
		SetAtk();
		SetHp();
	}

	/// <summary>
	/// Builds the "after" total from the old and selected serials. It then adds the selected card's
	/// atk under its attribute, boosted when that attribute matches the slot's. Example: atk 205
	/// with ratio 10 gives floor(205 × 1.1) = 225.
	/// </summary>
	private void SetAtk()
	{
		AttrValueSet current = Util.CharacterUtil.GetTotalAtk(m_cardSlotPopup.characterData);
		AttrValueSet changed = Util.CharacterUtil.GetTotalAtk(m_cardSlotPopup.characterData, m_oldCardSN, m_selectedCardSN);
		if (m_selectedCardSN > 0)
		{
			Data.Card card = dataManager.myCardMap[m_selectedCardSN];
			Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
			changed.Add(infoCard.attrtype, Mathf.FloorToInt(card.atk * (infoCard.attrtype == m_ihcs.attrtype ? (1f + m_ihcs.slot_attr_addatk_ratio / 100f) : 1f)));
			m_cardSlotPopup.SetAtk(current, changed);
		}
		else
		{
			m_cardSlotPopup.SetAtk(current, changed);
		}
	}

	/// <summary>
	/// Same as SetAtk but for a single HP number, using the slot's HP bonus ratio.
	/// </summary>
	private void SetHp()
	{
		int current = Util.CharacterUtil.GetTotalHp(m_cardSlotPopup.characterData);
		int changed = Util.CharacterUtil.GetTotalHp(m_cardSlotPopup.characterData, m_oldCardSN, m_selectedCardSN);
		if (m_selectedCardSN > 0)
		{
			Data.Card card = dataManager.myCardMap[m_selectedCardSN];
			Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
			// A match on attribute applies slot_attr_addhp_ratio percent. A mismatch adds the raw
			// hp.
			changed += Mathf.FloorToInt(card.hp * (infoCard.attrtype == m_ihcs.attrtype ? (1f + m_ihcs.slot_attr_addhp_ratio / 100f) : 1f));
			m_cardSlotPopup.SetHp(current, changed);
		}
		else
		{
			m_cardSlotPopup.SetHp(current, changed);
		}
	}

	/// <summary>
	/// Disables the button before the request so a second tap cannot resend it. The image button is
	/// handed to the popup along with the slot number.
	/// </summary>
	private void OnClickEquip(GameObject go)
	{
		m_equipBtn.GetComponent<UIImageButton>().isEnabled = false;
		m_equipBtn.GetComponent<UIButton>().isEnabled = false;

		if (m_isInsertMode)
		{
			m_cardSlotPopup.OnSelectCard(m_selectedCardSN, m_ihcs.slot_num, m_equipBtn.GetComponent<UIImageButton>());
		}
		else
		{
			m_cardSlotPopup.OnRemoveCard(m_ihcs.slot_num, m_equipBtn.GetComponent<UIImageButton>());
		}
	}

	/// <summary>
	/// Callback from the card info popup with the chosen card's serial. No button is passed because
	/// none was pressed here.
	/// </summary>
	private void EquipCard(int ucsn)
	{
		m_cardSlotPopup.OnSelectCard(ucsn, m_ihcs.slot_num, null);
	}

	/// <summary>
	/// The missing-slot warning takes priority unless a card drag is in progress. DISABLE_NONE
	/// returns silently. Other reasons look up a script key built from "CARDLIST_" plus the enum
	/// name.
	/// </summary>
	public void ShowDisable(Enum.DISABLE_REASON disableReason)
	{
		if (m_cardSlotPopup.selectedCardSlot == null && m_dragStart == false)
		{
			NeedToSelectSlot();
			return;
		}

		if (disableReason == Enum.DISABLE_REASON.DISABLE_NONE) return;

		m_warningLabel.text = GetScript("CARDLIST_" + disableReason.ToString());
		m_warningLabel.gameObject.SetActive(true);
		m_warningBg.gameObject.SetActive(true);
		// Reset before Play restarts the fade from the beginning when a warning is shown again
		// mid-fade.
		m_warningLabel.GetComponent<TweenAlpha>().Reset();
		m_warningLabel.GetComponent<TweenAlpha>().Play(true);
		m_warningBg.Reset();
		m_warningBg.Play(true);
	}

	private void NeedToSelectSlot()
	{
		m_warningLabel.text = GetScript("CARDSLOT_NEED_SELECT_SLOT");
		m_warningLabel.gameObject.SetActive(true);
		m_warningBg.gameObject.SetActive(true);
		m_warningLabel.GetComponent<TweenAlpha>().Reset();
		m_warningLabel.GetComponent<TweenAlpha>().Play(true);
		m_warningBg.Reset();
		m_warningBg.Play(true);
	}


	private void OnEndWarning()
	{
		m_warningLabel.gameObject.SetActive(false);
		m_warningBg.gameObject.SetActive(false);
	}

	/// <summary>
	/// Classifies the first drag of a press by direction, in degrees from 0 to 360. The leftward
	/// range 110–265 starts a card drag, and anything else scrolls the list. Example: (-1, 0.2)
	/// gives atan(-0.2) ≈ -11.3, plus 180 ≈ 168.7, which is a card drag. A purely vertical drag
	/// gives 90 or 270 and counts as a list drag. The flags keep this choice until release.
	/// </summary>
	public void OnDragCard(GameObject go, Vector2 position)
	{
		if (m_dragStart == false && m_isListPanelDrag == false)
		{
			float angle = Mathf.Atan(position.y / position.x) * 180.0f / Mathf.PI + (position.x < 0 ? 180 : 0);
			if (angle < 0) angle += 360;
			if (angle > 110 && angle < 265 && go.GetComponent<CardThumbnailUI>().cardData != null)
			{
				go.GetComponent<UIDragPanelContents>().enabled = false;
				m_dragStart = true;
				// A card that was long-clicked still blocks list scrolling for this press but does
				// not start the drag UI.
				if (go.GetComponent<CardThumbnailUI>().longClicked == false)
				{
					go.GetComponent<CardThumbnailUI>().longClickEnable = false;
					go.GetComponent<CardThumbnailUI>().SetNewCard(false);
					Util.CardUtil.DeleteNewCard(go.GetComponent<CardThumbnailUI>().cardData.ucsn);
					go.GetComponent<CardThumbnailUI>().SetDragMode(true);

					m_cardSlotPopup.cardDragUI.StartDrag(1.0f);
					m_cardSlotPopup.StartDragInsertMode(go.GetComponent<CardThumbnailUI>().cardData.ucsn, 0);
				}
			}
			else
			{
				m_isListPanelDrag = true;
			}
		}
	}

	/// <summary>
	/// On press, the card is loaded into the drag UI at the current pointer position. On release,
	/// drag mode is undone only if a card drag began, then both flags are cleared for the next
	/// press.
	/// </summary>
	public void OnDragPress(GameObject go, bool isPress)
	{
		if (isPress)
		{
			m_cardSlotPopup.cardDragUI.SetCard(go.GetComponent<CardThumbnailUI>().cardData, infoManager.infoCardMap[go.GetComponent<CardThumbnailUI>().cardData.icsn], CardDragUI.GetPosition());
		}

		if (isPress == false)
		{
			if (m_dragStart)
			{
				go.GetComponent<CardThumbnailUI>().SetDragMode(false);
				go.GetComponent<CardThumbnailUI>().longClickEnable = true;
				m_cardSlotPopup.StopDragInsertMode();
				go.GetComponent<UIDragPanelContents>().enabled = true;
			}
			m_dragStart = false;
			m_isListPanelDrag = false;
		}
	}
	
	
	#region [Tutorial]
	/// <summary>
	/// Same as the insert branch of OnClickEquip, but without disabling the button first.
	/// </summary>
	private void TutorialEquip()
	{
		m_cardSlotPopup.OnSelectCard(m_selectedCardSN, m_ihcs.slot_num, m_equipBtn.GetComponent<UIImageButton>());
	}
	#endregion
}
