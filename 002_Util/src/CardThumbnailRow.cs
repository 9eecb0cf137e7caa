/*
 * Draws one row of a card selection list with up to NUM_OF_CARD_IN_ROW thumbnails. SetParent must
 * come first, because every later step reads the SelectCardCtrl on that parent for its mode, base
 * card, slot filters and click handler. ShowUI takes a CardRowItemDetail, creates the thumbnails
 * on its first call and then fills them. SetSelectable decides per card whether it can be clicked
 * and, when it can't, attaches a reason that the parent shows on tap. SetSelect highlights the
 * thumbnails whose cards appear in a given selected list. The tutorial methods simulate taps by
 * finding thumbnails through their index-based object names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardThumbnailRow : ListPanelItem
{
    [SerializeField]protected UIGrid m_cardThumbGrid;
    /// <summary>
    /// Paired by index with m_cardThumb. An active marker flags a slot whose card entry has no user
    /// serial.
    /// </summary>
    [SerializeField]protected GameObject[] m_emptySlot = new GameObject[NUM_OF_CARD_IN_ROW];
    protected CardThumbnailUI[] m_cardThumb = new CardThumbnailUI[NUM_OF_CARD_IN_ROW];

    /// <summary>
    /// The row width shared by all rows. The arrays above are sized from it when each row is
    /// constructed, and every loop below runs up to it.
    /// </summary>
    public static int NUM_OF_CARD_IN_ROW = 4;

    protected CardRowItemDetail m_cardRow;
    protected GameObject m_parent;
    /// <summary>
    /// Set after the thumbnails are created, so ShowUI builds them only once per row object.
    /// </summary>
    protected bool m_init = false;

    #region Public Func.
    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// For each filled thumbnail, scans every card of every selected row until one matches, then
    /// calls the thumbnail's SetSelect with the result.
    /// </summary>
    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {
        bool[] isSelected = new bool[NUM_OF_CARD_IN_ROW];

        for (int i = 0; i < NUM_OF_CARD_IN_ROW; i++)
        {
            isSelected[i] = false;
            // Empty or not-yet-created thumbnails are skipped entirely, so their SetSelect is
            // never called here.
            if (m_cardThumb[i] == null || m_cardThumb[i].isEmpty == true) continue;

            foreach (ListPanelItemDetail card in selectedList)
            {
                CardRowItemDetail rowCard = card as CardRowItemDetail;
                foreach (Data.Card selectedCard in rowCard.cardList)
                {
                    // In gacha ticket stock mode, a match on info serial icsn marks the thumbnail,
                    // so a selected card with icsn 101 marks every thumbnail with icsn 101.
                    // Otherwise, or if icsn differs, only the same owned card (equal ucsn)
                    // matches.
                    if (m_parent.GetComponent<SelectCardCtrl>().mode == Enum.CSP_MODE.SELECT_GACHA_TICKET_STOCK && 
                        selectedCard.icsn == m_cardThumb[i].cardData.icsn)
                    {
                        isSelected[i] = true;
                        break;
                    }
                    else if (m_cardThumb[i].cardData.ucsn == selectedCard.ucsn)
                    {
                        isSelected[i] = true;
                        break;
                    }
                }
                // Stops scanning further selected rows once this thumbnail is marked.
                if (isSelected[i] == true) break;
            }

            m_cardThumb[i].SetSelect(isSelected[i], true);
        }
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        m_cardRow = listPanelItemDetail as CardRowItemDetail;

        ShowCard();
    }
    #endregion

    #region Private Func.
    // Card Select Mode에 맞추어 GUI를 갱신합니다.
    private void ShowCard()
    {
        // Later calls skip creation and only refresh data on the existing thumbnails.
        if (!m_init)
        {
            InitCardThumbnail();
        }
        
        SetData();
    }

    // Card 초기화
    virtual protected void InitCardThumbnail()
    {
        for (int i = 0; i < NUM_OF_CARD_IN_ROW; i++)
        {
            // Each thumbnail is instantiated under the grid. Naming it by its index lets the
            // tutorial methods find slots "0", "1" and "3".
            m_cardThumb[i] = PrefabManager.LoadPrefab(m_cardThumbGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
            // The parent's onClickCard is read once here, so the parent must set it before the
            // first ShowUI. The fifth argument is false only in gacha ticket stock mode.
            m_cardThumb[i].InitUI(m_parent, m_parent.GetComponent<SelectCardCtrl>().onClickCard,
                true, true, m_parent.GetComponent<SelectCardCtrl>().mode != Enum.CSP_MODE.SELECT_GACHA_TICKET_STOCK, true, false);
            m_cardThumb[i].gameObject.name = i.ToString();
        }
        // Lays out the grid once, after all thumbnails have been added.
        m_cardThumbGrid.Reposition();
        m_init = true;
    }

    // ListPanelItemDetail 로부터 데이터를 받아 설정합니다.
    virtual protected void SetData()
    {
        // i carries the slot index from the filling loop into the clearing loop.
        int i = 0;
        foreach (Data.Card rowCard in m_cardRow.cardList)
        {
            // In gacha ticket stock mode every entry is shown, even one without a user serial. In
            // other modes a ucsn of 0 or below is drawn as an empty slot.
            if (rowCard.ucsn > 0 || m_parent.GetComponent<SelectCardCtrl>().mode == Enum.CSP_MODE.SELECT_GACHA_TICKET_STOCK)
            {
                m_emptySlot[i].SetActive(false);
                m_cardThumb[i].SetData(rowCard, m_parent.GetComponent<SelectCardCtrl>().mode);

                // Selectability is decided after SetData, once the thumbnail holds this card.
                SetSelectable(rowCard, m_cardThumb[i]);
            }
            else
            {
                m_emptySlot[i].SetActive(true);
                m_cardThumb[i].SetEmpty();
            }
            i++;
        }

        // Slots past the list's end hide both the thumbnail and the empty marker, and are renamed.
        // With three cards, slot 3 becomes "3.no slot", so TutorialSelectCard4 finds nothing to
        // tap.
        for (; i < NUM_OF_CARD_IN_ROW; i++)
        {
            m_emptySlot[i].SetActive(false);
            m_cardThumb[i].SetEmpty();
            m_cardThumb[i].gameObject.name = i.ToString() + ".no slot";
        }
    }

    // 카드를 Select할 수 있는지 판단하여 해당 카드 버튼의 Click event를 활성화/비활성화합니다.
    virtual protected void SetSelectable(Data.Card cData, CardThumbnailUI cardThumb)
    {
        Info.InfoCard iData = cData ? BaseBehaviour.infoManager.infoCardMap[cData.icsn] : null;
        SelectCardCtrl cardListCtrl = m_parent.GetComponent<SelectCardCtrl>();

        bool checkValidCard = cData != null && iData != null;
        // True means the card is not equipped, meaning no hero holds it (0).
        bool isEquipableCard = checkValidCard && Util.CardUtil.GetEquipmentCardChar(cData.ucsn) == 0;
        bool isUnlockedCard = checkValidCard && cData.is_lock != "Y";
        bool isLevelNotMaxCard = checkValidCard && cData.level < cData.level_max;
        // True when IsSkillLvMax reports false for this card.
        bool isExistMaxOrAwakenSkillCard = checkValidCard && !Util.CardUtil.IsSkillLvMax(cData);
        bool isEvoCard = checkValidCard && iData.is_strengthen == "Y";
        bool isMaxStrenCard = checkValidCard && Util.CardUtil.IsMaxStrengthen(cData);
        bool isDiffFromBaseCard = checkValidCard && cData.ucsn != cardListCtrl.baseCardSN;
        // Counts the owned cards that share this card's info serial, not only this one copy.
        bool isStockExist = checkValidCard && Util.CardUtil.GetCardCntByInfoSN(cData.icsn) > 0;

        Info.InfoSkill iSkillData = checkValidCard ? BaseBehaviour.infoManager.infoSkillMap[cData.issn] : null;

        // Only these four attributes act as a filter. Any other slotAttr value lets every
        // attribute through.
        bool isAttrSelected = cardListCtrl.slotAttr == AttrType.Earth || cardListCtrl.slotAttr == AttrType.Fire ||
                       cardListCtrl.slotAttr == AttrType.Air || cardListCtrl.slotAttr == AttrType.Water;
        bool isAttrSameAsSelected = isAttrSelected == false || cardListCtrl.slotAttr == iData.attrtype;
        bool isSkillTypeSelected = cardListCtrl.slotSkillType != Battle.SkillType.None;
        // SkillType.None likewise turns the skill filter off. With slotAttr Fire and no skill
        // type, a Water card fails and a Fire card with any skill passes.
        bool isSkillTypeSameAsSelected = isSkillTypeSelected == false || cardListCtrl.slotSkillType == iSkillData.skillType;
        bool isAddMCardSelectable = checkValidCard && isAttrSameAsSelected && isSkillTypeSameAsSelected;

        // The base card comes from the parent's baseCardSN. When no base card is found, the three
        // rarity and attribute checks below stay true.
        Data.Card baseCardData = BaseBehaviour.dataManager.myCardMap[cardListCtrl.baseCardSN];
        bool isStrenableRarity = true; bool isStrenableRaritySame = true; bool isStrenableAttr = true; 
        if (baseCardData != null)
        {
            // The base card's rarity must be at least the candidate's: a base of rarity 4 accepts
            // rarity 3 or 4 and rejects rarity 5.
            isStrenableRarity = checkValidCard && BaseBehaviour.infoManager.infoCardMap[BaseBehaviour.dataManager.myCardMap[cardListCtrl.baseCardSN].icsn].rarity >= iData.rarity;
            isStrenableRaritySame = checkValidCard && BaseBehaviour.infoManager.infoCardMap[BaseBehaviour.dataManager.myCardMap[cardListCtrl.baseCardSN].icsn].rarity == iData.rarity;
            isStrenableAttr = checkValidCard && BaseBehaviour.infoManager.infoCardMap[BaseBehaviour.dataManager.myCardMap[cardListCtrl.baseCardSN].icsn].attrtype == iData.attrtype;
        }

        // Starts false. A mode not listed in the switch leaves the thumbnail alone, with neither
        // SetEnable nor SetDisable called.
        bool isSelectable = false;
        switch (m_parent.GetComponent<SelectCardCtrl>().mode)
        {
            case Enum.CSP_MODE.CSP_MCARD_GROWTH: // 재료 카드 선택
                isSelectable = isEquipableCard && isUnlockedCard; // 장착하지 않은 카드이며 잠금 해제된 카드
                // The reasons are checked in priority order, so an equipped card reports the equip
                // reason even if it is also locked.
                if (isEquipableCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP);
                else if (isUnlockedCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_LOCKED);
                break;
            case Enum.CSP_MODE.CSP_MCARD_EVOL: // 진화재료 카드 선택
                isSelectable = isEquipableCard && isAddMCardSelectable; // 장착하지 않은 카드이며 진화 재료로 쓸 수 있는 카드(속성 스킬 일치)
                if (isEquipableCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_E);
                // Unlike the else-if chains in the other modes, both checks run here. A card
                // failing both gets SetDisable twice, with the condition-mismatch call last.
                if (isAddMCardSelectable == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MATCH_CONDITION);
                break;
            case Enum.CSP_MODE.CSP_BASECARD_GROWTH: // 성장 베이스 카드 선택
                // Disabled only when both the level and the skill level are at maximum.
                isSelectable = isLevelNotMaxCard || isExistMaxOrAwakenSkillCard; // 레벨 또는 스킬 레벨이 최대가 아닌 카드
                if (isLevelNotMaxCard == false && isExistMaxOrAwakenSkillCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAXLEVEL);
                break;
            case Enum.CSP_MODE.CSP_BASECARD_STRENG: // 강화 베이스 카드 선택
                // Traced: a strengthenable card that is not at max strengthen is selectable. A
                // max-strengthen card is selectable only at max level and unequipped; below max
                // level it is disabled with DISABLE_MAX_STRENGTHEN.
                isSelectable = isEvoCard && ((isMaxStrenCard == false) || (isMaxStrenCard && isLevelNotMaxCard == false && isEquipableCard)); // 강화 가능한 카드이며, 최대 강화 카드는 레벨이 최대이고 장착되지 않은 카드
                if (isEvoCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_STRENGTHENABLE);
                else if (isMaxStrenCard && isLevelNotMaxCard)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_MAX_STRENGTHEN);
                else if (isMaxStrenCard && isLevelNotMaxCard == false && isEquipableCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_S);
                break;
            case Enum.CSP_MODE.CSP_MCARD_STRENG: // 재료카드 이외의 빌드업을 위한 카드 선택
                isSelectable = isDiffFromBaseCard && isEquipableCard; // 기본카드와 다른 카드이면서 장착되지 않은 카드
                if (isDiffFromBaseCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_BASECARD_S);
                else if (isEquipableCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_S);
                break;
            case Enum.CSP_MODE.SELECT_GACHA_TICKET_STOCK:
                // Attribute failure is reported first, then rarity, then an empty stock.
                isSelectable = isStrenableAttr && isStrenableRarity && isStockExist; // 강화재료로 사용할수 있는 카드에 관하여 보유수가 0 이상
                if (isStrenableAttr == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_SAME_ATTR); // 기본카드와 속성이 같아야함.
                else if (isStrenableRarity == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_SAME_RARITY); // 카드 레어도가 기본카드보다 낮거나 같을 것
                else if (isStockExist == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NO_CARD); // 보유중인 카드장만 출력
                break;
            case Enum.CSP_MODE.SELECT_GACHA_TICKET_BASE:
                // All five conditions must hold: for example, an unequipped card other than the
                // base, at max strengthen and max level, with the same rarity as the base.
                isSelectable = isDiffFromBaseCard && isEquipableCard && (isMaxStrenCard && isLevelNotMaxCard == false && isStrenableRaritySame); // 기본카드와 다르고 장착되지 않았으며, 최대 강화/최대 레벨이고 레어도가 같은 카드
                // Failing the strengthen, level or rarity condition is reported before the
                // base-card and equip checks.
                if (isMaxStrenCard == false || isLevelNotMaxCard || isStrenableRaritySame == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_NOT_MATCH_CONDITION);
                else if (isDiffFromBaseCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_BASECARD_S); // 기본 카드와 같음.
                else if (isEquipableCard == false)
                    cardThumb.SetDisable(OnItemClickDisable, Enum.DISABLE_REASON.DISABLE_EQUIP_S);
                break;
        }

        // Only selectable cards are explicitly enabled; unselectable ones keep the state set by
        // SetDisable above.
        if (isSelectable == true)
        {
            cardThumb.SetEnable();
        }
    }

    /// <summary>
    /// Disabled thumbnails call this instead of the normal click. It reads the reason stored on the
    /// tapped thumbnail and hands it to the parent to show.
    /// </summary>
    virtual protected void OnItemClickDisable(GameObject go)
    {
        m_parent.GetComponent<SelectCardCtrl>().ShowDisable(go.GetComponent<CardThumbnailUI>().disableReason);
    }

    #endregion

    #region 튜토리얼
    /// <summary>
    /// Taps the first slot by sending OnClickItem to the object named "0". It does nothing if no
    /// child has that name.
    /// </summary>
    private void TutorialSelectCard1()
    {
        Transform tr = m_cardThumbGrid.transform.FindChild("0");
        if (tr != null)
        {
            tr.gameObject.SendMessage("OnClickItem", tr.gameObject);
        }
    }
    
    /// <summary>
    /// Clears the tutorial screen and pauses the tutorial before tapping the first slot.
    /// </summary>
    private void TutorialSelectCardForEquip()
    {
        BaseBehaviour.tutorialManager.ClearScreen();
        BaseBehaviour.tutorialManager.TutorialStartPause();

        Transform tr = m_cardThumbGrid.transform.FindChild("0");
        if (tr != null)
        {
            tr.gameObject.SendMessage("OnClickItem", tr.gameObject);
        }
    }
    
    /// <summary>
    /// Same simulated tap, aimed at the second slot, "1".
    /// </summary>
    private void TutorialSelectCard2()
    {
        Transform tr = m_cardThumbGrid.transform.FindChild("1");
        if (tr != null)
        {
            tr.gameObject.SendMessage("OnClickItem", tr.gameObject);
        }
    }
    
    /// <summary>
    /// Same simulated tap, aimed at the fourth slot, "3", which is missing when the row holds fewer
    /// than four cards.
    /// </summary>
    private void TutorialSelectCard4()
    {
        Transform tr = m_cardThumbGrid.transform.FindChild("3");
        if (tr != null)
        {
            tr.gameObject.SendMessage("OnClickItem", tr.gameObject);
        }
    }
    #endregion
}
