/*
 * Runs the card growth screen, where the player picks one base card and up to a set number of
 * material cards, previews the experience they would add and sends a growth request to the server.
 * ShowUI and InitUI clear the selection. Clicks in the shared card list then flow through SetBCard
 * or SetMCard. Each change recomputes the shared state (m_bCard, m_infoBCard, m_mCardList,
 * m_growthPrice) and then refreshes the exp bar, help text, cost, buttons and card list, in that
 * order. OnClickGrowth checks gold and rarity before StartCompose sends the request. OnComposeEnd
 * applies the server's answer to the local card map and shows the result popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardGrowthUI : BaseBehaviour
{
    [SerializeField]
    private GameObject m_bCardBg;
    [SerializeField]
    private GameObject m_bCardPosition;
    [SerializeField]
    private ExpBarCtrl m_bCardExpSlider;
    [SerializeField]
    private UILabel m_sliderExpLabel;
    [SerializeField]
    private GameObject m_bCardLevelObj;
    [SerializeField]
    private UILabel m_bCardOldLevelLabel;
    [SerializeField]
    private UILabel m_bCardNewLevelLabel;
    [SerializeField]
    private GameObject m_mCardPanel;
    [SerializeField]
    private UIGrid m_mCardGrid;
    [SerializeField]
    private GameObject m_mCardHelp;
    [SerializeField]
    private UILabel m_mCardCntLabel;
    [SerializeField]
    private UILabel m_goldLabel;
    [SerializeField]
    private GameObject m_growthBtn;
    [SerializeField]
    private GameObject m_resetBtn;
    [SerializeField]
    private CompositionCardList m_cardList;

    /// <summary>
    /// Set once the base card view has been created under m_bCardPosition, so later ShowUI calls
    /// reuse it.
    /// </summary>
    private bool m_inited;

    private CardUI m_cardUI;

    /// <summary>
    /// The chosen base card and its static info. Both are null while nothing is chosen, and most
    /// refresh methods branch on m_bCard being null.
    /// </summary>
    private Data.Card m_bCard;
    private Info.InfoCard m_infoBCard;
    /// <summary>
    /// Selected material cards in the order they were added. This order decides which request slot
    /// each one fills in StartCompose.
    /// </summary>
    private List<Data.Card> m_mCardList = new List<Data.Card>();

    /// <summary>
    /// Cost last computed by SetInfo. OnClickGrowth compares it with the user's gold, so SetInfo
    /// must run after every selection change.
    /// </summary>
    private int m_growthPrice;

    /// <summary>
    /// These flags track whether the base or material list has been shown since ShowUI. While a
    /// flag is false, SetCardList passes true as its third argument to the list for that mode.
    /// </summary>
    private bool m_initBList;
    private bool m_initMList;

    void Awake()
    {
        AddOnClick(m_growthBtn, OnClickGrowth);
        AddOnClick(m_resetBtn, OnClickReset);

        // A short click and a long click on the base card slot both open the card info popup.
        AddOnClick(m_bCardPosition, OnClickBCardInfo);
        AddOnLongClick(m_bCardPosition, OnClickBCardInfo);
    }

    void OnClickReset(GameObject go)
    {
        InitUI();
    }

    /// <summary>
    /// Entry point when the screen opens. It creates the base card view only the first time, clears
    /// both list flags so each list is set up fresh, and then resets all selection state through
    /// InitUI.
    /// </summary>
    public void ShowUI()
    {
        if ( m_inited == false )
        {
            if (m_cardUI == null)
            {
                m_cardUI = PrefabManager.LoadPrefab(m_bCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
                m_cardUI.GetComponent<CardUI>().InitCardUI(0.34f, "GrowthBCardUI");
            }

            m_inited = true;
        }

        // These flags are cleared before InitUI, so the SetCardList call inside it sees them as
        // not yet shown.
        m_initBList = false;
        m_initMList = false;

        InitUI();
    }

    /// <summary>
    /// Clears the base and the materials before any refresh step, because every Set* method reads
    /// m_bCard and m_mCardList. With no base chosen, SetCardList shows the base selection list.
    /// </summary>
    void InitUI()
    {
        InitBCard();
        InitMCard();

        SetBCardExp(false);

        SetHelpLabel();
        SetInfo();
        SetButton();

        SetCardList(true);
    }

    void InitBCard()
    {
        // Clearing both references puts the screen back in "choose a base" mode for all later
        // checks.
        m_bCard = null;
        m_infoBCard = null;

        m_cardUI.HideCardUI();
        m_bCardBg.SetActive(true);
        // Hides the base info button on the parent composition screen, since there is no base card
        // to show.
        NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(false);
    }

    void InitMCard()
    {
        m_mCardList.Clear();
        DestroyAllChildren(m_mCardGrid.gameObject);

        // Unity's Destroy only takes effect at the end of the frame. Waiting one frame lets the
        // grid reposition and MovePanel count only the children that remain.
        SetTimeoutFrame(1, delegate
        {
            m_mCardGrid.repositionNow = true;
            MovePanel(false);
        });
    }

    /// <summary>
    /// With showAni false, the bar snaps to the base card's current exp. With showAni true, the bar
    /// animates toward the exp the base would have after consuming every selected material.
    /// </summary>
    public void SetBCardExp(bool showAni)
    {
        if (m_bCard == null)
        {
            m_bCardExpSlider.gameObject.SetActive(false);
            m_bCardLevelObj.SetActive(false);
        }
        else
        {
            m_bCardExpSlider.gameObject.SetActive(true);
            m_bCardLevelObj.SetActive(true);
            
            if ( showAni == false )
            {
                // Both level labels start at the current level. OnChangeLevel then moves the new
                // level label as the bar crosses level boundaries.
                m_bCardExpSlider.InitCardExp(m_bCard, null, SetExpLabel, OnChangeLevel);

                m_bCardOldLevelLabel.text = "Lv." + m_bCard.level.ToString();
                m_bCardNewLevelLabel.text = "Lv." + m_bCard.level.ToString();
            }
            else
            {
                int expSum = 0;

                foreach (var mCard in m_mCardList)
                {
                    // Each material gives its base compose exp times its level, and 1.5 times that
                    // (rounded down) if its attribute matches the base. For example, a level 3
                    // material with base exp 100 gives 300, or floor(150)*3 = 450 if it matches.
                    Info.InfoCard infoMCard = infoManager.infoCardMap[mCard.icsn];

                    if (m_infoBCard.attrtype != infoMCard.attrtype)
                    {
                        expSum += infoMCard.compose_base_exp * mCard.level;
                    }
                    else
                    {
                        expSum += (Mathf.FloorToInt((float)infoMCard.compose_base_exp * 1.5f) * mCard.level);
                    }
                }

                // The total gets a further 1.5x when the server day matches the base card's
                // attribute: Monday Earth, Tuesday Fire, Wednesday Water, Thursday Air. For
                // example, 450 becomes floor(675) = 675.
                var dayOfWeek = Util.TimeUtil.GetServerNowDateTime().DayOfWeek;
                if (dayOfWeek == DayOfWeek.Monday && m_infoBCard.attrtype == AttrType.Earth ||
                    dayOfWeek == DayOfWeek.Tuesday && m_infoBCard.attrtype == AttrType.Fire ||
                    dayOfWeek == DayOfWeek.Wednesday && m_infoBCard.attrtype == AttrType.Water ||
                    dayOfWeek == DayOfWeek.Thursday && m_infoBCard.attrtype == AttrType.Air)
                {
                    expSum = Mathf.FloorToInt((float)expSum * 1.5f);
                }

                // Builds a temporary card with the level and exp the base would reach. The exp bar
                // can then animate to it without changing the real card data.
                int tmpLevel = Util.CardUtil.GetCardLevel(m_bCard.exp + expSum, m_infoBCard.rarity);
                var tmpCardData = Util.CardUtil.CreateCardByInfoSN(m_bCard.icsn, tmpLevel);
                tmpCardData.exp = m_bCard.exp + expSum;

                m_bCardExpSlider.PlayCardExpAni(tmpCardData, ExpBarCtrl.SpeedType.CONST_SPEED, 3.0f);
            }            
        }
    }

    /// <summary>
    /// Callback from the exp bar that shows progress as "current/needed".
    /// </summary>
    void SetExpLabel(int numerator, int denominator)
    {
        m_sliderExpLabel.text = numerator.ToString() + "/" + denominator.ToString();
    }

    /// <summary>
    /// Reads the number after the three-character "Lv." prefix, so "Lv.12" parses to 12, and moves
    /// it up or down by one. If the label does not parse, it is left unchanged.
    /// </summary>
    void OnChangeLevel(bool isLevelUp)
    {
        int lv = 0;

        if (int.TryParse(m_bCardNewLevelLabel.text.Substring(3), out lv))
        {
            if (isLevelUp)
                m_bCardNewLevelLabel.text = "Lv." + (lv + 1);
            else
                m_bCardNewLevelLabel.text = "Lv." + (lv - 1);
        }
    }

    void SetHelpLabel()
    {
        // The material hint appears only after a base is chosen and while no materials have been
        // added.
        m_mCardHelp.SetActive(m_bCard != null && m_mCardList.Count == 0);
    }

    void SetInfo()
    {
        // Shows the material count against the cap, such as "3 / N".
        m_mCardCntLabel.text = m_mCardList.Count.ToString() + " / " + Util.CompositionUtil.MAX_GROWTH_MCARD_CNT.ToString();

        // The price depends on the base card's rarity, its level and the number of materials. With
        // no base chosen, it is 0.
        if (m_bCard != null && m_infoBCard != null)
            m_growthPrice = Util.CompositionUtil.GetGrowthPrice(m_infoBCard.rarity, m_bCard.level, m_mCardList.Count);
        else
            m_growthPrice = 0;

        m_goldLabel.text = Util.Formatter.Currency(m_growthPrice);

        //Cost가 보유 재화 이상일 경우 Red
        if (dataManager.myUser.gold < m_growthPrice)
        {
            // The enabled TweenColor tints the cost label when gold is short. On the other branch
            // it is stopped and the label is reset to white.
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
        // Growth needs a base and at least one material. Reset only needs a base.
        m_growthBtn.GetComponent<UIButton>().isEnabled = ( m_bCard != null && m_mCardList.Count > 0);
        m_resetBtn.GetComponent<UIButton>().isEnabled = !( m_bCard == null);
    }

    /// <summary>
    /// Chooses the list mode from whether a base is chosen. The base list reports clicks to
    /// OnClickBCard, and the material list reports them to OnClickMCard. Both receive the current
    /// material list.
    /// </summary>
    void SetCardList(bool refreshList)
    {
        if (m_bCard == null)
        {            
            // Inside this branch m_bCard is null, so the base id passed here is always 0.
            m_cardList.SetCardList(GetScript("COMPOSITION_SELECT_BASE"), Enum.CSP_MODE.CSP_BASECARD_GROWTH, !m_initBList, (m_bCard == null ? 0 : m_bCard.ucsn), m_mCardList, OnClickBCard);

            m_initBList = true;
        }
        else
        {
            m_cardList.SetCardList(GetScript("COMPOSITION_SELECT_M"), Enum.CSP_MODE.CSP_MCARD_GROWTH, !m_initMList, (m_bCard == null ? 0 : m_bCard.ucsn), m_mCardList, OnClickMCard);

            m_initMList = true;
        }
    }

    void OnClickBCard(GameObject go)
    {
        SetBCard(go.GetComponent<CardThumbnailUI>().cardData.ucsn);
    }

    /// <summary>
    /// Loads the card from the user's card map and its info from the info map, shows it in the base
    /// slot and snaps the exp bar. It then re-runs the same refresh chain, which switches the card
    /// list to material mode.
    /// </summary>
    void SetBCard(int ucsn)
    {
        m_bCard = dataManager.myCardMap[ucsn];

        if (m_bCard == null)
            return;

        m_infoBCard = infoManager.infoCardMap[m_bCard.icsn];

        if (m_infoBCard == null)
            return;

        m_cardUI.SetCardUI(m_bCard, true);

        m_bCardBg.SetActive(false);

        SetBCardExp(false);

        SetHelpLabel();
        SetInfo();
        SetButton();
        SetCardList(true);

        // Shows the base info button on the parent screen now that a base card is set.
        NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(true);
    }

    void OnClickMCard(GameObject go)
    {
        SetMCard(go.GetComponent<CardThumbnailUI>().cardData.ucsn);
    }

    /// <summary>
    /// Looks up the card by id and passes it to the overload that toggles its selection.
    /// </summary>
    void SetMCard(int ucsn)
    {
        Data.Card addMCard = dataManager.myCardMap[ucsn];

        SetMCard(addMCard);
    }

    /// <summary>
    /// Toggles a material. A card not yet selected is added with a thumbnail. A card already
    /// selected is removed along with its thumbnail. Adding past the cap shows a disabled notice
    /// and changes nothing.
    /// </summary>
    void SetMCard(Data.Card mCard)
    {
        if (mCard == null)
            return;

        if (!m_mCardList.Contains(mCard))
        {
            if (m_mCardList.Count >= Util.CompositionUtil.MAX_GROWTH_MCARD_CNT)
            {
                m_cardList.ShowDisable(Enum.DISABLE_REASON.DISABLE_MAX_GROWTH_MCARD);
                return;
            }

            m_mCardList.Add(mCard);

            var thumbnail = PrefabManager.LoadPrefab(m_mCardGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
            // The thumbnail's click and delete handlers both go to OnClickMCard, so tapping a
            // selected material calls SetMCard again and removes it.
            thumbnail.InitUI(gameObject, OnClickMCard, false, true, false, true);
            thumbnail.SetData(mCard);
            thumbnail.ShowDeleteBtn(true, OnClickMCard);

            thumbnail.transform.localScale = Vector3.one * 0.8f;

            m_mCardGrid.repositionNow = true;

            // After an add, the panel scrolls so the newest thumbnail is visible.
            MovePanel(true);
        }
        else
        {
            m_mCardList.Remove(mCard);
            // Finds the thumbnail by card id and destroys the first match.
            var mCardThumbnailUIArr = m_mCardGrid.GetComponentsInChildren<CardThumbnailUI>();
            foreach (var mCardThumbnailUI in mCardThumbnailUIArr)
            {
                if ( mCardThumbnailUI.cardData.ucsn == mCard.ucsn )
                {
                    Destroy(mCardThumbnailUI.gameObject);
                    break;
                }
            }

            // The reposition waits one frame for the same reason as in InitMCard.
            SetTimeoutFrame(1, delegate
            {
                m_mCardGrid.repositionNow = true;
                MovePanel(false);
            });
        }

        // The preview always animates from the base card's real exp to the total for the updated
        // selection.
        SetBCardExp(true);

        SetHelpLabel();
        SetInfo();
        SetButton();

        SetCardList(false);
    }

    /// <summary>
    /// Springs the material panel so the end of the grid lines up with the right edge of the clip
    /// area. For example, a clip width of 600 with 5 cells of 150 gives a target of 600 - 750 =
    /// -150. If the cells fit inside the clip width, the target is 0.
    /// </summary>
    void MovePanel(bool isAdd)
    {
        float width = m_mCardPanel.GetComponent<UIPanel>().clipRange.z;
        float cellWidth = m_mCardGrid.cellWidth * m_mCardGrid.transform.childCount;

        SpringPanel panel = m_mCardPanel.GetComponent<SpringPanel>();
        if (panel == null)
        {
            panel = m_mCardPanel.AddComponent<SpringPanel>();
        }

        float moveX = (width - cellWidth);

        if( moveX > 0)
        {
            moveX = 0;
        }

        // On removal, the panel only moves if it is scrolled past the new target. At -50 with a
        // target of -150 it stays put. At -300 it springs back to -150.
        if ( isAdd == false )
        {
            if ( m_mCardPanel.transform.localPosition.x > moveX )
            {
                return;
            }
        }

        panel.target = new Vector3(moveX, m_mCardPanel.transform.localPosition.y, m_mCardPanel.transform.localPosition.z);
        panel.strength = 13f;

        panel.enabled = true;
    }

    /// <summary>
    /// True if any material is a Normal type card with rarity above 2. OnClickGrowth then asks for
    /// confirmation before consuming it.
    /// </summary>
    bool ContainsHighRare()
    {
        foreach( Data.Card card in m_mCardList )
        {
            if ( infoManager.infoCardMap[card.icsn].rarity > 2 && infoManager.infoCardMap[card.icsn].cardtype == Enum.CardType.Normal )
            {
                return true;
            }
        }

        return false;
    }

    void OnClickGrowth(GameObject go)
    {
        if (m_bCard == null || m_mCardList.Count <= 0)
            return;

        // If gold is short, the player is offered the gold shop and no request is sent.
        if ( dataManager.myUser.gold < m_growthPrice )
        {
            CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_GOLD_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), delegate
            {
                ShopMainPopup.Show(Enum.ShopCategory.ChargeGold);
            }, null);

            return;
        }

        if (ContainsHighRare())
        {
            CommonYesNoPopup.Show(string.Empty, GetScript("COMPOSITION_GROWTH_HIGH_RARE"), delegate
            {
                StartCompose();
            }, null);
        }
        else
        {
            StartCompose();
        }
    }

    /// <summary>
    /// Packs the base id and up to ten material ids in list order. Unused slots are sent as 0.
    /// </summary>
    void StartCompose()
    {
        Msg.Card.ReqCardGrowth reqCardGrowth = new Msg.Card.ReqCardGrowth
                                                        (
                                                            m_bCard.ucsn,
                                                            (m_mCardList.Count >= 1 ? m_mCardList[0].ucsn : 0),
                                                            (m_mCardList.Count >= 2 ? m_mCardList[1].ucsn : 0),
                                                            (m_mCardList.Count >= 3 ? m_mCardList[2].ucsn : 0),
                                                            (m_mCardList.Count >= 4 ? m_mCardList[3].ucsn : 0),
                                                            (m_mCardList.Count >= 5 ? m_mCardList[4].ucsn : 0),
                                                            (m_mCardList.Count >= 6 ? m_mCardList[5].ucsn : 0),
                                                            (m_mCardList.Count >= 7 ? m_mCardList[6].ucsn : 0),
                                                            (m_mCardList.Count >= 8 ? m_mCardList[7].ucsn : 0),
                                                            (m_mCardList.Count >= 9 ? m_mCardList[8].ucsn : 0),
                                                            (m_mCardList.Count >= 10 ? m_mCardList[9].ucsn : 0)
                                                        );

        dataManager.Request<Msg.Card.ReqCardGrowth>(reqCardGrowth, OnComposeEnd);
    }

    void OnComposeEnd(string serverFile, Msg.Card.ReqCardGrowth requestData, string answerData, string error)
    {
        // A positive message code means success. Specific failure codes open the cash or gold
        // charge prompt, and any other code shows the server's message.
        Msg.Card.AnsCardGrowth msgAns = Msg.Card.AnsCardGrowth.Parse(answerData);

        if (msgAns.msgCode > 0)
        {
            uiManager.achievementUI.StopShowingBanner();
            Util.DailyMissionUtil.UpdateDailyMission(msgAns.idmsn, msgAns.idmsn_cnt, (msgAns.idmsn_is_clear == "Y" ? true : false));

            if (msgAns.d_gold > 0) Util.UserUtil.updateGold(msgAns.c_gold);

            // 변경 되기 전 정보
            Data.Card bCard = new Data.Card();
            bCard.CopyFrom(dataManager.myCardMap[msgAns.cData.ucsn]);
                        
            // The server's card data replaces the local entry only if the base is still in the
            // map.
            if (dataManager.myCardMap.ContainsKey(msgAns.cData.ucsn))
                dataManager.myCardMap[msgAns.cData.ucsn] = msgAns.cData;

            if( msgAns.is_fullup == "Y" )
                Util.CardUtil.AddCardCollectionFullUp( msgAns.cData.icsn );


            Util.AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
            Util.MailUtil.OnAddMailData(msgAns.mDataMap);

            // Each nonzero material id from the request is removed from the local card map,
            // because those cards were consumed.
            if (requestData.m_ucsn1 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn1))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn1);
            }
            if (requestData.m_ucsn2 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn2))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn2);
            }
            if (requestData.m_ucsn3 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn3))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn3);
            }
            if (requestData.m_ucsn4 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn4))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn4);
            }
            if (requestData.m_ucsn5 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn5))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn5);
            }
            if (requestData.m_ucsn6 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn6))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn6);
            }
            if (requestData.m_ucsn7 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn7))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn7);
            }
            if (requestData.m_ucsn8 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn8))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn8);
            }
            if (requestData.m_ucsn9 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn9))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn9);
            }
            if (requestData.m_ucsn10 > 0 && dataManager.myCardMap.ContainsKey(requestData.m_ucsn10))
            {
                dataManager.myCardMap.Remove(requestData.m_ucsn10);
            }
            
            // Once the popup is ready, it shows the result, refreshes the header and resets the
            // screen. The same base is selected again only if it is still below its max level.
            var popUpObject = popupManager.Show(PopupManager.Popup.Card_CardResult, delegate (PopupManager.Popup po, GameObject popupObject)
            {
                popupObject.GetComponent<CardResultPopup>().ShowResult();

                uiManager.headerUI.Refresh();

                InitUI();

                if (msgAns.cData.level < msgAns.cData.level_max)
                {
                    SetBCard(msgAns.cData.ucsn);
                }
            });

            // The popup receives the old and new base card and whether the server reported a large
            // success.
            popUpObject.GetComponent<CardResultPopup>().SetGrowthResult(bCard, msgAns.cData, msgAns.is_large_success == "Y" );
        }
        else if (Util.UserUtil.isMsgCodeCashNotEnough(msgAns.msgCode))
        {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
        }
        else if (Util.UserUtil.isMsgCodeGoldNotEnough(msgAns.msgCode))
        {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }
    }

    /// <summary>
    /// Opens the card info popup for the current base. It does nothing if no base is chosen.
    /// </summary>
    public void ShowBaseCardInfo()
    {
        if (m_bCard != null)
        {
            GameObject cardInfoPopupObject = popupManager.Show(PopupManager.Popup.Card_CardInfo);
            cardInfoPopupObject.GetComponent<CardInfoPopup>().ShowCardInfo(m_bCard);
        }
    }

    void OnClickBCardInfo(GameObject go)
    {
        ShowBaseCardInfo();
    }

    /// <summary>
    /// For the character's card slots 1 to 6, any slotted card that is currently a selected
    /// material is dropped through the SetMCard toggle. The list is then refreshed.
    /// </summary>
    void OnChangeCharacter(int infoCharSN)
    {
        Data.Character data = Util.CharacterUtil.GetCharacterDataByInfoCharSN(infoCharSN);
        Data.CharCardSlot charCardSlot = Util.CharacterUtil.GetCardSlot(data);

        if (charCardSlot.slot_ucsn1 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn1]))
        {
            SetMCard(charCardSlot.slot_ucsn1);
        }
        if (charCardSlot.slot_ucsn2 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn2]))
        {
            SetMCard(charCardSlot.slot_ucsn2);
        }
        if (charCardSlot.slot_ucsn3 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn3]))
        {
            SetMCard(charCardSlot.slot_ucsn3);
        }
        if (charCardSlot.slot_ucsn4 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn4]))
        {
            SetMCard(charCardSlot.slot_ucsn4);
        }
        if (charCardSlot.slot_ucsn5 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn5]))
        {
            SetMCard(charCardSlot.slot_ucsn5);
        }
        if (charCardSlot.slot_ucsn6 > 0 && m_mCardList.Contains(dataManager.myCardMap[charCardSlot.slot_ucsn6]))
        {
            SetMCard(charCardSlot.slot_ucsn6);
        }

        SetCardList(false);
    }

    /// <summary>
    /// If the base card was sold, the whole screen resets. Otherwise each sold card that was a
    /// selected material is removed through the toggle.
    /// </summary>
    void OnSellCard(List<Data.Card> cardList)
    {
        if (cardList.Contains(m_bCard))
        {
            InitUI();
            return;
        }

        foreach( var c in cardList )
        {
            if ( m_mCardList.Contains(c) )
            {
                SetMCard(c);
            }
        }

        SetCardList(true);
    }

    /// <summary>
    /// Recomputes the cost and its color after the gold balance changes.
    /// </summary>
    void OnChargeGold()
    {
        SetInfo();
    }

    /// <summary>
    /// Clears any current selection before making the given card the base.
    /// </summary>
    void SetCardFromCardInfo(int ucsn)
    {
        InitUI();

        SetBCard(ucsn);
    }

    /// <summary>
    /// Locking a selected material removes it from the selection. Unlocking only refreshes the
    /// list.
    /// </summary>
    public void CardLocked(int ucsn, bool isLock)
    {
        if ( isLock )
        {
            foreach (var card in m_mCardList)
            {
                if (card.ucsn == ucsn)
                {
                    SetMCard(ucsn);
                    break;
                }
            }
        }

        SetCardList(false);
    }

    /// <summary>
    /// Clears the tutorial overlay and pauses the tutorial, then runs the normal growth click, so
    /// the gold and rarity checks still apply.
    /// </summary>
    void TutorialGrowth()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();
        tutorialManager.DisableCover();
        OnClickGrowth(m_growthBtn);
    }
}
