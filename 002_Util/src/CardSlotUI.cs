/*
 * The equip form of the card-slot picker: it shows one hero card slot, lists cards for it with
 * slot filtering on, and previews the cost, attack and HP effect of the card chosen. InitUI
 * records the hero, slot and callback, pre-selects the card already in the slot, fills the slot
 * widgets and status readout, then builds the list through the base class. OnItemClick keeps one
 * selected card in m_currSelectedCardSN and m_selectedCardList and refreshes the readout after
 * each click. The OK handler only switches the button off and on and makes no callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardSlotUI : SelectCardCtrl
{
	[SerializeField] GameObject m_cardThumbPosition;

	[SerializeField] UISprite m_frameSprite;
	[SerializeField] UISprite m_attrIconSprite;
	[SerializeField] UILabel m_attrLabel;

	[SerializeField] UISprite m_buffIconSprite;
	[SerializeField] UILabel m_buffLabel;

	[SerializeField] UILabel m_costLabel;
	[SerializeField] UILabel m_hpLabel;
	[SerializeField] UILabel m_atkEarthLabel;
	[SerializeField] UILabel m_atkFireLabel;
	[SerializeField] UILabel m_atkAirLabel;
	[SerializeField] UILabel m_atkWaterLabel;
	[SerializeField] UISprite m_skillIconSprite;
	[SerializeField] UILabel m_skillNameLabel;

	int m_charSN;
	Data.Character m_characterData;
	Info.InfoHeroCardSlot m_infoCharCardSlot;
	Data.CharCardSlot m_charCardSlotData;
	/// <summary>
	/// Serial of the card in the slot when the panel opened; InitUI pre-selects it only when it is
	/// above 0, and it stays the comparison baseline.
	/// </summary>
	int m_oldCardSN;
	CardThumbnailUI m_cardInfoThumb;

	void Awake ()
	{
		base.Awake();

		// ok button listener
		AddOnClick(m_okBtn, OnClickEquip);
		// OK starts disabled and InitUI does not enable it even when the current card is
		// pre-selected, so a card must be clicked first.
		m_okBtn.GetComponent<UIImageButton>().isEnabled = false;
	}

	void OnOpened ()
	{

	}

	public void InitUI (int charSN, Info.InfoHeroCardSlot iCharCardSlot, CardListPopup.OnSelectCardList func, GameObject parent)
	{
		m_parent = parent;
		// Mode, attribute, skill type and m_cardSlotFilter are all stored in base fields before
		// InitCardList runs.
		m_mode = Enum.CSP_MODE.CSP_EQUIP;

		m_charSN = charSN;
		m_characterData = dataManager.myCharacterMap[m_charSN];
		// Unknown hero: setup stops, leaving widgets unfilled and the list unbuilt.
		if (m_characterData == null)
			return;

		m_infoCharCardSlot = iCharCardSlot;
		m_charCardSlotData = Util.CharacterUtil.GetMyCardSlot(m_infoCharCardSlot.ihsn);

		m_oldCardSN = Util.CharacterUtil.GetSlotCardSN(m_charCardSlotData, m_infoCharCardSlot.slot_num);
		// The current card starts selected, so the first readout compares it with itself;
		// m_currSelectedObject stays null, so picking another card later removes it from the list
		// without calling DeselectObject.
		if (m_oldCardSN > 0)
		{
			m_currSelectedCardSN = m_oldCardSN;
			m_selectedCardList.Add(dataManager.myCardMap[m_oldCardSN]);
		}

		m_attribution = m_infoCharCardSlot.attrtype;
		m_skillType = m_infoCharCardSlot.skilltype;
		m_cardSlotFilter = true;

		m_noCardMsgLabel.text = GetScript("CARDLIST_EQUIP_NO_CARD");

		// not selected guid
		m_subNoCardMsgLael.text = string.Empty;

		m_onClickCard = new UIEventListener.VoidDelegate(OnItemClick);
		m_callBack = func;

		// The thumbnail prefab is loaded only once per panel.
		if (m_cardInfoThumb == null)
		{
			m_cardInfoThumb = PrefabManager.LoadPrefab( m_cardThumbPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			m_cardInfoThumb.InitUI(gameObject, null, false, false, false, true, false);
			m_cardInfoThumb.gameObject.name = "Card Info";
		}

		// Fields read by the status methods are all set above; the list is built last.
		SetCard(m_oldCardSN);
		SetCardSlotData();
		SetStatusData();

	    InitCardList();
	}

	void SetCard(int cardSN)
	{
		// A null lookup keeps the thumbnail's current card.
		Data.Card cardData = dataManager.myCardMap[cardSN];

		if (cardData != null)
		{
			m_cardInfoThumb.SetData(cardData);
		}
	}

	void SetCardSlotData()
	{
		// The four attributes map to their own frame, icon, localized name and color; any other
		// value uses the "all" variants.
		if (m_infoCharCardSlot.attrtype == AttrType.Earth)
		{
			m_frameSprite.spriteName = "bg_slot_frame_y";
			m_attrIconSprite.spriteName = "ico_atk_earth";
			m_attrLabel.text = GetScript("COMMON_ATTR_EARTH");
			m_attrLabel.color = new Color(255 / 255f, 178 / 255f, 8 / 255f);
		}
		else if (m_infoCharCardSlot.attrtype == AttrType.Fire)
		{
			m_frameSprite.spriteName = "bg_slot_frame_r";
			m_attrIconSprite.spriteName = "ico_atk_fire";
			m_attrLabel.text = GetScript("COMMON_ATTR_FIRE");
			m_attrLabel.color = new Color(255 / 255f, 54 / 255f, 54 / 255f);
		}
		else if (m_infoCharCardSlot.attrtype == AttrType.Air)
		{
			m_frameSprite.spriteName = "bg_slot_frame_g";
			m_attrIconSprite.spriteName = "ico_atk_air";
			m_attrLabel.text = GetScript("COMMON_ATTR_AIR");
			m_attrLabel.color = new Color(154 / 255f, 232 / 255f, 46 / 255f);
		}
		else if (m_infoCharCardSlot.attrtype == AttrType.Water)
		{
			m_frameSprite.spriteName = "bg_slot_frame_b";
			m_attrIconSprite.spriteName = "ico_atk_water";
			m_attrLabel.text = GetScript("COMMON_ATTR_WATER");
			m_attrLabel.color = new Color(43 / 255f, 155 / 255f, 255 / 255f);
		}
		else
		{
			m_frameSprite.spriteName = "bg_slot_frame_all";
			m_attrIconSprite.spriteName = "ico_cardthum_all";
			m_attrLabel.text = GetScript("COMMON_ATTR_ALL");
			m_attrLabel.color = new Color(211 / 255f, 206 / 255f, 181 / 255f);
		}

		m_buffIconSprite.gameObject.SetActive(true);
		m_buffLabel.gameObject.SetActive(true);

		// Skill names come from localized script keys; a positive type other than Smash or Spell
		// leaves the buff widgets visible with whatever they showed before.
		if (m_infoCharCardSlot.skilltype > 0)	// 2: smash (physical), 3: spell (magic)
		{
			if (m_infoCharCardSlot.skilltype == Battle.SkillType.Smash)
			{
				m_buffIconSprite.spriteName = "ico_skill_a";
				m_buffLabel.text = GetScript("CARDSLOT_SMASH");
				m_buffLabel.color = new Color(255 / 255f, 132 / 255f, 0);
			}
			else if (m_infoCharCardSlot.skilltype == Battle.SkillType.Spell)
			{
				m_buffIconSprite.spriteName = "ico_skill_p";
				m_buffLabel.text = GetScript("CARDSLOT_SPELL");
				m_buffLabel.color = new Color(203 / 255f, 1, 24 / 255f);
			}
		}
		else
		{
			m_buffIconSprite.gameObject.SetActive(false);
			m_buffLabel.gameObject.SetActive(false);
		} 
	}

	void SetStatusData()
	{
		SetCost();
		SetAttack();
		SetHp();

		SetSkill();
	}

	/// <summary>
	/// Example: limit 50, other slots 40, chosen card 8 gives "48 / 50" in white; chosen card 15
	/// gives "55 / 50", red and blinking, with OK disabled.
	/// </summary>
	void SetCost()
	{
		int newCost = 0;
		int totalCost = 0;
		int charCost = Util.CharacterUtil.GetCharacterCost(m_charSN);
		int curCost = Util.CharacterUtil.GetCurTotalCost(m_charSN, m_infoCharCardSlot.slot_num, 0);
		int oldSlotCost = Util.CharacterUtil.GetUserCardCost(m_oldCardSN, m_characterData.ihsn, m_infoCharCardSlot.slot_num);

		// After the pre-selected card is clicked off, the total still counts the slot's current
		// card through oldSlotCost.
		if (m_currSelectedCardSN > 0)
		{
			Data.Card newCardData = dataManager.myCardMap[m_currSelectedCardSN];
			if (newCardData != null)
			{
				newCost = Util.CharacterUtil.GetUserCardCost(newCardData.ucsn, m_characterData.ihsn, m_infoCharCardSlot.slot_num);
			}
		}
		else
			newCost = oldSlotCost;

		totalCost = newCost + curCost;

		m_costLabel.text = totalCost + " / " + charCost;

		// This branch never turns OK on; OnItemClick sets it first, so an over-budget result wins.
		if (totalCost <= charCost)
		{
			m_costLabel.color = Color.white;

			if (m_costLabel.GetComponent<TweenColor>() != null)
				Destroy(m_costLabel.GetComponent<TweenColor>());
		}
		else
		{
			m_costLabel.color = Color.red;

			if (m_costLabel.GetComponent<TweenColor>() == null)
			{
				// One ping-pong tween fades the red text on a 0.7 second cycle; the null check
				// stops a second one being added.
				TweenColor tween = TweenColor.Begin(m_costLabel.gameObject, 0.7f, new Color(1, 0, 0, 0));
				tween.style = UITweener.Style.PingPong;
			}

			m_okBtn.GetComponent<UIImageButton>().isEnabled = false;
		}
	}
	
	void SetAttack()
	{
		// 해당 슬롯에 카드를 선택하지 않았을 때 보관할 값을 가져온다.
		AttrValueSet curTotalAtk = Util.CharacterUtil.GetTotalAtk(m_characterData);
		// Second total computed with m_oldCardSN and 0; the selected card's share is added to it
		// and compared with the unchanged current total.
		AttrValueSet changeTotalAtk = Util.CharacterUtil.GetTotalAtk(m_characterData, m_oldCardSN, 0);

		// 선택한 카드의 버프 값 추가
		float slotBufAtk = Util.CharacterUtil.GetCardSlotBufAtk( m_characterData.ihsn, m_infoCharCardSlot.slot_num);

		// 가슬롯에 카드가 선택 됬을 때.
		if (m_currSelectedCardSN > 0)
		{
			Data.Card cardData = dataManager.myCardMap[m_currSelectedCardSN];
			Info.InfoCard infoCard = infoManager.infoCardMap[cardData.icsn];

			// Only the card's own attribute grows: atk 150 with slot buff 2 adds 300; the int
			// casts below drop fractions.
			changeTotalAtk.Add( infoCard.attrtype, cardData.atk * slotBufAtk);  // 선택한 카드슬롯 버프 추가

			m_atkEarthLabel.text = GetStatusText((int)curTotalAtk.earth, (int)changeTotalAtk.earth);
			m_atkFireLabel.text = GetStatusText((int)curTotalAtk.fire, (int)changeTotalAtk.fire);
			m_atkAirLabel.text = GetStatusText((int)curTotalAtk.air, (int)changeTotalAtk.air);
			m_atkWaterLabel.text = GetStatusText((int)curTotalAtk.water, (int)changeTotalAtk.water);
		}
		else
		{
			// No selection: current totals shown plain.
			m_atkEarthLabel.text = Util.Formatter.Currency((int)curTotalAtk.earth);
			m_atkFireLabel.text = Util.Formatter.Currency((int)curTotalAtk.fire);
			m_atkAirLabel.text = Util.Formatter.Currency((int)curTotalAtk.air);
			m_atkWaterLabel.text = Util.Formatter.Currency((int)curTotalAtk.water);
		}
	}
	void SetHp()
	{
		int curTotalHp = Util.CharacterUtil.GetTotalHp(m_characterData);
		int changeTotalhp = Util.CharacterUtil.GetTotalHp(m_characterData, m_oldCardSN, 0);

		// 선택한 카드의 버프 값 추가
		float slotBufhp = Util.CharacterUtil.GetCardSlotBufHP( m_characterData.ihsn, m_infoCharCardSlot.slot_num);

		if (m_currSelectedCardSN > 0)
		{
			Data.Card cardData = dataManager.myCardMap[m_currSelectedCardSN];
			Info.InfoCard infoCard = infoManager.infoCardMap[cardData.icsn];

			// hp 80 with buff 1.25 adds 100; the product is truncated to int.
			changeTotalhp += (int)(cardData.hp * slotBufhp);
			m_hpLabel.text = GetStatusText(curTotalHp, changeTotalhp);
		}
		else
		{
			m_hpLabel.text = Util.Formatter.Currency(curTotalHp);
		}
	}

	/// <summary>
	/// NGUI color markup: a rise from 900 to 1000 shows 1000 in green with (+100); equal values
	/// show plain; a drop shows the new value in red with the negative difference in brackets and
	/// no plus sign added.
	/// </summary>
	string GetStatusText(int oldValue, int newValue)
	{
		if (oldValue < newValue)
		{
			return "[9ae82e]" + Util.Formatter.Currency(newValue) + "(" + "+" + Util.Formatter.Currency(newValue - oldValue) + ")" + "[-]";
		}
		else if (oldValue == newValue)
		{
			return Util.Formatter.Currency(newValue);
		}
		else
		{
			return "[ff503d]" + Util.Formatter.Currency(newValue) + "(" + Util.Formatter.Currency(newValue - oldValue) + ")" + "[-]";
		}
	}

	/// <summary>
	/// Uses the selected card, or the slot's current card when nothing is selected; only when
	/// neither exists is the skill icon hidden and the name cleared.
	/// </summary>
	void SetSkill()
	{
		Data.Card cardData = null;

		if (m_currSelectedCardSN > 0)
		{
			cardData = dataManager.myCardMap[m_currSelectedCardSN];
		}
		else
		{
			cardData = dataManager.myCardMap[m_oldCardSN];
		}

		if (cardData == null)
		{
			m_skillIconSprite.gameObject.SetActive(false);
			m_skillNameLabel.text = string.Empty;
			return;
		}
	}

	// 카드 아이템 클릭
	void OnItemClick(GameObject go)
	{
		CardThumbnailUI ctui = null;
		ctui = go.GetComponent<CardThumbnailUI>();

		// Clicking the selected card, including the pre-selected one, toggles it off and the
		// preview falls back to the slot's current card.
		if (ctui.cardData.ucsn == m_currSelectedCardSN)
		{
			m_selectedCardList.Remove(dataManager.myCardMap[m_currSelectedCardSN]);
			m_currSelectedCardSN = 0;
			ctui.SetSelect(false, false);
			m_currSelectedObject = null;
			SetCard(m_oldCardSN);
		}
		else
		{
			// A new pick replaces the previous card, so the list holds at most one card from this
			// handler.
			if (m_currSelectedCardSN > 0)
			{
				m_selectedCardList.Remove(dataManager.myCardMap[m_currSelectedCardSN]);
				if (m_currSelectedObject != null)
					DeselectObject();
			}

			m_currSelectedCardSN = ctui.cardData.ucsn;
			m_selectedCardList.Add(dataManager.myCardMap[m_currSelectedCardSN]);
			SelectObject(go);
			SetCard(ctui.cardData.ucsn);
		}

		// 선택된 아이템 표시
		SetSelectedItem();

		// Must come before SetCost, which can switch OK off again when over budget.
		m_okBtn.GetComponent<UIImageButton>().isEnabled = (m_currSelectedCardSN > 0);

		// Same steps as SetStatusData, rerun for the new selection.
		SetCost();
		SetAttack();
		SetHp();
		SetSkill();
	}

	// equip btn click
	void OnClickEquip (GameObject go)
	{
		// Nothing selected: nothing happens.
		if(m_currSelectedCardSN == 0)
		{
			return;
		}

		// The button is switched off and straight back on; m_callBack is not called and the popup
		// stays open.
		m_okBtn.GetComponent<UIImageButton>().isEnabled = false;

		m_okBtn.GetComponent<UIImageButton>().isEnabled = true;
	}
}
