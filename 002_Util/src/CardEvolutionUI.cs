/*
 * Runs a two-slot card evolution screen: the player picks a base card, then a material card, from
 * a shared card list, and the screen shows the gold cost and enables the evolve button only when
 * both slots are filled. Picks go through SetBCard and SetMCard, which refresh the help text,
 * price, buttons and list in a fixed order; InitUI clears both slots and runs the same refresh.
 * OnClickEvolution sends a server request, and OnEvolutionEnd applies the answer to gold, cash and
 * the local card map before showing a result popup. A retry path resends the remembered base and
 * material ids together with the result card id, and the event handlers below clear a slot when
 * its card is equipped, sold or locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardEvolutionUI : BaseBehaviour {
    [SerializeField] private GameObject m_bCardBg;
    [SerializeField] private GameObject m_bCardPosition;
    [SerializeField] private GameObject m_mCardBg;
    [SerializeField] private GameObject m_mCardPosition;
    [SerializeField] private GameObject m_mCardHelp;
    [SerializeField] private GameObject m_msgObj;
    [SerializeField] private UILabel m_msgLabel;
    [SerializeField] private UILabel m_goldLabel;
    [SerializeField] private GameObject m_evolBtn;
    [SerializeField] private GameObject m_resetBtn;
    [SerializeField] private CompositionCardList m_cardList;

    /// <summary>
    /// Card views are created once, in ShowUI, under the two position objects; InitUI and the Set
    /// methods use them directly, so ShowUI must run before any of them.
    /// </summary>
    private CardUI m_bCardUI;
    private CardUI m_mCardUI;

    private bool m_inited = false;
    private Data.Card m_bCard = null;
    private Data.Card m_mCard = null;

    private int m_evolPrice = 0;

    /// <summary>
    /// Base and material ids from the last first-time evolution, kept so RetryEvol can send them
    /// again; a retry answer sets them back to 0.
    /// </summary>
    private int m_oldBCardUCSN = 0;
    private int m_oldMCardUCSN = 0;
    /// <summary>
    /// Result popup from the attempt being retried; it is destroyed once the retry's own result
    /// popup has been shown.
    /// </summary>
    private GameObject m_oldPopup = null;

    /// <summary>
    /// Reset to false on every ShowUI and set once the list has been shown in that mode;
    /// SetCardList passes the negated flag, so the first call per mode after ShowUI differs from
    /// later calls.
    /// </summary>
    private bool m_initBList = false;
    private bool m_initMList = false;

    /// <summary>
    /// A tap and a long press on a slot both open the info popup for the card in that slot.
    /// </summary>
    void Awake( ) {
        AddOnClick( m_evolBtn, OnClickEvolution );
        AddOnClick( m_resetBtn, OnClickReset );
        AddOnClick( m_bCardPosition, OnClickBCardInfo );
        AddOnLongClick( m_bCardPosition, OnClickBCardInfo );
        AddOnClick( m_mCardPosition, OnClickMCardInfo );
        AddOnLongClick( m_mCardPosition, OnClickMCardInfo );
    }

    void OnClickReset( GameObject go ) {
        InitUI( );
    }

    /// <summary>
    /// The card views are built only on the first call, at scale 0.4; later calls only reset the
    /// list flags and clear the slots.
    /// </summary>
    public void ShowUI( ) {
        if ( m_inited == false ) {
            if ( m_bCardUI == null ) {
                m_bCardUI = PrefabManager.LoadPrefab( m_bCardPosition, PrefabManager.Prefab.Card_CardUI ).GetComponent<CardUI>( );
                m_bCardUI.GetComponent<CardUI>( ).InitCardUI( 0.4f, "EvolBCardUI" );
            }

            if ( m_mCardUI == null ) {
                m_mCardUI = PrefabManager.LoadPrefab( m_mCardPosition, PrefabManager.Prefab.Card_CardUI ).GetComponent<CardUI>( );
                m_mCardUI.GetComponent<CardUI>( ).InitCardUI( 0.4f, "EvolMCardUI" );
            }
            m_inited = true;
        }

        m_initBList = false;
        m_initMList = false;
        InitUI( );
    }

    private void InitUI( ) {
        InitBCard( );
        InitMCard( );

        SetHelpLabel( );
        SetInfo( );
        SetButton( );
        SetCardList( true );
    }

    /// <summary>
    /// This also hides the base info button on the enclosing CardCompositionUI, so this object must
    /// sit under one.
    /// </summary>
    private void InitBCard( ) {
        m_bCard = null;
        m_bCardUI.HideCardUI( );
        m_bCardBg.SetActive( true );

        CardCompositionUI ui = NGUITools.FindInParents<CardCompositionUI>( gameObject );
        ui.ShowBInfoBtn( false );
    }

    private void InitMCard( ) {
        m_mCard = null;
        m_mCardUI.HideCardUI( );
        m_mCardBg.SetActive( true );
    }

    /// <summary>
    /// The material hint is shown only in the middle state: base chosen, material not yet chosen.
    /// </summary>
    private void SetHelpLabel( ) {
        m_mCardHelp.SetActive( m_bCard != null && m_mCard == null );
    }

    /// <summary>
    /// The cost comes from the base card alone. The message shows the target rarity as the current
    /// rarity plus one, so a rarity 3 base reads "4". When gold is below the price, the label's
    /// color tween runs; otherwise the tween stops and the color is set back to white.
    /// </summary>
    private void SetInfo( ) {
        if ( m_bCard != null ) {
            m_msgObj.SetActive( true );
            m_msgLabel.text = FormatScript( "COMPOSITION_EVOL_RESULT", ( infoManager.infoCardMap[m_bCard.icsn].rarity + 1 ).ToString( ) );
            m_evolPrice = Util.CompositionUtil.GetEvolCost( m_bCard );
        } else {
            m_msgObj.SetActive( false );
            m_evolPrice = 0;
        }

        m_goldLabel.text = Util.Formatter.Currency( m_evolPrice );
        if ( dataManager.myUser.gold < m_evolPrice ) {
            m_goldLabel.GetComponent<TweenColor>( ).enabled = true;
        }
        else {
            m_goldLabel.GetComponent<TweenColor>( ).enabled = false;
            m_goldLabel.color = Color.white;
        }
    }

    private void SetButton( ) {
        m_evolBtn.GetComponent<UIButton>( ).isEnabled = ( m_bCard != null && m_mCard != null );
        m_resetBtn.GetComponent<UIButton>( ).isEnabled = ( m_bCard != null );
    }

    /// <summary>
    /// The list mode follows the base slot: with no base card the list offers base cards, and once
    /// a base is set it offers material cards. The chosen material, if any, is passed in cList.
    /// </summary>
    private void SetCardList( bool refreshList ) {
        List<Data.Card> cList = new List<Data.Card>( );
        if ( m_mCard != null ) {
            cList.Add( m_mCard );
        }

        if ( m_bCard == null ) {
            m_cardList.SetCardList( GetScript( "COMPOSITION_SELECT_BASE" ), Enum.CSP_MODE.CSP_BASECARD_EVOL, !m_initBList, m_bCard == null ? 0 : m_bCard.ucsn, cList, OnClickBCard );
            m_initBList = true;
        }
        else {
            m_cardList.SetCardList( GetScript( "COMPOSITION_SELECT_M" ), Enum.CSP_MODE.CSP_MCARD_EVOL, !m_initMList, m_bCard == null ? 0 : m_bCard.ucsn, cList, OnClickMCard );
            m_initMList = true;
        }
    }

    void OnClickBCard( GameObject go ) {
        SetBCard( go.GetComponent<CardThumbnailUI>( ).cardData.ucsn );
    }

    /// <summary>
    /// Choosing a base card moves the list into material mode through SetCardList and shows the
    /// base info button on the parent screen.
    /// </summary>
    void SetBCard( int ucsn ) {
        m_bCard = dataManager.myCardMap[ucsn];
        if ( m_bCard == null )
            return;

        m_bCardUI.SetCardUI( m_bCard, true );
        m_bCardBg.SetActive( false );

        SetHelpLabel( );
        SetInfo( );
        SetButton( );
        SetCardList( true );

        CardCompositionUI ui = NGUITools.FindInParents<CardCompositionUI>( gameObject );
        ui.ShowBInfoBtn( true );
    }
    

    void OnClickMCard( GameObject go ) {
        SetMCard( go.GetComponent<CardThumbnailUI>( ).cardData.ucsn );
    }

    /// <summary>
    /// Cards are compared by reference, so tapping the current material again clears that slot
    /// instead of setting it again.
    /// </summary>
    void SetMCard( int ucsn ) {
        Data.Card card = dataManager.myCardMap[ucsn];
        if ( card == null )
            return;

        if ( m_mCard == card ) {
            InitMCard( );
        }
        else {
            m_mCard = card;
            m_mCardUI.SetCardUI( m_mCard, true );
            m_mCardBg.SetActive( false );
        }

        SetHelpLabel( );
        SetInfo( );
        SetButton( );
        SetCardList( false );
    }

    /// <summary>
    /// Gold is checked locally before the request, and the player is offered the shop's gold charge
    /// page. A third request argument of 0 marks a first attempt, which OnEvolutionEnd reads as
    /// isFirst.
    /// </summary>
    void OnClickEvolution( GameObject go ) {
        if ( m_bCard == null || m_mCard == null )
            return;

        if ( dataManager.myUser.gold < m_evolPrice ) {
            CommonYesNoPopup.Show( string.Empty, GetScript( "COMMON_GOLD_NOT_ENOUGH" ), GetScript( "COMMON_MOVETO" ), delegate ( ) {
                popupManager.Show( PopupManager.Popup.Shop_ShopMain );
                ShopMainPopup.Show( Enum.ShopCategory.ChargeGold );
            } );
            return;
        }

        Msg.Card.ReqCardEvolution request = new Msg.Card.ReqCardEvolution( m_bCard.ucsn, m_mCard.ucsn, 0 );
        dataManager.Request<Msg.Card.ReqCardEvolution>( request, OnEvolutionEnd );
    }

    /// <summary>
    /// A msgCode above 0 means success. A first attempt stores the two input ids for a later retry;
    /// a retry answer clears them.
    /// </summary>
    private void OnEvolutionEnd( string serverFile, Msg.Card.ReqCardEvolution requestData, string answerData, string error ) {
        Msg.Card.AnsCardEvolution msgAns = Msg.Card.AnsCardEvolution.Parse( answerData );
        if ( msgAns.msgCode > 0 ) {
            bool isFirst = requestData.ucsn == 0;
            if ( isFirst ) {
                m_oldBCardUCSN = requestData.b_ucsn;
                m_oldMCardUCSN = requestData.m_ucsn;
            }
            else {
                m_oldBCardUCSN = 0;
                m_oldMCardUCSN = 0;
            }

            if ( isFirst ) {
                uiManager.achievementUI.StopShowingBanner( );
            }
            // Gold and cash are set to the returned current values (c_) only when the matching
            // change (d_) is positive.
            if ( msgAns.d_gold > 0 ) {
                Util.UserUtil.updateGold( msgAns.c_gold );
            }
            if ( msgAns.d_cash > 0 ) {
                Util.UserUtil.updateCash( msgAns.c_cash );
            }

            // A first attempt consumes the base and material cards; a retry removes only the
            // result card named in the request. The returned card is then updated if its key
            // exists, or added.
            if ( isFirst ) {
                dataManager.myCardMap.Remove( m_bCard.ucsn );
                dataManager.myCardMap.Remove( m_mCard.ucsn );
            }
            else {
                dataManager.myCardMap.Remove( requestData.ucsn );
            }

            if ( msgAns.cData != null ) {
                if ( dataManager.myCardMap.ContainsKey( msgAns.cData.ucsn ) ) {
                    dataManager.myCardMap[msgAns.cData.ucsn] = msgAns.cData;
                }
                else {
                    dataManager.myCardMap.Add( msgAns.cData.ucsn, msgAns.cData );
                }

                if ( msgAns.cData.is_new == "Y") {
                    Util.CardUtil.AddCardCollection( msgAns.cData.icsn );
                }
            }

            if ( msgAns.aDataMap != null )
                Util.AchievementUtil.OnProcessAchieve( msgAns.aDataMap );
            Util.MailUtil.OnAddMailData( msgAns.mDataMap );

            // The callback runs with the shown popup. InitUI runs only after a first attempt,
            // because the two slotted cards have just been removed from the map.
            var cardResultPopup = popupManager.Show( PopupManager.Popup.Card_CardResult, delegate ( PopupManager.Popup po, GameObject popupObject ) {
                if ( m_oldPopup != null ) {
                    popupManager.DestroyPopup( m_oldPopup );
                    m_oldPopup = null;
                }

                popupObject.GetComponent<CardResultPopup>( ).ShowResult( );
                if ( isFirst )
                    InitUI( );

                uiManager.headerUI.Refresh( );

                // 전역 채팅 : 진화의 결과가 5등급 이상일 때 전역 채팅
                var infoCard = infoManager.infoCardMap[msgAns.cData.icsn];
                if ( infoCard != null && infoCard.rarity >= 5 ) {
                    string strDesc = string.Format( "{0} {1}", infoCard.rarity.ToString( ), infoCard.title );
                    uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>( ).SubmitSystemMessage( ( int )Enum.SystemMessageType.USER_CARD_EVOLUTION, true, 1, dataManager.myUser.usn.ToString( ), dataManager.myUser.nick, infoCard.icsn.ToString( ), strDesc );
                }
            } );

            // The result, this screen's object and the first-attempt flag are handed to the popup
            // right after Show returns.
            cardResultPopup.GetComponent<CardResultPopup>( ).SetEvolutionResult( msgAns.cData, gameObject, isFirst );
        }
        else if ( Util.UserUtil.isMsgCodeCashNotEnough( msgAns.msgCode ) ) {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup( Enum.MoneyType.Cash );
        }
        else if ( Util.UserUtil.isMsgCodeGoldNotEnough( msgAns.msgCode ) ) {
            Util.ItemShopUtil.OpenMoneyCharageConfirmPopup( Enum.MoneyType.Gold );
        }
        else {
            CommonOkPopup.Show( GetScript( "COMMON_ERROR" ), msgAns.msgStr );
        }
    }

    /// <summary>
    /// The confirmation shows the retry cash cost from game info. On yes, the old popup is stored
    /// and the request is sent with a nonzero result id, so OnEvolutionEnd treats the answer as a
    /// retry.
    /// </summary>
    public void RetryEvol( GameObject oldPopup, int ucsn ) {
        CommonYesNoPopup.Show( string.Empty, FormatScript( "COMPOSITION_RETRY_EVOL", infoManager.infoGame.compose_evol_redo_cash.ToString( ) ), GetScript( "COMPOSITION_RETRY_BTN" ), delegate ( ) {
            m_oldPopup = oldPopup;

            Msg.Card.ReqCardEvolution request = new Msg.Card.ReqCardEvolution( m_oldBCardUCSN, m_oldMCardUCSN, ucsn );
            dataManager.Request<Msg.Card.ReqCardEvolution>( request, OnEvolutionEnd );
        } );
    }

    public void ShowBaseCardInfo( ) {
        if ( m_bCard != null ) {
            GameObject popup = popupManager.Show( PopupManager.Popup.Card_CardInfo );
            popup.GetComponent<CardInfoPopup>( ).ShowCardInfo( m_bCard );
        }
    }

    void OnClickBCardInfo( GameObject go ) {
        ShowBaseCardInfo( );
    }

    void OnClickMCardInfo( GameObject go ) {
        if ( m_mCard != null ) {
            GameObject popup = popupManager.Show( PopupManager.Popup.Card_CardInfo );
            popup.GetComponent<CardInfoPopup>( ).ShowCardInfo( m_mCard );
        }
    }

    /// <summary>
    /// Each of the six equipment slots of the changed character is checked. An equipped base card
    /// resets the whole screen, while an equipped material clears only the material slot; the
    /// refresh at the end then runs once for all slots.
    /// </summary>
    void OnChangeCharacter( int infoCharSN ) {
        Data.Character ch = Util.CharacterUtil.GetCharacterDataByInfoCharSN( infoCharSN );
        Data.CharCardSlot cardSlot = Util.CharacterUtil.GetCardSlot( ch );
        if ( cardSlot.slot_ucsn1 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn1] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn1] == m_mCard ) {
                InitMCard( );
            }
        }

        if ( cardSlot.slot_ucsn2 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn2] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn2] == m_mCard ) {
                InitMCard( );
            }
        }

        if ( cardSlot.slot_ucsn3 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn3] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn3] == m_mCard ) {
                InitMCard( );
            }
        }

        if ( cardSlot.slot_ucsn4 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn4] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn4] == m_mCard ) {
                InitMCard( );
            }
        }

        if ( cardSlot.slot_ucsn5 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn5] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn5] == m_mCard ) {
                InitMCard( );
            }
        }

        if ( cardSlot.slot_ucsn6 > 0 ) {
            if ( dataManager.myCardMap[cardSlot.slot_ucsn6] == m_bCard ) {
                InitUI( );
            }
            else if ( dataManager.myCardMap[cardSlot.slot_ucsn6] == m_mCard ) {
                InitMCard( );
            }
        }

        SetHelpLabel( );
        SetInfo( );
        SetButton( );
        SetCardList( false );
    }

    /// <summary>
    /// Selling the base card resets everything, and InitUI already refreshes the list, hence the
    /// early return. Selling the material clears only that slot.
    /// </summary>
    void OnSellCard( List<Data.Card> cardList ) {
        if ( cardList.Contains( m_bCard ) ) {
            InitUI( );
            return;
        }
        else if ( cardList.Contains( m_mCard ) ) {
            InitMCard( );
            SetHelpLabel( );
            SetInfo( );
            SetButton( );
        }
        SetCardList( true );
    }

    /// <summary>
    /// After gold changes, this reruns the affordability check on the price label.
    /// </summary>
    void OnChargeGold( ) {
        SetInfo( );
    }

    /// <summary>
    /// Both slots are cleared first, so the given card becomes the base with no material left from
    /// before.
    /// </summary>
    void SetCardFromCardInfo( int ucsn ) {
        InitUI( );
        SetBCard( ucsn );
    }

    /// <summary>
    /// Locking a selected card removes it from its slot, in the same way as a sale. Unlocking only
    /// refreshes the list.
    /// </summary>
    public void CardLocked( int ucsn, bool isLock ) {
        if ( isLock ) {
            if ( m_bCard != null && m_bCard.ucsn == ucsn ) {
                InitUI( );
                return;
            }
            else if ( m_mCard != null && m_mCard.ucsn == ucsn ) {
                InitMCard( );
                SetHelpLabel( );
                SetInfo( );
                SetButton( );
            }
        }
        SetCardList( false );
    }
}
