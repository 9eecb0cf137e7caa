/*
 * Shows one character's six card slots, its stats, skills and 3D model, and lets the player equip,
 * move and remove cards by tapping, by dragging or by auto-equip. InitUI sets the mode and
 * character, builds the slot items and the model viewer, and then loads the character through
 * SetCharacterData. Every slot change is sent to the server as a complete six-slot layout. On
 * success the new layout is written into both dataManager.myCharCardSlotMap and the local
 * m_charCardSlotData, and RefreshCharData redraws the model effect, stats and slots from that
 * copy. While a card is being dragged, Update polls the drag position each frame to preview
 * removal or insertion.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#pragma warning disable 0108
#pragma warning disable 0649

/// <summary>
/// Popup controller. Its state lives in fields that the handlers share: the selected character
/// (m_ihsn), a local copy of that character's slot layout (m_charCardSlotData), the last drawn stat
/// values used as animation baselines, and flags for mode changes and the two drag modes.
/// </summary>
public class CardSlotPopup : PopupObject
{
    /// <summary>
    /// Selects the layout and data source. MY_CHAR edits an owned character's real slots.
    /// CHAR_PREVIEW builds a temporary character with empty slots. SetLayout gives every mode other
    /// than MY_CHAR the narrower OTHER layout and hides the side panels, arrows and help.
    /// </summary>
    public enum CARDSLOT_MODE : int
    {
        NONE					= 0,
        MY_CHAR					= 1,
        CHAR_PREVIEW			= 2,
    }

    //################################################################################
    // BG Position
    Vector3 MYCHAR_BG_LOCALSCALE                        = new Vector3( 930f, 612f, 1f );
    /// <summary>
    /// Layout values for MY_CHAR mode. The MODEL_AREA vectors are assigned to the middle panel's
    /// NGUI clipRange, read as centre x, centre y, width and height.
    /// </summary>
    Vector3 MYCHAR_MIDDLE_LOCALPOSITION                 = Vector3.zero;
    Vector3 MYCHAR_CLOSE_LOCALPOSITION                  = new Vector3( 451f, 286f, 0f );
    Vector4 MYCHAR_MODEL_AREA                           = new Vector4( 0f, -9f, 912f, 594f );

    /// <summary>
    /// Layout for every non-MY_CHAR mode. The background is 610 wide instead of 930, and the middle
    /// and close button are shifted to fit it.
    /// </summary>
    Vector3 OTHER_BG_LOCALSCALE                         = new Vector3( 610f, 612f, 1f );
    Vector3 OTHER_MIDDLE_LOCALPOSITION                  = new Vector3( 27f, 0f, 0f );
    Vector3 OTHER_CLOSE_LOCALPOSITION                   = new Vector3( 277f, 286f, 0f );
    Vector4 OTHER_MODEL_AREA                            = new Vector4( -28f, -9f, 596f, 594f );

    //################################################################################
    // CardSlot Position
    [SerializeField] private GameObject[]                m_cardSlotPosition = new GameObject[6];

    //================================================================================
    // Top, Bottom
    [SerializeField] private GameObject                 m_popupBg;
    [SerializeField] private GameObject                 m_popupBgFrame;
    [SerializeField] private GameObject                 m_closeBtn;
    [SerializeField] private UILabel                    m_heroNameLabel;
    [SerializeField] private UILabel                    m_heroLvLabel;
    /// <summary>
    /// Parent of both arrow buttons. SetLayout shows it only in MY_CHAR mode, so only that mode can
    /// switch to the card list.
    /// </summary>
    [SerializeField] private GameObject                 m_arrowBtns;
    /// <summary>
    /// The left arrow returns from card-list mode and the right arrow enters it. ChangeMode always
    /// shows exactly one of the two.
    /// </summary>
    [SerializeField] private GameObject                 m_leftArrowBtn;
    [SerializeField] private GameObject                 m_rightArrowBtn;

    //================================================================================
    // Character
    [SerializeField] private GameObject                 m_leftObj;
    /// <summary>
    /// These two tweens play forward when entering card-list mode and in reverse when leaving it,
    /// together with the cover and middle tweens.
    /// </summary>
    [SerializeField] private TweenPosition              m_leftComponentTween;
    [SerializeField] private TweenPosition              m_leftPanelTween;
    [SerializeField] private UIGrid                     m_charListGrid;
    [SerializeField] private UIScrollBar                m_scrollBar;
    [SerializeField] private GameObject                 m_topRight;
    [SerializeField] private GameObject                 m_bottomLeft;

    //================================================================================
    // Middle
    [SerializeField] private GameObject                 m_middleObj;
    /// <summary>
    /// The x value of this tween's 'to' position is added as an offset to every slot position used
    /// for drag hit-testing and drag snapping. Those checks therefore assume the middle panel sits
    /// at its card-list-mode end position.
    /// </summary>
    [SerializeField] private TweenPosition              m_middle1Obj;
    [SerializeField] private TweenPosition              m_middle2Obj;
    [SerializeField] private GameObject                 m_modelView;
    [SerializeField] private GameObject                 m_modelBtn;
    [SerializeField] private GameObject                 m_cardSlotObj;

    // Stat
    [SerializeField] private TweenScale                 m_hpAtkObj;
    /// <summary>
    /// Each stat label has a matching ChangeLabel. The ChangeLabel shows a colored difference
    /// preview while a card is dragged over or off a slot, and InitChangeValue empties it.
    /// </summary>
    [SerializeField] private UILabel                    m_hpLabel;
    [SerializeField] private UILabel                    m_hpChangeLabel;
    [SerializeField] private UILabel                    m_totalAtkLabel;
    [SerializeField] private UILabel                    m_totalAtkChangeLabel;
    [SerializeField] private UILabel                    m_atkELabel;
    [SerializeField] private UILabel                    m_atkEChangeLabel;
    [SerializeField] private UILabel                    m_atkFLabel;
    [SerializeField] private UILabel                    m_atkFChangeLabel;
    [SerializeField] private UILabel                    m_atkALabel;
    [SerializeField] private UILabel                    m_atkAChangeLabel;
    [SerializeField] private UILabel                    m_atkWLabel;
    [SerializeField] private UILabel                    m_atkWChangeLabel;
    [SerializeField] private UILabel                    m_fightPowerLabel;

    // Stat Info
    [SerializeField] private TweenScale                 m_statObj;
    [SerializeField] private UILabel                    m_defenceLabel;
    [SerializeField] private GameObject                 m_defenceBtn;
    [SerializeField] private UILabel                    m_evadeRateLabel;
    [SerializeField] private UILabel                    m_hitRateLabel;
    [SerializeField] private GameObject                 m_hitRateBtn;
    [SerializeField] private UILabel                    m_critRateLabel;
    [SerializeField] private GameObject                 m_critRateBtn;
    [SerializeField] private UILabel                    m_waitTimeLabel;
    [SerializeField] private GameObject                 m_statInfoBtn;

    //================================================================================
    // Right
    [SerializeField] private GameObject                 m_rightObj;
    [SerializeField] private GameObject                 m_autoEquipBtn;
    [SerializeField] private GameObject                 m_clearAllBtn;
    [SerializeField] private GameObject                 m_costumeBtn;

    // Skill
    [SerializeField] private GameObject                 m_activeSkill;
    [SerializeField] private UITexture                  m_activeThumbnail;
    [SerializeField] private UILabel                    m_activeLabel;
    [SerializeField] private GameObject                 m_noActive;

    [SerializeField] private GameObject                 m_passiveSkill;
    [SerializeField] private UITexture                  m_passiveThumbnail;
    [SerializeField] private UILabel                    m_passiveLabel;
    [SerializeField] private GameObject                 m_noPassive;

    // Card List
    [SerializeField] private CardSlotCardList           m_cardList;

    // Right <-> Left
    [SerializeField] private TweenScale					m_coverTween;

    /// <summary>
    /// Visible only in MY_CHAR mode. The help content it opens depends on whether card-list mode is
    /// active.
    /// </summary>
    [SerializeField] private GameObject                 m_helpBtn;
    
    // 초기화
    private CARDSLOT_MODE                               m_mode = CARDSLOT_MODE.NONE;
    /// <summary>
    /// Info serial of the character on display. It keys infoCharacterMap and infoHeroCardSlotMap,
    /// and its slot table is indexed from 1 to 6.
    /// </summary>
    private int                                         m_ihsn = 0;
    private int                                         m_friendSN = 0;
    /// <summary>
    /// Thumbnail object currently highlighted in the left list. OnCharClick uses it to ignore
    /// repeat taps and to clear the old highlight.
    /// </summary>
    private GameObject                                  m_selectedChar = null;

    // Card Slot
    private CardSlotItem[]                              m_cardSlotList = new CardSlotItem[ 6 ];
    /// <summary>
    /// Slot item whose details drive the card list filter. Null means no slot is selected.
    /// </summary>
    private CardSlotItem                                m_selectedCardSlot = null;
    /// <summary>
    /// Working copy of the displayed character's six slot serials. Each successful server change is
    /// written here and into dataManager's map in the same step, so the UI never waits for a
    /// reload. A value of 0 means the slot is empty.
    /// </summary>
    private Data.CharCardSlot                           m_charCardSlotData = new Data.CharCardSlot();

    // Character Data
    private Data.Character                              m_characterData = null;
    /// <summary>
    /// Static data for m_ihsn. The skill tooltips, the costume lookup and the stat details read
    /// from it.
    /// </summary>
    private Info.InfoCharacter                          m_infoCharacter = null;
    public Data.Character characterData { get { return m_characterData; } }
    /// <summary>
    /// Baseline values captured by SetStatInfo. SetStatAni subtracts them from freshly computed
    /// totals to animate the change, so they must still hold the pre-change values when SetStatAni
    /// runs.
    /// </summary>
    private int                                         m_oldHp = 0;
    private int                                         m_oldTotalAtk = 0;
    private int                                         m_oldEAtk = 0;
    private int                                         m_oldFAtk = 0;
    private int                                         m_oldAAtk = 0;
    private int                                         m_oldWAtk = 0;
    private bool                                        m_isSetEnable = false;
    // Model
    private ModelViewer									m_modelViewer = null;
    /// <summary>
    /// Loaded model. It is assigned only in the ModelViewer.SetModel callback, so it can be null
    /// right after a character switch.
    /// </summary>
    private GameObject                                  m_model = null;

    // 기타
    private bool                                        m_showBattleStat = false;
    /// <summary>
    /// True from the start of a mode switch until its 0.2 second timeout fires. ChangeMode refuses
    /// to start another switch while it is set.
    /// </summary>
    private bool                                        m_isChanging = false;
    private bool                                        m_isCardListMode = false;

    /// <summary>
    /// Auto-equip proposal indexed by slot 0 to 5. AutoEquip fills it and OnInsertCardAuto reads
    /// it. Slots it leaves at 0 get no card.
    /// </summary>
    private int[]                                       m_insertCardAuto = null;

    // drag delete
    [HideInInspector]
    public CardDragUI                                   cardDragUI = null;
    /// <summary>
    /// Delete-drag state. It is set by StartDragDeleteMode, polled by Update through
    /// CheckDeletePosition, and reset by StopDragDeleteMode.
    /// </summary>
    private bool                                        m_isDragDeleteMode = false;
    private bool                                        m_isInDeletePosition = false;
    private int                                         m_deleteCardSN = 0;
    private int                                         m_deleteSlotNumber = 0;
    /// <summary>
    /// A dragged card whose x position in the CardDragUI position space goes past this value counts
    /// as in the delete zone.
    /// </summary>
    private float                                       m_deleteXLimit = 55f;

    // drag insert
    private bool                                        m_isDragInsertMode = false;
    /// <summary>
    /// 1-based slot number the dragged card is currently snapped to, or 0 when it is over none.
    /// </summary>
    private int                                         m_insertSlotNumber = 0;
    private int                                         m_insertCardSN = 0;
    /// <summary>
    /// Slots that accept the dragged card. StartDragInsertMode fills this list, CheckInsertPosition
    /// hit-tests against it, and StopDragInsertMode clears it.
    /// </summary>
    private List<CardSlotItem>                          m_availableCardSlot = new List<CardSlotItem>();

    public CARDSLOT_MODE slotMode { get { return m_mode; } }
    public CardSlotItem selectedCardSlot { get { return m_selectedCardSlot; } }

    // Delegate ====================
    private void Awake()
    {
        // Registers every click and drag handler. The model button gets both a drag handler for
        // spinning and a click handler.
        BaseBehaviour.AddOnClick( m_closeBtn, OnClickClose );
        BaseBehaviour.AddOnClick( m_autoEquipBtn, OnClickAutoEquip );
        BaseBehaviour.AddOnClick( m_clearAllBtn, OnClickClearAll );
        BaseBehaviour.AddOnDrag( m_modelBtn, OnDragModel );
        BaseBehaviour.AddOnClick( m_modelBtn, OnClickModel );
        BaseBehaviour.AddOnClick( m_statInfoBtn, OnClickStatInfo );
        // Starting at the tween's 'from' scale matches m_showBattleStat being false, so the first
        // ShowBattleStat(true) plays forward.
        m_statObj.transform.localScale = m_statObj.from;
        BaseBehaviour.AddOnClick( m_activeSkill, OnClickActive );
        BaseBehaviour.AddOnClick( m_passiveSkill, OnClickPassive );
        BaseBehaviour.AddOnClick( m_leftArrowBtn, OnClickLeft );
        BaseBehaviour.AddOnClick( m_rightArrowBtn, OnClickRight );

        // The popup opens in slot mode, where only the right arrow (enter card list) should be
        // visible.
        m_leftArrowBtn.SetActive( false );

        BaseBehaviour.AddOnClick( m_helpBtn, OnClickHelp );
        BaseBehaviour.AddOnClick( m_costumeBtn, OnClickCostume );

        // The drag UI is created under uiManager.threeDUI, not under this popup, which is why
        // OnDestroy destroys it explicitly.
        InitDragPanel();

        // Runs before the popup is shown, so the new-card data is prepared before any thumbnail
        // badges or slot cards are drawn.
        Util.CardUtil.InitNewCardList();

        ShowPopup();
    }

    /// <summary>
    /// Collects each distinct card info serial the player owns, skipping repeats with a list
    /// lookup, and shows the popup only after the resource manager reports that those thumbnails
    /// are preloaded.
    /// </summary>
    private void PreloadThumbnail()
    {
        List<int> thumList = new List<int>();

        foreach( Data.Card c in BaseBehaviour.dataManager.myCardMap.Values )
        {
            if( thumList.Contains( c.icsn ) )
            {
                continue;
            }
            thumList.Add( c.icsn );
        }

        BaseBehaviour.resourceManager.PreloadCardThumbnails( thumList, ()=>{ ShowPopup(); } );
    }

    /// <summary>
    /// The help popup points at the help button and receives a different content set and index list
    /// depending on whether the card list is open.
    /// </summary>
    private void OnClickHelp( GameObject go )
    {
        GameObject popup = BaseBehaviour.popupManager.Show( PopupManager.Popup.Help_Help );

        if( m_isCardListMode )
        {
            popup.GetComponent<HelpPopup>().ShowHelp( HelpPopup.HelpContent.CardSlotList, m_helpBtn, new int[]{0} );
        }
        else
        {
            popup.GetComponent<HelpPopup>().ShowHelp( HelpPopup.HelpContent.CardSlot, m_helpBtn, new int[]{0, 1, 2} );
        }
    }

    /// <summary>
    /// Opens the tooltip for the character's ultimate skill. It reads m_infoCharacter, so it
    /// depends on SetCharacterData having run.
    /// </summary>
    private void OnClickActive( GameObject go )
    {
        // skill link.
        BaseBehaviour.uiManager.toolTipUI.ShowSkillToolTip( m_infoCharacter.ultimate_issn );
    }

    private void OnClickPassive( GameObject go )
    {
        BaseBehaviour.uiManager.toolTipUI.ShowSkillToolTip( m_infoCharacter.passive_issn );
    }

    /// <summary>
    /// The costume popup works per hero group, so the group serial is read from infoHeroMap using
    /// the info character's serial.
    /// </summary>
    private void OnClickCostume( GameObject go )
    {
        // costume
        GameObject costumePopup = BaseBehaviour.popupManager.Show( PopupManager.Popup.Costume_Costume );
        costumePopup.GetComponent<CostumePopup>().ShowUI( BaseBehaviour.infoManager.infoHeroMap[ m_infoCharacter.sn ].ihgsn );
    }

    /// <summary>
    /// Forwards drag deltas to the model's SpinWithMouse component. Nothing happens before the
    /// model has loaded or when the model has no such component.
    /// </summary>
    private void OnDragModel( GameObject go, Vector2 deltaPosition )
    {
        if( m_model )
        {
            SpinWithMouse spinWithMouse = m_model.GetComponent<SpinWithMouse>();
            if( spinWithMouse )
            {
                spinWithMouse.OnDragFromUI( deltaPosition );
            }
        }
    }

    /// <summary>
    /// Passes the loaded model and its hero info to the model viewer. Taps made before the model
    /// finishes loading are ignored.
    /// </summary>
    private void OnClickModel( GameObject go )
    {
        if( m_model != null )
        {
            m_modelViewer.OnClickModel( m_model, BaseBehaviour.infoManager.infoHeroMap[ m_ihsn ] );
        }
    }

    /// <summary>
    /// Releases the tutorial pause for steps 0_1 and 0_2. The same call is made after a mode switch
    /// and after a card is inserted.
    /// </summary>
    private void OnOpened()
    {
        BaseBehaviour.tutorialManager.TutorialEndPause( new TutorialManager.State[]{TutorialManager.State.Step0_1, TutorialManager.State.Step0_2} );
    }

    private void OnClickClose( GameObject go )
    {
        // Stops sound effects first, since the model may be playing some, and then removes the
        // popup through the popup manager.
        BaseBehaviour.audioManager.StopAllSE();
        BaseBehaviour.popupManager.DestroyPopup( gameObject );
    }

    /// <summary>
    /// Both objects are created outside this popup's own children: the drag UI under threeDUI, and
    /// the model viewer from a prefab loaded without a parent. So they are destroyed here by hand.
    /// </summary>
    private void OnDestroy()
    {
        if( cardDragUI != null )
        {
            Destroy( cardDragUI.gameObject );
        }

        if( m_modelViewer != null )
        {
            Destroy( m_modelViewer.gameObject );
        }
    }

    private void OnClickAutoEquip( GameObject go )
    {
        // The button is disabled at once to block repeated requests. It is enabled again by
        // AutoEquip or OnInsertCardAuto when nothing is sent or the server refuses, and after
        // success by SetButtonEnable through RefreshCharData.
        m_autoEquipBtn.GetComponent<UIImageButton>().isEnabled = false;

        // AutoEquip returns true only when at least one empty, unlocked slot found a card. A false
        // result shows the no-available-card message, even when the slots are already full.
        bool auto = AutoEquip();
        if( !auto )
        {
            CommonOkPopup.Show( BaseBehaviour.GetScript( "COMMON_ERROR" ), BaseBehaviour.GetScript( "CARDSLOT_NO_AVAILABLE_CARD" ) );
        }
    }

    private void OnClickClearAll( GameObject go )
    {
        // Disabled first. DetachAllCard enables it again when nothing is equipped, when the player
        // cancels, or when the server refuses.
        m_clearAllBtn.GetComponent<UIImageButton>().isEnabled = false;

        // detach all
        DetachAllCard();
    }

    private void OnClickStatInfo( GameObject go )
    {
        ShowBattleStat( !m_showBattleStat );
    }

    /// <summary>
    /// Plays both stat tweens in the same direction, so one panel grows while the other shrinks,
    /// and stores the state that the next OnClickStatInfo toggles.
    /// </summary>
    private void ShowBattleStat( bool showBattleStat )
    {
        m_hpAtkObj.Play( showBattleStat );
        m_statObj.Play( showBattleStat );

        m_showBattleStat = showBattleStat;
    }

    // ArrowButton Event Delegate
    public bool isCardListMode
    {
        get { return m_isCardListMode; }
        // Setting this directly changes only the flag and skips ChangeMode's animations, arrow
        // swap and card list update.
        set { m_isCardListMode = value; }
    }

    private void OnClickRight( GameObject go )
    {
        ChangeMode( true );
    }

    private void OnClickLeft( GameObject go )
    {
        ChangeMode( false );
    }

    /// <summary>
    /// Switches between slot mode and card-list mode. Requests for the current mode, and requests
    /// made during a running switch, are dropped. Each visual piece animates for 0.2 seconds, and a
    /// timeout then clears m_isChanging.
    /// </summary>
    public void ChangeMode( bool isCardListMode )
    {
        if( m_isCardListMode == isCardListMode )
        {
            return;
        }

        if( m_isChanging == true )
        {
            return;
        }

        m_isChanging = true;
        m_isCardListMode = isCardListMode;
        
        // When entering the card list, the list panel is positioned before the animation starts.
        // When leaving, that call is deferred to the final timeout so the panel stays in place
        // while the tweens run.
        if( m_isCardListMode )
        {
            // 카드 모드 먼저.
            m_cardList.SetPanelXPosition();
        }

        //----------
        float animTime = 0.2f;

        //----------
        m_leftArrowBtn.SetActive( m_isCardListMode );
        // Only one arrow is active: left while the card list is open, right otherwise.
        m_rightArrowBtn.SetActive( !m_isCardListMode );

        // animation start -------------------
        m_coverTween.Play( m_isCardListMode );
        m_leftComponentTween.Play( m_isCardListMode );
        m_leftPanelTween.Play( m_isCardListMode );

        m_middle1Obj.Play( m_isCardListMode );
        m_middle2Obj.Play( m_isCardListMode );

        // The camera moves 11.5 units along x in card-list mode, over the same duration as the
        // middle panel tween, so the model stays framed as the panel slides.
        m_modelViewer.TweenCameraPosition( m_isCardListMode ? new Vector3( -11.5f, 45.5f, 214.5f ) : new Vector3( 0f, 45.5f, 214.5f ),
                                           m_middle1Obj.duration, UITweener.Method.Linear );

        if( m_isCardListMode )
        {
            // The right panel fades out first and is deactivated when the fade ends. The detailed
            // stats collapse so the HP and attack block is visible next to the list.
            BaseBehaviour.TweenAlphaChildren( m_rightObj, animTime, 0f, UITweener.Method.Linear, true );
            SetTimeout( animTime, ()=>{ m_rightObj.SetActive( false ); } );

            ShowBattleStat( false );
        }
        else
        {
            // Reactivated before the fade-in so its children can tween back to full alpha.
            m_rightObj.SetActive( true );
            BaseBehaviour.TweenAlphaChildren( m_rightObj, animTime, 1f, UITweener.Method.Linear, true );

            // Leaving the list drops any slot selection. Stats are recomputed and change previews
            // cleared, since drag previews in list mode may have left them showing other values.
            if( m_selectedCardSlot != null )
            {
                DeselectCardSlot();
            }

            SetStatInfo();
            InitChangeValue();
        }

        // Card List
        m_cardList.ChangeMode( m_isCardListMode );

        // After the animation time, the card list panel is placed for slot mode, new switches are
        // allowed again, and the tutorial pause is released.
        SetTimeout( animTime, ()=>{ if( !m_isCardListMode ) m_cardList.SetPanelXPosition(); m_isChanging = false; BaseBehaviour.tutorialManager.TutorialEndPause( new TutorialManager.State[]{TutorialManager.State.Step0_1, TutorialManager.State.Step0_2} ); } );
    }

    /// <summary>
    /// Switches the popup to another owned character from the left list. Tapping the already
    /// highlighted thumbnail does nothing.
    /// </summary>
    private void OnCharClick( GameObject obj )
    {
        if( m_selectedChar == obj )
        {
            return;
        }

        int ihsn = obj.GetComponent<CharacterThumbItem>().charData.ihsn;
        
        // Character Select
        m_ihsn = ihsn;
        // Reloads model, stats, skills, buttons and slots for the new ihsn, then collapses the
        // detailed stats.
        SetCharacterData();
        ShowBattleStat( false );
        
        // Thumnail highlight ani
        obj.GetComponent<CharacterThumbItem>().SetSelect( true );
        if( m_selectedChar != null )
        {
            m_selectedChar.GetComponent<CharacterThumbItem>().SetSelect( false );
        }
        m_selectedChar = obj;

        // deselect
        if( m_selectedCardSlot != null )
        {
            // Only the reference is dropped. The old slot item's highlight is not cleared here,
            // unlike in DeselectCardSlot.
            NoEditSlot();
        }
    }

    public void NoEditSlot()
    {
        m_selectedCardSlot = null;
    }

    /// <summary>
    /// Opens the popup without a friend serial, which is stored as 0.
    /// </summary>
    public void InitUI( int iCharSN, CARDSLOT_MODE mode )
    {
        InitUI( iCharSN, 0, mode );
    }

    /// <summary>
    /// The mode must be stored before SetLayout and InitUI, because both branch on it.
    /// </summary>
    public void InitUI( int iCharSN, int friendSN, CARDSLOT_MODE mode )
    {
        // 초기화.
        m_mode = mode;
        m_ihsn = iCharSN;
        m_friendSN = friendSN;

        SetLayout();
        InitUI();
    }

    /// <summary>
    /// Each line picks the MY_CHAR value or the OTHER value, so NONE and CHAR_PREVIEW look the
    /// same. The left list, right panel, arrows and help exist only in MY_CHAR.
    /// </summary>
    private void SetLayout()
    {
        m_popupBg.transform.localScale			= m_mode == CARDSLOT_MODE.MY_CHAR ? MYCHAR_BG_LOCALSCALE : OTHER_BG_LOCALSCALE;
        m_popupBgFrame.transform.localScale		= m_mode == CARDSLOT_MODE.MY_CHAR ? MYCHAR_BG_LOCALSCALE : OTHER_BG_LOCALSCALE;
        m_middleObj.transform.localPosition		= m_mode == CARDSLOT_MODE.MY_CHAR ? MYCHAR_MIDDLE_LOCALPOSITION : OTHER_MIDDLE_LOCALPOSITION;
        m_closeBtn.transform.localPosition		= m_mode == CARDSLOT_MODE.MY_CHAR ? MYCHAR_CLOSE_LOCALPOSITION : OTHER_CLOSE_LOCALPOSITION;
        m_middleObj.GetComponent<UIPanel>().clipRange = m_mode == CARDSLOT_MODE.MY_CHAR ? MYCHAR_MODEL_AREA : OTHER_MODEL_AREA;

        m_leftObj.SetActive( m_mode == CARDSLOT_MODE.MY_CHAR );
        m_rightObj.SetActive( m_mode == CARDSLOT_MODE.MY_CHAR );

        m_arrowBtns.SetActive( m_mode == CARDSLOT_MODE.MY_CHAR );

        m_helpBtn.SetActive( m_mode == CARDSLOT_MODE.MY_CHAR );
    }

    /// <summary>
    /// The slot items and the model viewer must exist before SetCharacterData. SetCardSlot returns
    /// early while slot 0 is null, and SetModel calls into m_modelViewer.
    /// </summary>
    private void InitUI()
    {
        // Left
        AddCharacterList();
        // Middle
        InitCardSlot();
        InitModelViewer();
        SetCharacterData(); // Updates stat, cost, model, cardslot
        
        InitChangeValue();
    }

    /// <summary>
    /// Builds the left character list in MY_CHAR mode only. Each sorted info entry that has
    /// character data and is owned becomes a thumbnail, and the entry matching m_ihsn is
    /// highlighted and remembered for scrolling.
    /// </summary>
    private void AddCharacterList()
    {
        if( m_mode == CARDSLOT_MODE.MY_CHAR )
        {
            List<Info.InfoCharacter> listSortedInfoCharacter = Util.CharacterUtil.GetSortedInfoCharacterList();
            
            // The counter starts at 1 and serves as both the child name and the position. After
            // the loop i equals the number of added thumbnails plus one.
            int i = 1;
            int scrollPosition = 0;
            foreach( Info.InfoCharacter info in listSortedInfoCharacter )
            {
                Data.Character charData = Util.CharacterUtil.GetCharacterDataByInfoSN( info.sn );
                if( charData == null )
                {
                    continue;
                }

                if( !Util.CharacterUtil.HasCharacter( info.sn ) )
                {
                    continue;
                }
                
                GameObject charObj = PrefabManager.LoadPrefab( m_charListGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbItem );
                charObj.GetComponent<CharacterThumbItem>().ShowUI( info.sn, charData, OnCharClick );
                charObj.GetComponent<CharacterThumbItem>().SetSelect( info.sn == m_ihsn );
                if( info.sn == m_ihsn )
                {
                    m_selectedChar = charObj;
                    scrollPosition = i-1;
                }
                
                // Children are named 01, 02 and so on, in list order.
                charObj.name = i.ToString( "D2" );
                
                i++;
            }
            m_charListGrid.Reposition();
            // i-2 is the index of the last thumbnail. The scroll bar moves only when that index is
            // at least 4, meaning 5 or more thumbnails. For example, 9 thumbnails with the
            // selected one at index 4 give 4/8 = 0.5. It runs one frame later, after the grid has
            // repositioned.
            SetTimeoutFrame( 1, ()=>{ if( (i-2) >= 4 && (i-2) != 0 ) m_scrollBar.scrollValue = (float)scrollPosition/(float)(i-2); } );
            
            // Height covered by the list: (children - 1) × cellHeight + 110. For example, 5
            // children with a cellHeight of 120 give 590. The collider is centred at -590/2 + 45,
            // so it extends downward from the first cell.
            float listSize = ( m_charListGrid.transform.childCount - 1 ) * m_charListGrid.cellHeight + 110;
            m_charListGrid.GetComponent<BoxCollider>().center = new Vector3( 1f, -listSize/2 + 45, 0f );
            m_charListGrid.GetComponent<BoxCollider>().size = new Vector3( 110f, listSize, 0f );
            
            // The top marker sits half a cell above the grid origin, and the bottom marker sits
            // listSize below the top marker.
            m_topRight.transform.localPosition = new Vector3( m_topRight.transform.localPosition.x, m_charListGrid.transform.localPosition.y + m_charListGrid.cellHeight/2, m_topRight.transform.localPosition.z );
            m_bottomLeft.transform.localPosition = new Vector3( m_bottomLeft.transform.localPosition.x, m_charListGrid.transform.localPosition.y - listSize + m_charListGrid.cellHeight/2, m_bottomLeft.transform.localPosition.z );
            
            UpdateCharBadge();
        }
    }
    
    /// <summary>
    /// Asks every thumbnail in the list to refresh its badge. It is called after each successful
    /// slot change because equipping can change another character's slots or clear a card's new
    /// state.
    /// </summary>
    private void UpdateCharBadge()
    {
        for( int i = 0; i < m_charListGrid.transform.childCount; i++ )
        {
            m_charListGrid.transform.GetChild( i ).GetComponent<CharacterThumbItem>().ShowBadge();
        }
    }

    /// <summary>
    /// Creates the slot items once. Later calls return when slot 0 already exists. Each item gets a
    /// 1-based slot number and takes its position from the matching placeholder in
    /// m_cardSlotPosition.
    /// </summary>
    private void InitCardSlot()
    {
        if( m_cardSlotList[0] != null )
        {
            // 이미 초기화됨.
            return;
        }

        for( int i = 0; i < Util.CharacterUtil.MAX_SLOT; i++ )
        {
            m_cardSlotList[ i ] = PrefabManager.LoadPrefab( m_cardSlotObj, PrefabManager.Prefab.Card_CardSlotItem ).GetComponent<CardSlotItem>();
            m_cardSlotList[ i ].name = "CardSlot." + i;
            m_cardSlotList[ i ].InitUI( i+1, gameObject );
            m_cardSlotList[ i ].transform.localPosition = m_cardSlotPosition[ i ].transform.localPosition;
        }
    }
    
    /// <summary>
    /// Creates a fresh model viewer from its prefab, attaches it through SetParent and points it at
    /// the m_modelView area. The viewer must exist before SetModel and ChangeMode use it.
    /// </summary>
    private void InitModelViewer()
    {
        m_modelViewer = PrefabManager.LoadPrefab( null, PrefabManager.Prefab.ModelViewer_ModelViewer ).GetComponent<ModelViewer>();
        m_modelViewer.gameObject.name = "CardSlotModelViewer";
        m_modelViewer.SetParent( gameObject );

        m_modelViewer.SetupCardSlotView( m_modelView );
    }

    /// <summary>
    /// Loads m_infoCharacter and m_characterData for m_ihsn, then redraws every section.
    /// </summary>
    private void SetCharacterData()
    {
        m_infoCharacter = BaseBehaviour.infoManager.infoCharacterMap[ m_ihsn ];

        if( m_mode == CARDSLOT_MODE.MY_CHAR )
        {
            // MY_CHAR uses the owned character and copies its stored slot layout into the working
            // copy, so later edits go through the normal update path.
            m_characterData = Util.CharacterUtil.GetCharacterDataByInfoSN( m_ihsn );
            m_charCardSlotData.CopyFrom( Util.CharacterUtil.GetCardSlot( m_characterData ) );
        }
        else if( m_mode == CARDSLOT_MODE.CHAR_PREVIEW )
        {
            // Preview builds a temporary character at the owned hero's level, or at the info's
            // minimum level when the hero is not owned, and starts with six empty slots.
            Data.Character data = Util.HeroUtil.GetCharacter(Util.HeroUtil.GetIHGSN( m_ihsn ) );
            m_characterData = Util.CharacterUtil.CreateCharacter( m_ihsn, data == null ? m_infoCharacter.minLv : data.level );
            m_charCardSlotData.Clear();
            m_charCardSlotData.ihsn = m_ihsn;
        }

        m_heroNameLabel.text                    = m_infoCharacter.name;
        m_heroLvLabel.text                      = m_characterData.level.ToString();

        // SetCardSlot runs last. The slot items need m_characterData, and SetButtonEnable has
        // already read the slot layout.
        SetModel();
        SetStatInfo();
        SetHeroSkillInfo();
        SetButtonEnable();
        // Card Slot
        SetCardSlot();
    }

    /// <summary>
    /// Redraws the totals and stores them as the new animation baselines. It returns while either
    /// data object is still null.
    /// </summary>
    private void SetStatInfo()
    {
        if( m_characterData == null || m_infoCharacter == null )
        {
            return;
        }

        // 기본정보
        m_oldHp = Util.CharacterUtil.GetTotalHp( m_characterData );
        m_hpLabel.text = Util.Formatter.Currency( m_oldHp );

        AttrValueSet atkAVS = Util.CharacterUtil.GetTotalAtk( m_characterData );
        m_oldEAtk = (int)atkAVS.earth;
        m_oldFAtk = (int)atkAVS.fire;
        m_oldAAtk = (int)atkAVS.air;
        m_oldWAtk = (int)atkAVS.water;
        m_oldTotalAtk = atkAVS.sumToInt;

        m_atkELabel.text = Util.Formatter.Currency( m_oldEAtk );
        m_atkFLabel.text = Util.Formatter.Currency( m_oldFAtk );
        m_atkALabel.text = Util.Formatter.Currency( m_oldAAtk );
        m_atkWLabel.text = Util.Formatter.Currency( m_oldWAtk );
        m_totalAtkLabel.text = Util.Formatter.Currency( m_oldTotalAtk );

        // Fight power comes from total HP and the summed attack of all four attributes.
        m_fightPowerLabel.text = Util.Formatter.Currency( Util.CharacterUtil.GetFightPower( m_oldHp, atkAVS.sumToInt ) );
        
        // 상세정보
        bool has = Util.HeroUtil.HasHero( m_infoCharacter.sn );

        Util.HeroUtil.SetHaveBuffDefence( m_characterData, m_defenceLabel, m_defenceBtn, has );

        // The "0%" format multiplies by 100 and rounds to a whole number. A dodge rate of 0.05
        // displays as 5%.
        m_evadeRateLabel.text                   = string.Format( "{0:0%}", m_infoCharacter.baseDodgeRate );

        Util.HeroUtil.SetHaveBuffHitRate( m_infoCharacter, m_hitRateLabel, m_hitRateBtn, has );

        Util.HeroUtil.SetHaveBuffCrit( m_infoCharacter, m_critRateLabel, m_critRateBtn, has );

        m_waitTimeLabel.text                    = m_infoCharacter.speed.ToString();
    }

    /// <summary>
    /// Fills the ultimate and passive skill boxes. A serial of 0 or less shows the matching
    /// no-skill marker with an empty name.
    /// </summary>
    private void SetHeroSkillInfo()
    {
        int ultiSn = m_infoCharacter.ultimate_issn;
        int passiveSn = m_infoCharacter.passive_issn;

        // Thumbnails stay hidden until SetImage's callback fires, so an old skill's icon is never
        // shown while the new one loads. The callback shows them whatever the success flag says.
        BaseBehaviourBase.SetActive( m_activeThumbnail, false );
        BaseBehaviourBase.SetActive( m_passiveThumbnail, false );
        if( ultiSn > 0 )
        {
            m_activeLabel.text = Util.SkillUtil.GetSkillName( BaseBehaviour.infoManager.infoSkillMap[ ultiSn ] );
            m_noActive.SetActive( false );
            
            BaseBehaviour.resourceManager.SetImage( m_activeThumbnail, BaseBehaviour.infoManager.infoSkillMap[ ultiSn ].thumbnail, (filename,bSuccess)=>{ BaseBehaviourBase.SetActive( m_activeThumbnail, true ); } );
        }
        else
        {
            m_activeLabel.text = string.Empty;
            m_noActive.SetActive( true );
        }

        if( passiveSn > 0 )
        {
            m_passiveLabel.text = Util.SkillUtil.GetSkillName( BaseBehaviour.infoManager.infoSkillMap[ passiveSn ] );
            m_noPassive.SetActive( false );
            
            BaseBehaviour.resourceManager.SetImage( m_passiveThumbnail, BaseBehaviour.infoManager.infoSkillMap[ passiveSn ].thumbnail, (filename,bSuccess)=>{ BaseBehaviourBase.SetActive( m_passiveThumbnail, true ); } );
        }
        else
        {
            m_passiveLabel.text = string.Empty;
            m_noPassive.SetActive( true );
        }
    }

    /// <summary>
    /// Enables auto-equip when some empty slot is already unlocked at the character's level, and
    /// enables clear-all when any slot holds a card. Outside MY_CHAR, isFullSlot stays true and
    /// isThereCard stays false, so both buttons are disabled.
    /// </summary>
    private void SetButtonEnable()
    {
        // auto, clear btn
        bool isThereCard = false;
        bool isFullSlot = true;

        if ( m_mode == CARDSLOT_MODE.MY_CHAR ) // 슬롯이 열리지 않은 상태에서는 자동장착금지
        {
            int[] ucsnArray = MakeCardSNArray();
            for( int i = 0; i < ucsnArray.Length; i++ )
            {
                // For example, a layout of [5,0,0,0,0,0] at level 10, with slot 2 unlocking at
                // level 5 and the rest at level 20, enables both buttons. Slot 1 holds a card, and
                // slot 2 is empty and open.
                if( ucsnArray[i] > 0 )
                {
                    isThereCard = true;
                }
                else if ( ucsnArray[i] == 0 && BaseBehaviour.infoManager.infoHeroCardSlotMap[m_ihsn][i + 1].unlock_level <= m_characterData.level )
                {
                    isFullSlot = false;
                }
            }
        }

        m_autoEquipBtn.GetComponent<UIImageButton>().isEnabled = !isFullSlot;
        m_clearAllBtn.GetComponent<UIImageButton>().isEnabled = isThereCard;
    }

    /// <summary>
    /// Brings each slot item in line with the working copy. Slot info is reapplied every time. A
    /// card is reinserted only when the slot shows none or shows a different serial, without effect
    /// or sound, and slots whose serial is 0 are emptied.
    /// </summary>
    private void SetCardSlot()
    {
        if( m_cardSlotList[0] == null )
        {
            return;
        }

        Info.InfoHeroCardSlot ihcs = null;
        int[] ucsnArray = MakeCardSNArray();
        for( int i = 0; i < m_cardSlotList.Length; i++ )
        {
            ihcs = BaseBehaviour.infoManager.infoHeroCardSlotMap[m_ihsn][ i+1 ];
            m_cardSlotList[ i ].SetUI( ihcs, m_characterData );

            if( ucsnArray[i] > 0 )
            {
                if( m_cardSlotList[ i ].cardUI.cardData == null )
                {
                    InsertCard( i, ucsnArray[i], false, false );
                }
                else if( m_cardSlotList[ i ].cardUI.cardData.ucsn != ucsnArray[i] )
                {
                    m_cardSlotList[ i ].RemoveCard();
                    InsertCard( i, ucsnArray[i], false, false );
                }
            }
            else
            {
                m_cardSlotList[ i ].RemoveCard();
            }
        }
    }

    /// <summary>
    /// Packs the six slot fields into an array, where index 0 is slot 1. A value of 0 marks an
    /// empty slot.
    /// </summary>
    private int[] MakeCardSNArray()
    {
        int[] ucsnArray = new int[ Util.CharacterUtil.MAX_SLOT ];
        ucsnArray[ 0 ] = m_charCardSlotData.slot_ucsn1;
        ucsnArray[ 1 ] = m_charCardSlotData.slot_ucsn2;
        ucsnArray[ 2 ] = m_charCardSlotData.slot_ucsn3;
        ucsnArray[ 3 ] = m_charCardSlotData.slot_ucsn4;
        ucsnArray[ 4 ] = m_charCardSlotData.slot_ucsn5;
        ucsnArray[ 5 ] = m_charCardSlotData.slot_ucsn6;

        return ucsnArray;
    }

    /// <summary>
    /// Drops the old model and its sounds, then loads the new one. m_model and the weapon effect
    /// are set only once loading calls back.
    /// </summary>
    private void SetModel()
    {
        m_modelViewer.ClearModel();

        BaseBehaviour.audioManager.StopAllSE();

        m_modelViewer.SetModel( m_infoCharacter.modeling, (GameObject model)=>{ m_model = model; SetWeaponEff(); } );
    }

    /// <summary>
    /// Applies the weapon effect for the current character data. RefreshCharData calls it after
    /// slot changes, and it does nothing until a model has loaded.
    /// </summary>
    private void SetWeaponEff()
    {
        if( m_model == null )
        {
            return;
        }

        m_modelViewer.SetWeaponEffect( m_model, m_characterData );
    }

    // Change Value =======================================================================

    private void InitChangeValue()
    {
        // Empties the six change labels. Fight power has no change label.
        m_hpChangeLabel.text = string.Empty;
        m_atkEChangeLabel.text = string.Empty;
        m_atkFChangeLabel.text = string.Empty;
        m_atkAChangeLabel.text = string.Empty;
        m_atkWChangeLabel.text = string.Empty;
        m_totalAtkChangeLabel.text = string.Empty;
    }

    /// <summary>
    /// Shows a card in the slot at the 0-based index. A serial of 0 is ignored, so callers remove
    /// cards with RemoveCard instead. A different card already in the slot is removed first. Sound
    /// plays only when both showEffect and playSound are set.
    /// </summary>
    private void InsertCard( int index, int cardSN, bool showEffect, bool playSound )
    {
        if( cardSN == 0 )
        {
            return;
        }

        if( m_cardSlotList[ index ].cardUI != null && m_cardSlotList[ index ].cardUI.cardData != null && m_cardSlotList[ index ].cardUI.cardData.ucsn != cardSN )
        {
            m_cardSlotList[ index ].RemoveCard();
        }
    
        m_cardSlotList[ index ].InsertCard( cardSN );

        if( showEffect )
        {
            m_cardSlotList[ index ].PlayEquipAni();
            if( playSound )
            {
                BaseBehaviour.audioManager.PlaySE( AudioManager.SE_SOUND.ui_char_cardslot );
                BaseBehaviour.audioManager.PlaySE( AudioManager.SE_SOUND.ui_equipcard );
            }
        }
    }

    /// <summary>
    /// Proposes a complete layout. Occupied slots keep their cards, and each empty unlocked slot
    /// gets the best-scoring free Normal card. A request is sent only when the proposal differs
    /// from the current layout.
    /// </summary>
    private bool AutoEquip()
    {
        m_insertCardAuto = new int[ Util.CharacterUtil.MAX_SLOT ];

        bool isSameSlot = false;
        List<int> equipedCard = new List<int>();

        // 슬롯 우선순위
        List<int> equipOrder = new List<int>();
        // Orders slots by type. Grade 0 has both a skill type and an attribute, grade 1 only a
        // skill type, grade 2 only an attribute, and grade 3 neither. Within a grade, slots stay
        // in ascending order. For example, 0-based slots typed attr-only, both, none and
        // skill-only are filled in the order 1, 3, 0, 2.
        for( int grade = 0; grade < 4; grade++ )
        {
            for( int slotNumber = 0; slotNumber < Util.CharacterUtil.MAX_SLOT; slotNumber++ )
            {
                Info.InfoHeroCardSlot ihcs = BaseBehaviour.infoManager.infoHeroCardSlotMap[m_ihsn][slotNumber + 1];

                if( grade == 0 && ihcs.skilltype != Battle.SkillType.None && ihcs.attrtype != AttrType.None ) // 만능 : 능숙 + 집약
                {
                    equipOrder.Add( slotNumber );
                }
                else if( grade == 1 && ihcs.skilltype != Battle.SkillType.None && ihcs.attrtype == AttrType.None ) // 능숙 : 만능 + 무속성
                {
                    equipOrder.Add( slotNumber );
                }
                else if( grade == 2 && ihcs.skilltype == Battle.SkillType.None && ihcs.attrtype != AttrType.None ) // 집약 : 만능 + 전사
                {
                    equipOrder.Add( slotNumber );
                }
                else if( grade == 3 && ihcs.skilltype == Battle.SkillType.None && ihcs.attrtype == AttrType.None ) // 평범 : 전사 + 무속성
                {
                    equipOrder.Add( slotNumber );
                }
            }
        }

        foreach( int slotNum in equipOrder )
        {
            int sn;
            // AutoEquip is called before the || so every slot is evaluated even after isSameSlot
            // becomes true. Each chosen serial, including kept ones, goes into equipedCard so no
            // card is picked twice.
            isSameSlot = AutoEquip( slotNum, equipedCard, out sn ) || isSameSlot;

            if( sn > 0 )
            {
                m_insertCardAuto[ slotNum ] = sn;
                equipedCard.Add( sn );
            }
        }

        if( equipedCard.Count > 0 )
        {
            // Compares the proposal with the working copy slot by slot. When nothing changed, no
            // request is sent and the button is enabled again.
            if( m_insertCardAuto[ 0 ] != m_charCardSlotData.slot_ucsn1 ||
                m_insertCardAuto[ 1 ] != m_charCardSlotData.slot_ucsn2 ||
                m_insertCardAuto[ 2 ] != m_charCardSlotData.slot_ucsn3 ||
                m_insertCardAuto[ 3 ] != m_charCardSlotData.slot_ucsn4 ||
                m_insertCardAuto[ 4 ] != m_charCardSlotData.slot_ucsn5 ||
                m_insertCardAuto[ 5 ] != m_charCardSlotData.slot_ucsn6 )
            {
                Msg.Character.ReqChangeCharCard rcc = new Msg.Character.ReqChangeCharCard( m_charCardSlotData.uhsn,
                                                                                  m_insertCardAuto[ 0 ],
                                                                                  m_insertCardAuto[ 1 ],
                                                                                  m_insertCardAuto[ 2 ],
                                                                                  m_insertCardAuto[ 3 ],
                                                                                  m_insertCardAuto[ 4 ],
                                                                                  m_insertCardAuto[ 5 ] );
                BaseBehaviour.dataManager.Request( rcc, OnInsertCardAuto );
            }
            else
            {
                m_autoEquipBtn.GetComponent<UIImageButton>().isEnabled = true;
            }
        }
        else
        {
            m_autoEquipBtn.GetComponent<UIImageButton>().isEnabled = true;
        }

        return isSameSlot;
    }

    /// <summary>
    /// Picks a card for one 0-based slot. An occupied slot returns its current card with false. A
    /// missing or locked slot returns 0. Otherwise the method returns the highest-scoring card not
    /// yet chosen, of Normal type and not equipped on any character, and returns true when one was
    /// found.
    /// </summary>
    private bool AutoEquip( int slotNum, List<int> equipedCard, out int cardSN )
    {
        if( slotNum == 0 && m_charCardSlotData.slot_ucsn1 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn1;
            return false;
        }
        else if( slotNum == 1 && m_charCardSlotData.slot_ucsn2 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn2;
            return false;
        }
        else if( slotNum == 2 && m_charCardSlotData.slot_ucsn3 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn3;
            return false;
        }
        else if( slotNum == 3 && m_charCardSlotData.slot_ucsn4 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn4;
            return false;
        }
        else if( slotNum == 4 && m_charCardSlotData.slot_ucsn5 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn5;
            return false;
        }
        else if( slotNum == 5 && m_charCardSlotData.slot_ucsn6 > 0 )
        {
            cardSN = m_charCardSlotData.slot_ucsn6;
            return false;
        }

        // Search closest card
        int max = 0;
        int sameCard = 0;

        Info.InfoHeroCardSlot ihcs = BaseBehaviour.infoManager.infoHeroCardSlotMap[m_ihsn][slotNum + 1];
        if( ihcs == null )
        {
            cardSN = 0;
            return false;
        }

        // 슬롯 잠김
        if( m_characterData.level < ihcs.unlock_level )
        {
            cardSN = 0;
            return false;
        }

        AttrType attType = ihcs.attrtype;

        foreach( Data.Card card in BaseBehaviour.dataManager.myCardMap.Values )
        {
            // 이미 장착한 카드는 pass
            if( equipedCard.Contains( card.ucsn ) )
            {
                continue;
            }
            
            Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[ card.icsn ];
            
            if( infoCard == false )
            {
                continue;
            }
            
            if( infoCard.cardtype != Enum.CardType.Normal )
            {
                continue;
            }
            
            // 이미 장착된 카드는 pass
            if( Util.CardUtil.GetEquipmentCardChar( card.ucsn ) > 0 )
            {
                continue;
            }
            
            // 슬롯에 맞는 카드
            bool isCheckMatchAttrType = attType != AttrType.None && infoCard.attrtype == attType;
            // A card matching the slot's attribute, when the slot has one, gets its HP and attack
            // raised by the slot's bonus percentages. For example, HP 1000 and attack 200 with
            // bonuses of 50 each score 1500 + 300 = 1800.
            float hpMatchRatio = isCheckMatchAttrType ? 1f + ( (float)ihcs.slot_attr_addhp_ratio / 100 ) : 1f;
            float atkMatchRatio = isCheckMatchAttrType ? 1f + ( (float)ihcs.slot_attr_addatk_ratio / 100 ) : 1f;
            
            // The first candidate is always taken. After that a card must score strictly higher,
            // so ties go to whichever card the map enumerates first.
            if( sameCard == 0 || max < Mathf.FloorToInt( card.hp * hpMatchRatio ) + Mathf.FloorToInt (card.atk * atkMatchRatio ) )
            {
                max = Mathf.FloorToInt(card.hp * hpMatchRatio) + Mathf.FloorToInt(card.atk * atkMatchRatio);
                sameCard = card.ucsn;
            }
        }

        cardSN = sameCard;
        return sameCard > 0;
    }

    /// <summary>
    /// Server reply to an auto-equip request. A positive msgCode means success. On failure the
    /// error text is shown and the auto-equip button is enabled again.
    /// </summary>
    private void OnInsertCardAuto( string serverFile, Msg.Character.ReqChangeCharCard requestData, string answerData, string error )
    {
        Msg.Character.AnsChangeCharCard ans = Msg.Character.AnsChangeCharCard.Parse( answerData );
        if( ans.msgCode > 0 )
        {
            // 변경된것만 card slot 장착 이펙트 표시.
            bool play = true;
            // Only slots whose shown card differs from the proposal get the equip effect. Sound
            // plays for the first of them alone, and the proposal entry is zeroed once inserted.
            for( int i = 0; i < m_cardSlotList.Length; i++ )
            {
                if( m_cardSlotList[ i ].cardUI.cardData == null || m_cardSlotList[ i ].cardUI.cardData.ucsn != m_insertCardAuto[ i ] )
                {
                    InsertCard( i, m_insertCardAuto[ i ], true, play );
                    play = false;
                    m_insertCardAuto[ i ] = 0;
                }
            }

            // Writes the requested serial for every slot into both stored layouts, including slots
            // that were unchanged. RefreshCharData then redraws from the updated copy.
            InsertCardAns( requestData.uhsn, 1, requestData.slot_ucsn1 );
            InsertCardAns( requestData.uhsn, 2, requestData.slot_ucsn2 );
            InsertCardAns( requestData.uhsn, 3, requestData.slot_ucsn3 );
            InsertCardAns( requestData.uhsn, 4, requestData.slot_ucsn4 );
            InsertCardAns( requestData.uhsn, 5, requestData.slot_ucsn5 );
            InsertCardAns( requestData.uhsn, 6, requestData.slot_ucsn6 );
            
            RefreshCharData();
            UpdateParent();
            UpdateCharBadge();
            
            m_cardList.RefreshCardList( null, true, false );
        }
        else
        {
            CommonOkPopup.Show( BaseBehaviour.GetScript( "COMMON_ERROR" ), ans.msgStr );
            m_autoEquipBtn.GetComponent<UIImageButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Asks for confirmation and then sends an all-zero layout. If nothing is equipped, or the
    /// player cancels, the clear-all button is just enabled again.
    /// </summary>
    private void DetachAllCard()
    {
        if( !Util.CharacterUtil.IsEquipCard( m_charCardSlotData ) ) // 모든 슬롯이 비어있으면 즉시 종료.
        {
            m_clearAllBtn.GetComponent<UIImageButton>().isEnabled = true;
            return;
        }

        CommonYesNoPopup.Show( BaseBehaviour.GetScript( "COMMON_CONFIRM" ),
                               BaseBehaviour.GetScript( "CARDSLOT_RELEASE_ALL_CARD" ), 
                               BaseBehaviour.GetScript( "COMMON_CONFIRM" ),
                               ()=>{
                                  Msg.Character.ReqChangeCharCard rcc = new Msg.Character.ReqChangeCharCard( m_characterData.uhsn, 0, 0, 0, 0, 0, 0 );
                                  BaseBehaviour.dataManager.Request( rcc, OnDeleteAllCardFromSlot );
                              }, 
                              ()=>{ m_clearAllBtn.GetComponent<UIImageButton>().isEnabled = true; } );
    }

    /// <summary>
    /// On success, slots 1 to 6 are emptied in dataManager's map, in the working copy and on the
    /// slot items. RefreshCharData then animates the stat drop from the old baselines.
    /// </summary>
    private void OnDeleteAllCardFromSlot( string serverFile, Msg.Character.ReqChangeCharCard requestData,
                                       string answerData, string error )
    {
        Msg.Character.AnsChangeCharCard ans = Msg.Character.AnsChangeCharCard.Parse( answerData );
        if( ans.msgCode > 0 )
        {
            // Clear card slots on client
            for( int i = 1; i <= Util.CharacterUtil.MAX_SLOT; i++ )
            {
                Util.CharacterUtil.SetSlotCardNum( 0, i, BaseBehaviour.dataManager.myCharCardSlotMap[ requestData.uhsn ] );
                Util.CharacterUtil.SetSlotCardNum( 0, i, m_charCardSlotData );
                m_cardSlotList[ i-1 ].RemoveCard();
            }

            RefreshCharData();
            UpdateParent();
            UpdateCharBadge();
            BaseBehaviour.audioManager.PlaySE( AudioManager.SE_SOUND.ui_release );

            m_cardList.RefreshCardList( null, true, false );
        }
        else
        {
            m_clearAllBtn.GetComponent<UIImageButton>().isEnabled = true;
            // The failure popup shows the numeric message code, not the server's message text.
            CommonOkPopup.Show( BaseBehaviour.GetScript( "COMMON_ERROR" ), BaseBehaviour.GetScript( "COMMON_ERROR" ) + " : " + ans.msgCode );
        }
    }

    /// <summary>
    /// Records that ucsn now sits in slotNum of character uhsn. If another character held the card,
    /// that character's slot is cleared first. For example, card 77 in slot 3 of character 12,
    /// moved to slot 1 of character 5, leaves character 12's slot 3 at 0 and character 5's slot 1
    /// at 77.
    /// </summary>
    private void InsertCardAns( int uhsn, int slotNum, int ucsn )
    {
        int aheadChar = Util.CardUtil.GetEquipmentCardChar( ucsn );
        if( aheadChar > 0 && aheadChar != uhsn )
        {
            int slot = Util.CharacterUtil.GetCardSlotNumber( aheadChar, ucsn );
            Util.CharacterUtil.SetSlotCardNum( 0, slot, BaseBehaviour.dataManager.myCharCardSlotMap[ aheadChar ] );
        }
        
        // Set updated slot position on client
        Util.CharacterUtil.SetSlotCardNum( ucsn, slotNum, BaseBehaviour.dataManager.myCharCardSlotMap[ uhsn ] );
        Util.CharacterUtil.SetSlotCardNum( ucsn, slotNum, m_charCardSlotData );
        
        // === 뱃지 비우기 ===
        Util.CardUtil.DeleteNewCard( ucsn );
    }

    /// <summary>
    /// Notifies the first parent UI it finds, trying the character main UI, then the party popup,
    /// then card composition, with OnChangeCharacter and m_ihsn. DontRequireReceiver prevents
    /// errors when no handler exists. The header is refreshed in every case.
    /// </summary>
    private void UpdateParent()
    {
        GameObject parentUI = null;

        if( BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<CharacterMainUI>() )
        {
            parentUI = BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<CharacterMainUI>().gameObject;
        }
        else if( BaseBehaviour.popupManager.popupPanel.GetComponentInChildren<PartyPopup>() )
        {
            parentUI = BaseBehaviour.popupManager.popupPanel.GetComponentInChildren<PartyPopup>().gameObject;
        }
        else if( BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>() )
        {
             parentUI = BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().GetCompositionMode();
        }

        if( parentUI != null && parentUI.activeInHierarchy )
        {
            parentUI.SendMessage( "OnChangeCharacter", m_ihsn, SendMessageOptions.DontRequireReceiver );
        }
        BaseBehaviour.uiManager.headerUI.Refresh();
    }

    /// <summary>
    /// SetStatAni must come before SetStatInfo. It diffs new totals against the old baselines,
    /// which SetStatInfo then overwrites. SetCardSlot redraws every slot, including a source slot
    /// emptied by a move.
    /// </summary>
    private void RefreshCharData()
    {
        SetWeaponEff();
        SetStatAni();
        SetStatInfo();
        SetCardSlot();
        InitChangeValue();
        SetButtonEnable();
    }

    /// <summary>
    /// Animates each stat label by the difference between freshly computed totals and the baselines
    /// stored by the last SetStatInfo. For example, HP going from 1200 to 1500 plays +300.
    /// </summary>
    private void SetStatAni()
    {
        // ATK
        int changedHP = Util.CharacterUtil.GetTotalHp( m_characterData );
        m_hpLabel.GetComponent<NumberAnimation>().Play( changedHP - m_oldHp );

        AttrValueSet changedAtk = Util.CharacterUtil.GetTotalAtk( m_characterData );
        m_atkELabel.GetComponent<NumberAnimation>().Play( (int)changedAtk.earth - m_oldEAtk );
        m_atkFLabel.GetComponent<NumberAnimation>().Play( (int)changedAtk.fire - m_oldFAtk );
        m_atkALabel.GetComponent<NumberAnimation>().Play( (int)changedAtk.air - m_oldAAtk );
        m_atkWLabel.GetComponent<NumberAnimation>().Play( (int)changedAtk.water - m_oldWAtk );
        m_totalAtkLabel.GetComponent<NumberAnimation>().Play( changedAtk.sumToInt - m_oldTotalAtk );

        // The fight power change is the fight power of the new HP-plus-attack sum minus that of
        // the old sum.
        m_fightPowerLabel.GetComponent<NumberAnimation>().Play( Util.CharacterUtil.GetFightPower( changedHP + changedAtk.sumToInt ) - 
                                                                Util.CharacterUtil.GetFightPower( m_oldHp + m_oldTotalAtk ) );
    }

    // Card Slot Edit =======================================================================
    public void OnSelectCard( int ucsn, int slotNumber, UIImageButton btn )
    {
        // Entry point for placing a card in a 1-based slot, used by the card list and by drag
        // insert. Placing the card that already sits in that slot only shows a notice and enables
        // the caller's button again.
        if( ucsn > 0 && ucsn == Util.CharacterUtil.GetSlotCardSN( m_charCardSlotData, slotNumber ) )
        {
            // 이미 슬롯에 해당 카드가 올라가 있음.
            CommonOkPopup.Show( BaseBehaviour.GetScript( "CARDSLOT_ALREADY_EQUIPED" ) );
            if( btn != null )
            {
                btn.isEnabled = true;
            }
            return;
        }

        // A card worn by another character needs confirmation before it is taken. A card already
        // on this character is moved, so its current slot is found and cleared in the same
        // request. In the confirmation path fromSlotNumber is still 0.
        int equipedChar = Util.CardUtil.GetEquipmentCardChar( ucsn );
        int fromSlotNumber = 0;

        if( equipedChar > 0 )
        {
            if( equipedChar != m_charCardSlotData.uhsn )
            {
                // 다른 사용자 카드
                CommonYesNoPopup.Show( string.Empty, BaseBehaviour.FormatScript( "CARDSLOT_OTHER_HERO_EQUIP", BaseBehaviour.infoManager.infoHeroGroupMap[Util.HeroUtil.GetIHGSN( BaseBehaviour.dataManager.myCharacterMap[equipedChar].ihsn )].title ), 
                                       ()=>{ InsertCardToSlot( ucsn, slotNumber, fromSlotNumber, btn ); }, 
                                       ()=>{ if( btn != null ) btn.isEnabled = true; } );
                return;
            }
            // 내 카드
            fromSlotNumber = Util.CharacterUtil.GetCardSlotNumber( m_charCardSlotData.uhsn, ucsn );
        }

        InsertCardToSlot( ucsn, slotNumber, fromSlotNumber, btn );
    }

    /// <summary>
    /// Builds the full six-slot request from the working copy, with ucsn in the target slot and the
    /// source slot emptied. For example, card 40 moved from slot 2 to slot 5 sends 0 for slot 2 and
    /// 40 for slot 5. btn can be null when the card was dropped by drag.
    /// </summary>
    private void InsertCardToSlot( int ucsn, int slotNumber, int fromSlotNumber, UIImageButton btn )
    {
        int[] ucsnArray = new int[ Util.CharacterUtil.MAX_SLOT ];
        for( int i = 0; i < ucsnArray.Length; i++ )
        {
            if( i + 1 == slotNumber )
            {
                ucsnArray[ i ] = ucsn;
            }
            else if( i + 1 == fromSlotNumber )
            {
                ucsnArray[ i ] = 0;
            }
            else
            {
                ucsnArray[ i ] = Util.CharacterUtil.GetSlotCardSN( m_charCardSlotData, i+1 );
            }
        }
        
        Msg.Character.ReqChangeCharCard rcc = new Msg.Character.ReqChangeCharCard( m_charCardSlotData.uhsn, ucsnArray[ 0 ], ucsnArray[ 1 ],
                                                                                  ucsnArray[ 2 ], ucsnArray[ 3 ], ucsnArray[ 4 ], ucsnArray[ 5 ] );
        BaseBehaviour.dataManager.Request( rcc,
                              ( serverFile, requestData, answerData, error )=>
                              {
                                  Msg.Character.AnsChangeCharCard ans = Msg.Character.AnsChangeCharCard.Parse( answerData );
                                  if( ans.msgCode > 0 )
                                  {
                                      // The moved card's old slot is cleared in both stored
                                      // layouts before the new position is recorded.
                                      // RefreshCharData then empties that slot item through
                                      // SetCardSlot.
                                      if( fromSlotNumber > 0 )
                                      {
                                          Util.CharacterUtil.SetSlotCardNum( 0, fromSlotNumber, BaseBehaviour.dataManager.myCharCardSlotMap[ requestData.uhsn ] );
                                          Util.CharacterUtil.SetSlotCardNum( 0, fromSlotNumber, m_charCardSlotData );
                                      }

                                      InsertCardAns( requestData.uhsn, slotNumber, ucsn );

                                      InsertCard( slotNumber - 1, ucsn, true, true );
                                      RefreshCharData();

                                      UpdateParent();
                                      UpdateCharBadge();

                                      m_cardList.Refresh();

                                      BaseBehaviour.tutorialManager.TutorialEndPause( new TutorialManager.State[]{TutorialManager.State.Step0_1, TutorialManager.State.Step0_2} );
                                  }
                                  else
                                  {
                                      CommonOkPopup.Show( BaseBehaviour.GetScript( "COMMON_ERROR" ), ans.msgStr, null );

                                      if( btn != null )
                                      {
                                          btn.isEnabled = true;
                                      }
                                  }
                              } );
    }

    /// <summary>
    /// Sends the current layout with the given 1-based slot set to 0. On success that slot is
    /// cleared in both stored layouts and on its item, and the release sound plays. On failure the
    /// error text is shown and btn is enabled again when one was given.
    /// </summary>
    public void OnRemoveCard( int slotNumber, UIImageButton btn )
    {
        int[] ucsnArray = new int[ Util.CharacterUtil.MAX_SLOT ];
        for( int i = 0; i < ucsnArray.Length; i++ )
        {
            if( i + 1 == slotNumber )
            {
                ucsnArray[ i ] = 0;
            }
            else
            {
                ucsnArray[ i ] = Util.CharacterUtil.GetSlotCardSN( m_charCardSlotData, i+1 );
            }
        }

        Msg.Character.ReqChangeCharCard rcc = new Msg.Character.ReqChangeCharCard( m_characterData.uhsn, ucsnArray[ 0 ], ucsnArray[ 1 ],
                                                                                  ucsnArray[ 2 ], ucsnArray[ 3 ], ucsnArray[ 4 ], ucsnArray[ 5 ] );
        BaseBehaviour.dataManager.Request( rcc,
                              ( serverFile, requestData, answerData, error )=>
                              {
                                  Msg.Character.AnsChangeCharCard ans = Msg.Character.AnsChangeCharCard.Parse( answerData );
                                  if( ans.msgCode > 0 )
                                  {
                                      Util.CharacterUtil.SetSlotCardNum( 0, slotNumber, BaseBehaviour.dataManager.myCharCardSlotMap[ requestData.uhsn ] );
                                      Util.CharacterUtil.SetSlotCardNum( 0, slotNumber, m_charCardSlotData );
                                      m_cardSlotList[ slotNumber - 1 ].RemoveCard();
                                      
                                      RefreshCharData();
                                      UpdateParent();
                                      UpdateCharBadge();
                                      m_cardList.Refresh();
                                      
                                      BaseBehaviour.audioManager.PlaySE( AudioManager.SE_SOUND.ui_release );
                                  }
                                  else
                                  {
                                      CommonOkPopup.Show( BaseBehaviour.GetScript( "COMMON_ERROR" ), ans.msgStr, null );
                                      
                                      if( btn != null )
                                      {
                                          btn.isEnabled = true;
                                      }
                                  }
                              } );
    }

    /// <summary>
    /// Toggles the slot selection. Tapping the selected slot clears it and removes the card list's
    /// slot filter. Tapping another slot moves the highlight and passes that slot's info to the
    /// card list.
    /// </summary>
    public void SelectCardSlot( CardSlotItem csi )
    {
        if( m_selectedCardSlot == csi )
        {
            DeselectCardSlot();
            m_cardList.SetIHCS( null );
            return;
        }

        if( m_selectedCardSlot != null )
        {
            DeselectCardSlot();
        }

        csi.SelectCardSlot( true );

        m_selectedCardSlot = csi;
        m_cardList.SetIHCS( csi.ihcs );
    }

    /// <summary>
    /// Assumes a slot is selected. Every caller in this class checks m_selectedCardSlot for null
    /// first.
    /// </summary>
    public void DeselectCardSlot()
    {
        m_selectedCardSlot.SelectCardSlot( false );
        m_selectedCardSlot = null;
    }

    // Set Change Value ============================================================================================
    public void SetAtk( AttrValueSet oldAVS, AttrValueSet newAVS )
    {
        // Fills the attack change labels from two attack sets, one label per attribute plus the
        // total.
        m_atkEChangeLabel.text = GetChangeValueText( (int)oldAVS.earth, (int)newAVS.earth );
        m_atkFChangeLabel.text = GetChangeValueText( (int)oldAVS.fire, (int)newAVS.fire );
        m_atkAChangeLabel.text = GetChangeValueText( (int)oldAVS.air, (int)newAVS.air );
        m_atkWChangeLabel.text = GetChangeValueText( (int)oldAVS.water, (int)newAVS.water );
        m_totalAtkChangeLabel.text = GetChangeValueText( oldAVS.sumToInt, newAVS.sumToInt );
    }

    public void SetHp( int oldHp, int newHp )
    {
        m_hpChangeLabel.text = GetChangeValueText( oldHp, newHp );
    }

    /// <summary>
    /// Returns an NGUI color-tagged difference: "(+30)" for 100 to 130, an empty string when the
    /// values are equal, and the negative difference in another color for a drop. A drop gets no
    /// sign of its own, so the sign comes from Formatter.Currency.
    /// </summary>
    private string GetChangeValueText( int oldValue, int newValue )
    {
        if( oldValue < newValue )
        {
            return "[9ae82e](+" + Util.Formatter.Currency( newValue - oldValue ) + ")[-]";
        }
        else if( oldValue == newValue )
        {
            return string.Empty;
        }
        else
        {
            return "[ff503d](" + Util.Formatter.Currency( newValue - oldValue ) + ")[-]";
        }
    }

    /// <summary>
    /// Previews the stats if cardSN were placed in the 1-based slot. A cardSN of 0 previews
    /// removing the slot's current card.
    /// </summary>
    private void SetChangeData( int cardSN, int slotNumber )
    {
        SetAtkChange( cardSN, slotNumber );
        SetHpChange( cardSN, slotNumber );
    }

    private void SetAtkChange( int cardSN, int slotNumber )
    {
        AttrValueSet oldAtk = Util.CharacterUtil.GetTotalAtk( m_characterData );
        AttrValueSet newAtk;

        // The three-argument total takes the slot's current card serial, or 0 when the slot is
        // empty, together with the candidate. The candidate's own attack is then added to its
        // attribute below.
        Data.Card card = Util.CharacterUtil.GetSlotCard( m_characterData, slotNumber );
        if( card != null )
        {
            newAtk = Util.CharacterUtil.GetTotalAtk( m_characterData, card.ucsn, cardSN );
        }
        else
        {
            newAtk = Util.CharacterUtil.GetTotalAtk( m_characterData, 0, cardSN );
        }

        if( cardSN > 0 )
        {
            Data.Card tempCard = BaseBehaviour.dataManager.myCardMap[ cardSN ];
            Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[ tempCard.icsn ];
            // The candidate's attack is multiplied by 1 + the slot's attack bonus percent when its
            // attribute equals the slot's attribute. With attack 200 and a bonus of 50 that adds
            // 300.
            newAtk.Add( infoCard.attrtype, Mathf.FloorToInt( tempCard.atk * ( infoCard.attrtype == m_cardSlotList[ slotNumber-1 ].ihcs.attrtype ? 1f + ( (float)m_cardSlotList[ slotNumber-1 ].ihcs.slot_attr_addatk_ratio / 100 ) : 1f ) ) );
        }

        SetAtk( oldAtk, newAtk );
    }

    private void SetHpChange( int cardSN, int slotNumber )
    {
        int oldHp = Util.CharacterUtil.GetTotalHp( m_characterData );
        int newHp = 0;

        Data.Card card = Util.CharacterUtil.GetSlotCard( m_characterData, slotNumber );
        if( card != null )
        {
            // Built the same way as the attack preview: the three-argument total with the current
            // card and the candidate, plus the candidate's HP with the slot's HP bonus below.
            newHp = Util.CharacterUtil.GetTotalHp( m_characterData, card.ucsn, cardSN ); 
        }
        else
        {
            newHp = Util.CharacterUtil.GetTotalHp( m_characterData, 0, cardSN );
        }

        if( cardSN > 0 )
        {
            Data.Card tempCard = BaseBehaviour.dataManager.myCardMap[ cardSN ];
            Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[ tempCard.icsn ];
            newHp += Mathf.FloorToInt( tempCard.hp * ( infoCard.attrtype == m_cardSlotList[ slotNumber-1 ].ihcs.attrtype ? 1f + ( (float)m_cardSlotList[ slotNumber-1 ].ihcs.slot_attr_addhp_ratio / 100 ) : 1f ) );
        }

        SetHp( oldHp, newHp );
    }

    /// <summary>
    /// Creates the drag visual under uiManager.threeDUI. OnDestroy removes it.
    /// </summary>
    private void InitDragPanel()
    {
        cardDragUI = PrefabManager.LoadPrefab( BaseBehaviour.uiManager.threeDUI, PrefabManager.Prefab.Card_CardDragUI ).GetComponent<CardDragUI>();
    }

    /// <summary>
    /// Starts the delete drag for a card taken out of a 1-based slot. Update then checks each frame
    /// whether it has passed the delete limit.
    /// </summary>
    public void StartDragDeleteMode( int cardSN, int slotNumber )
    {
        m_deleteCardSN = cardSN;
        m_deleteSlotNumber = slotNumber;

        m_isDragDeleteMode = true;
    }

    /// <summary>
    /// On release, a card beyond the delete limit is removed through OnRemoveCard and the drag UI
    /// gets its current position. Otherwise the drag UI gets the zero vector and false. All delete
    /// state is then reset.
    /// </summary>
    public void StopDragDeleteMode()
    {
        Vector3 cardUIPosition = Vector3.zero;
        bool isNeedCardReturn = false;

        if( m_isInDeletePosition )
        {
            isNeedCardReturn = true;
            cardUIPosition = CardDragUI.GetPosition();

            OnRemoveCard( m_deleteSlotNumber, null );
        }

        cardDragUI.StopDrag( isNeedCardReturn, cardUIPosition );

        m_isDragDeleteMode = false;
        m_isInDeletePosition = false;
        m_deleteCardSN = 0;
        m_deleteSlotNumber = 0;
    }

    /// <summary>
    /// Reacts only when the card crosses m_deleteXLimit. Crossing to x 60 previews the removal and
    /// enlarges the drag card. Moving back to x 50 restores the preview with the card in place. The
    /// return value tells Update whether the card is currently past the limit.
    /// </summary>
    private bool CheckDeletePosition()
    {
        Vector3 pos = CardDragUI.GetPosition();

        if( pos.x > m_deleteXLimit && m_isInDeletePosition == false )
        {
            SetChangeData( 0, m_deleteSlotNumber );
            cardDragUI.PlaySizeAnimation( true, 1f );
            cardDragUI.SetEnable( true );
            m_isInDeletePosition = true;
        }
        else if( pos.x <= m_deleteXLimit && m_isInDeletePosition == true )
        {
            SetChangeData( m_deleteCardSN, m_deleteSlotNumber );
            cardDragUI.PlaySizeAnimation( false, 1f );
            cardDragUI.SetEnable( false );
            m_isInDeletePosition = false;
        }

        return pos.x > m_deleteXLimit;
    }

    /// <summary>
    /// Starts an insert drag. Every slot unlocked at the character's level, other than
    /// exceptSlotNumber, is marked as a target and stored in m_availableCardSlot. If the card has
    /// no info entry the mode is still set, but no slot becomes a target.
    /// </summary>
    public void StartDragInsertMode( int cardSN, int exceptSlotNumber )
    {
        m_insertCardSN = cardSN;

        m_isDragInsertMode = true;

        Info.InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[ BaseBehaviour.dataManager.myCardMap[ m_insertCardSN ].icsn ];

        if( infoCard == null )
        {
            return;
        }

        for( int i = 0; i < Util.CharacterUtil.MAX_SLOT; i++ )
        {
            Info.InfoHeroCardSlot ihcs = m_cardSlotList[i].ihcs;

            if( ihcs.slot_num == exceptSlotNumber )
            {
                continue;
            }

            if( ihcs.unlock_level > m_characterData.level )
            {
                continue;
            }

            m_availableCardSlot.Add( m_cardSlotList[ i ] );
            m_cardSlotList[ i ].InsertAvailable( true );
        }

        InitChangeValue();
    }

    /// <summary>
    /// On release over a slot, the card is submitted through OnSelectCard, the drag card is sent to
    /// that slot's position, and the slot is selected. Then all targets are unmarked and the change
    /// labels are either recomputed by the card list for the selected slot or cleared.
    /// </summary>
    public void StopDragInsertMode()
    {
        Vector3 cardUIPosition = Vector3.zero;
        bool isNeedCardReturn = false;

        if( m_insertSlotNumber > 0 )
        {
            OnSelectCard( m_insertCardSN, m_insertSlotNumber, null );

            isNeedCardReturn = true;
            cardUIPosition = m_cardSlotList[ m_insertSlotNumber-1 ].transform.localPosition + new Vector3( m_middle1Obj.to.x, 0f, 0f );

            if( m_selectedCardSlot != m_cardSlotList[ m_insertSlotNumber-1 ] )
            {
                SelectCardSlot( m_cardSlotList[ m_insertSlotNumber-1 ] );
            }
        }

        cardDragUI.StopDrag( isNeedCardReturn, cardUIPosition );

        m_isDragInsertMode = false;
        m_insertCardSN = 0;
        m_insertSlotNumber = 0;

        foreach( CardSlotItem cardSlot in m_availableCardSlot )
        {
            cardSlot.InsertAvailable( false );
        }
        m_availableCardSlot.Clear();

        if( m_selectedCardSlot != null )
        {
            m_cardList.SetChangeData();
        }
        else
        {
            InitChangeValue();
        }
    }

    /// <summary>
    /// Hit-tests the dragged card each frame. Inside the slot area, shifted by the middle tween's
    /// end x, the card shrinks. Outside it grows back and the method returns. Within the area the
    /// card snaps to the first target slot whose 70-by-70 box contains it.
    /// </summary>
    private void CheckInsertPosition()
    {
        Vector3 pos = CardDragUI.GetPosition();

        Vector2 topRight = new Vector2( 172f + m_middle1Obj.to.x, -74f );
        Vector2 bottomLeft = new Vector2( -204f + m_middle1Obj.to.x, -322f );

        bool isIn = bottomLeft.x <= pos.x && pos.x <= topRight.x && bottomLeft.y <= pos.y && pos.y <= topRight.y;

        if( isIn )
        {
            if( !cardDragUI.isShrink )
            {
                cardDragUI.PlaySizeAnimation( true, 0.8f );
            }
        }
        else
        {
            if( cardDragUI.isShrink )
            {
                cardDragUI.PlaySizeAnimation( false, 0.8f );
            }
            return;
        }

        foreach( CardSlotItem cardSlot in m_availableCardSlot )
        {
            // For example, a slot at (-100, -200) with a tween end x of 150 has the box x 15 to 85
            // and y -235 to -165. The bounds are exclusive.
            Vector2 innerSlotTopRight = new Vector2( cardSlot.transform.localPosition.x + 35f + m_middle1Obj.to.x, cardSlot.transform.localPosition.y + 35f );
            Vector2 innerSlotBottomLeft = new Vector2( cardSlot.transform.localPosition.x - 35f + m_middle1Obj.to.x, cardSlot.transform.localPosition.y - 35f );

            if( innerSlotBottomLeft.x < pos.x && pos.x < innerSlotTopRight.x && innerSlotBottomLeft.y < pos.y && pos.y < innerSlotTopRight.y )
            {
                // Snapping and preview run only when the slot under the card changes, not on every
                // frame over the same slot.
                if( m_insertSlotNumber != cardSlot.ihcs.slot_num )
                {
                    m_insertSlotNumber = cardSlot.ihcs.slot_num;
                    cardDragUI.SnapPosition( true, cardSlot.transform.localPosition + new Vector3( m_middle1Obj.to.x, 0f, 0f ) );
                    cardDragUI.SetEnable( true );

                    SetChangeData( m_insertCardSN, m_insertSlotNumber );
                }

                return;
            }
        }

        // Inside the area but over no slot, any snap is released and the real stats are shown
        // again.
        if( m_insertSlotNumber != 0 )
        {
            m_insertSlotNumber = 0;
            cardDragUI.SnapPosition( false, Vector3.zero );
            cardDragUI.SetEnable( false );
            
            SetStatInfo();
            InitChangeValue();
        }
    }

    // Unity Function ============================================================================================
    private void Update()
    {
        // A card past the delete limit skips the insert check, so the two drag modes never update
        // in the same frame.
        bool isDeleteMode = false;
        if( m_isDragDeleteMode )
        {
            isDeleteMode = CheckDeletePosition();
        }

        if( !isDeleteMode && m_isDragInsertMode )
        {
            CheckInsertPosition();
        }
    }

    // Event function~
    public void OnChangeCostume( int ihgsn, int ihsn )
    {
        // Every thumbnail is told about the costume change. The popup reloads only when the
        // changed hero group is the displayed one, switching to the given ihsn.
        for( int i = 0; i < m_charListGrid.transform.childCount; i++ )
        {
            m_charListGrid.transform.GetChild( i ).GetComponent<CharacterThumbItem>().OnChangeCostume();
        }
       
        if( Util.HeroUtil.GetIHGSN( m_infoCharacter.sn ) == ihgsn )
        {
            m_ihsn = ihsn;
            SetCharacterData();
        }
    }

    /// <summary>
    /// Refreshes the card list's current page, then refreshes the first slot item holding the given
    /// card.
    /// </summary>
    public void CardLocked( int ucsn, bool isLock )
    {
        m_cardList.cardListPanel.RefreshCurrentPage();

        foreach( CardSlotItem csi in m_cardSlotList )
        {
            if( csi.card != null && csi.card.ucsn == ucsn )
            {
                csi.RefreshCard();
                break;
            }
        }
    }

    // tutorial
    private void TutorialClose()
    {
        // Clears the tutorial overlay before closing the popup.
        BaseBehaviour.tutorialManager.ClearScreen();
        BaseBehaviour.popupManager.DestroyPopup( gameObject );
    }

    private void TutorialCloseAndShowDryad()
    {
        // Shows the tutorial's dryad step before the overlay is cleared and the popup closes.
        BaseBehaviour.tutorialManager.tutorialPopup.TutorialShowDryad();
        TutorialClose();
    }

    private void TutorialLeftArrow()
    {
        // Clears the tutorial overlay and returns from card-list mode, as a left arrow tap would.
        BaseBehaviour.tutorialManager.ClearScreen();
        ChangeMode( false );
    }
}
