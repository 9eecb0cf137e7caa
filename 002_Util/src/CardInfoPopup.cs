/*
 * Shows one card's details in a popup, with one layout for normal cards and a shorter one for
 * every other card type. ShowCardInfo stores the card, looks up its info record and sets three
 * flags: normal card, collection view and owned card. SetLayout then moves the shared widgets and
 * switches between the two panels, SetCommonComponent fills in the attribute and description, and
 * either the normal branch or the material branch fills in the rest. Normal cards get level,
 * skill, awakening and action buttons that pass the card's ucsn to the composition UI, to lock
 * requests or to an equip callback. Material cards get drop and use text plus a shortcut to the
 * dungeon linked by droplink_sn. Most click handlers read the stored fields, so ShowCardInfo has
 * to run before any button other than close is used.
 */
using UnityEngine;
using Enum;
using Util;
using Msg.Card;
using Data;
using Info;

public class CardInfoPopup : PopupObject
{
    #region Field
    [SerializeField]
    private GameObject m_closeBtn;
    [SerializeField]
    private Transform m_background;
    [SerializeField]
    private Transform m_attrPosition;
    [SerializeField]
    private UILabel m_attrLabel;
    [SerializeField]
    private UISprite m_attrSprite;
    [SerializeField]
    private Transform m_descPosition;
    [SerializeField]
    private UILabel m_descLabel;
    [SerializeField]
    private GameObject m_normalObj;
    [SerializeField]
    private GameObject m_normalCardPosition;
    [SerializeField]
    private ExpBarCtrl m_cardExpBar;
    [SerializeField]
    private UILabel m_expPercentLabel;
    [SerializeField]
    private UILabel m_levelLabel;
    [SerializeField]
    private UILabel m_maxLevelLabel;
    [SerializeField]
    private UISprite m_skillTypeSprite;
    [SerializeField]
    private UILabel m_skillTypeLabel;
    [SerializeField]
    private UILabel m_skillNameLabel;
    [SerializeField]
    private UILabel m_skillDescLabel;
    [SerializeField]
    private GameObject m_awakeInfoBtn;
    [SerializeField]
    private UILabel m_awakeInfoLabel;
    [SerializeField]
    private UIGrid m_myCardBtnGrid;
    [SerializeField]
    private GameObject m_awakeBtn;
    [SerializeField]
    private GameObject m_evolutionBtn;
    [SerializeField]
    private GameObject m_growthBtn;
    [SerializeField]
    private GameObject m_strengthenBtn;
    [SerializeField]
    private GameObject m_equipCardBtn;
    [SerializeField]
    private GameObject m_strengthenInfoObj;
    [SerializeField]
    private GameObject m_plusBtn;
    [SerializeField]
    private GameObject m_minusBtn;
    [SerializeField]
    private UILabel m_strengthenLabel;
    [SerializeField]
    private GameObject m_lockObj;
    [SerializeField]
    private GameObject m_lockBtn;
    [SerializeField]
    private GameObject m_unLockBtn;
    [SerializeField]
    private GameObject m_matObj;
    [SerializeField]
    private GameObject m_matCardPosition;
    [SerializeField]
    private UILabel m_cardTypeLabel;
    [SerializeField]
    private UILabel m_getPlaceLabel;
    [SerializeField]
    private GameObject m_gotoDungeonBtn;
    [SerializeField]
    private UILabel m_useMethodLabel;

    /// <summary>
    /// The card currently shown. The plus and minus handlers replace it with a newly built card, so
    /// later reads see the changed rank.
    /// </summary>
    private Data.Card m_cardData;
    /// <summary>
    /// Info record looked up from m_cardData.icsn in ShowCardInfo. Layout, skill, awakening, button
    /// and material choices all read from it.
    /// </summary>
    private Info.InfoCard m_infoCard;

    /// <summary>
    /// Set when the card's ucsn is 0. This shows the rank stepper instead of the owner buttons and
    /// takes priority over m_isMyCard in SetButtons.
    /// </summary>
    private bool m_isCardCollection;
    private bool m_isNormalCard = true;
    private bool m_isMyCard = true;

    /// <summary>
    /// Each layout value comes in a normal and a material version, and SetLayout picks one by
    /// m_isNormalCard. For example, the material background is 500 high instead of 580, and the
    /// close button sits at 244 instead of 283.
    /// </summary>
    private float COMMON_BTN_Y_POS_NORMAL = 283f;
    private float COMMON_BTN_Y_POS_MAT = 244f;

    private Vector3 BG_SCALE_NORMAL = new Vector3(896f, 580f, 1f);
    private Vector3 BG_SCALE_MAT = new Vector3(896f, 500f, 1f);

    private float ATTR_Y_POS_NORMAL = 255f;
    private float ATTR_Y_POS_MAT = 215f;

    private float DESC_Y_POS_NORMAL = -87f;
    private float DESC_Y_POS_MAT = -137f;

    private float NORMAL_CARD_SCALE = 0.6f;
    private float MAT_CARD_SCALE = 0.56f;

    /// <summary>
    /// Created the first time they are needed and reused when ShowCardInfo is called again on the
    /// same popup.
    /// </summary>
    private CardUI m_normalCardUI;
    private CardUI m_matCardUI;

    /// <summary>
    /// Non-null only when the caller passes an equip callback. When set, it hides all four
    /// composition buttons and shows the equip button instead.
    /// </summary>
    private System.Action<int> m_onEquipCard;
    #endregion

    #region unity Methods

    /// <summary>
    /// Click handlers are registered before any card is shown, so they depend on ShowCardInfo
    /// having filled the fields before they run.
    /// </summary>
    private void Awake()
    {
        AddOnClick(m_closeBtn, OnClickClose);
        AddOnClick(m_awakeInfoBtn, OnClickAwakeInfo);
        AddOnClick(m_awakeBtn, OnClickAwake);
        AddOnClick(m_evolutionBtn, OnClickEvol);
        AddOnClick(m_growthBtn, OnClickGrowth);
        AddOnClick(m_strengthenBtn, OnClickStrengthen);
        AddOnClick(m_equipCardBtn, OnClickEquipCard);
        AddOnClick(m_plusBtn, OnClickPlus);
        AddOnClick(m_minusBtn, OnClickMinus);
        AddOnClick(m_lockBtn, OnClickLock);
        AddOnClick(m_unLockBtn, OnClickUnLock);
        AddOnClick(m_gotoDungeonBtn, OnClickGotoDungeon);

        ShowPopup();
    }

    /// <summary>
    /// Ends the tutorial pause tied to state Step0_1.
    /// </summary>
    private void OnOpened ()
    {
        tutorialManager.TutorialEndPause(new TutorialManager.State[] { TutorialManager.State.Step0_1 });
    }

    #endregion

    #region Click Events
    private void OnClickClose (GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    /// <summary>
    /// Passes the card's awakening serial, its info serial and this popup's GameObject to the
    /// awakening info popup.
    /// </summary>
    private void OnClickAwakeInfo (GameObject go)
    {
        GameObject awakeInfoPopup = popupManager.Show(PopupManager.Popup.Card_AwakeInfo);
        awakeInfoPopup.GetComponent<AwakeInfoPopup>().ShowAwakeInfo(m_infoCard.icasn, m_infoCard.icsn, this.gameObject);
    }

    /// <summary>
    /// Builds a card from the info serial with CreateCardByInfoSNMaxLv and shows it without an
    /// equip callback.
    /// </summary>
    public void ShowCardInfo (int icsn)
    {
        ShowCardInfo(CardUtil.CreateCardByInfoSNMaxLv(icsn));
    }
    public void ShowCardInfo(Data.Card cardData)
    {
        ShowCardInfo(cardData, null);
    }
    /// <summary>
    /// A null card returns at once, so the popup keeps whatever it showed before.
    /// </summary>
    public void ShowCardInfo (Data.Card cardData, System.Action<int> onEquipCard)
    {
        if (cardData == null)
        {
            return;
        }

        m_cardData = cardData;
        m_infoCard = infoManager.infoCardMap[m_cardData.icsn];
        m_onEquipCard = onEquipCard;
        m_isNormalCard = (m_infoCard.cardtype == Enum.CardType.Normal);
        // A ucsn of 0 is treated as a collection view rather than a player-owned card.
        m_isCardCollection = (m_cardData.ucsn == 0);
        m_isMyCard = dataManager.myCardMap.ContainsKey(m_cardData.ucsn);

        // The layout is set first so that the panel the component setters fill is the active one.
        SetLayout();
        SetCommonComponent();
        if (m_isNormalCard)
        {
            SetNormalComponent();
        }
        else
        {
            SetMatComponent();
        }
    }

    #endregion

    #region Layout
    /// <summary>
    /// Changes only the Y positions and the background scale. X and Z keep their scene values.
    /// </summary>
    private void SetLayout()
    {
        m_closeBtn.transform.localPosition = new Vector3(m_closeBtn.transform.localPosition.x, m_isNormalCard ? COMMON_BTN_Y_POS_NORMAL : COMMON_BTN_Y_POS_MAT, m_closeBtn.transform.localPosition.z);
        m_background.localScale = m_isNormalCard ? BG_SCALE_NORMAL : BG_SCALE_MAT;

        m_attrPosition.localPosition = new Vector3(m_attrPosition.localPosition.x, m_isNormalCard ? ATTR_Y_POS_NORMAL : ATTR_Y_POS_MAT, m_attrPosition.localPosition.z);
        m_descPosition.localPosition = new Vector3(m_descPosition.localPosition.x, m_isNormalCard ? DESC_Y_POS_NORMAL : DESC_Y_POS_MAT, m_descPosition.localPosition.z);
        m_normalObj.SetActive(m_isNormalCard);
        m_matObj.SetActive(!m_isNormalCard);
    }
    #endregion

    #region Component
    private void SetCommonComponent()
    {
        SetAttr();
        SetDesc();
    }

    /// <summary>
    /// Attribute types other than these four change neither the label nor the sprite, so they keep
    /// the previous card's values.
    /// </summary>
    private void SetAttr()
    {
        if (m_infoCard.attrtype == AttrType.Earth)
        {
            m_attrLabel.text = GetScript("COMMON_ATTR_EARTH_SHORT");
            m_attrSprite.spriteName = "ico_atk_earth";
        }
        else if (m_infoCard.attrtype == AttrType.Fire)
        {
            m_attrLabel.text = GetScript("COMMON_ATTR_FIRE_SHORT");
            m_attrSprite.spriteName = "ico_atk_fire";
        }
        else if (m_infoCard.attrtype == AttrType.Air)
        {
            m_attrLabel.text = GetScript("COMMON_ATTR_AIR_SHORT");
            m_attrSprite.spriteName = "ico_atk_air";
        }
        else if (m_infoCard.attrtype == AttrType.Water)
        {
            m_attrLabel.text = GetScript("COMMON_ATTR_WATER_SHORT");
            m_attrSprite.spriteName = "ico_atk_water";
        }
    }

    private void SetDesc()
    {
        m_descLabel.text = m_infoCard.description;
    }
    #endregion

    #region Normal Component
    private void SetNormalComponent()
    {
        SetNormalCardUI();
        SetLevel();
        SetSkill();
        SetAwake();
        SetButtons();
    }

    /// <summary>
    /// Collection-view cards go through SetCardCollectionUI, and every other card goes through
    /// SetCardUI on the same instance.
    /// </summary>
    private void SetNormalCardUI()
    {
        if (m_normalCardUI == null)
        {
            m_normalCardUI = PrefabManager.LoadPrefab(m_normalCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
            m_normalCardUI.InitCardUI(NORMAL_CARD_SCALE, "CardInfoNCardUI", true);
        }

        if (m_isCardCollection)
        {
            m_normalCardUI.SetCardCollectionUI(m_cardData, true);
        }
        else
        {
            m_normalCardUI.SetCardUI(m_cardData, true);
        }
    }

    private void SetLevel()
    {
        m_levelLabel.text = m_cardData.level.ToString();
        // The callback turns the slider fraction into a whole percentage, so 0.456 becomes "46%".
        m_cardExpBar.InitCardExp(m_cardData, (sliderValue) =>
        {
            m_expPercentLabel.text = (sliderValue * 100f).ToString("N0") + "%";
        }, null, null, null);
        m_maxLevelLabel.text = "Max Lv." + m_cardData.level_max.ToString();
    }

    private void SetSkill()
    {
        // A null skill returns early, leaving the skill labels from any earlier card. A category
        // outside the four listed keeps the old icon and type label but still updates the name and
        // description.
        Info.InfoSkill infoSkill = infoManager.infoSkillMap[m_infoCard.issn];
        if (infoSkill == null)
        {
            return;
        }
        if (infoSkill.skillCat == CardSkillCategory.Offense)
        {
            m_skillTypeSprite.spriteName = "card_thumb_skill_atk";
            m_skillTypeLabel.text = GetScript("COMMON_CARD_SKILL_OFF");
        }
        else if (infoSkill.skillCat == CardSkillCategory.Defence)
        {
            m_skillTypeSprite.spriteName = "card_thumb_skill_def";
            m_skillTypeLabel.text = GetScript("COMMON_CARD_SKILL_DEF");
        }
        else if (infoSkill.skillCat == CardSkillCategory.Heal)
        {
            m_skillTypeSprite.spriteName = "card_thumb_skill_heal";
            m_skillTypeLabel.text = GetScript("COMMON_CARD_SKILL_HEAL");
        }
        else if (infoSkill.skillCat == CardSkillCategory.Support)
        {
            m_skillTypeSprite.spriteName = "card_thumb_skill_sup";
            m_skillTypeLabel.text = GetScript("COMMON_CARD_SKILL_SUP");
        }

        m_skillNameLabel.text = SkillUtil.GetSkillName(infoSkill);
        m_skillDescLabel.text = SkillUtil.GetSkillDescription(infoSkill);
    }

    private void SetAwake()
    {
        // The awakening info button is enabled only for cards with a positive icasn. The label
        // changes to match.
        m_awakeInfoBtn.GetComponent<UIImageButton>().isEnabled = (m_infoCard.icasn > 0);
        m_awakeInfoLabel.text = (m_infoCard.icasn > 0) ? GetScript("CARDINFO_AWAKE_BTN") : GetScript("CARDINFO_AWAKE_BTN_DISABLE");
    }

    /// <summary>
    /// Three cases. A collection view shows only the rank text. An owned card shows the action grid
    /// and the lock controls. Any other card hides all of them.
    /// </summary>
    private void SetButtons()
    {
        if (m_isCardCollection)
        {
            m_strengthenInfoObj.SetActive(true);
            m_myCardBtnGrid.gameObject.SetActive(false);
            m_strengthenLabel.text = FormatScript("CARD_INFO_CURRENT_STRENGTHEN", new object[] { m_cardData.rank });
            m_lockObj.SetActive(false);
        }
        else if (m_isMyCard)
        {
            m_strengthenInfoObj.SetActive(false);
            m_myCardBtnGrid.gameObject.SetActive(true);
            bool isMaxLevel = m_cardData.level >= m_cardData.level_max;
            bool isMaxStrengthen = CardUtil.IsMaxStrengthen(m_cardData);
            bool isEquipSlot = m_onEquipCard != null;

            // Each action needs its info flag set to "Y" and no equip callback. Growth needs the
            // card below max level, and strengthen needs the card not yet at max strengthen.
            m_growthBtn.SetActive(m_infoCard.is_growth == "Y" && !isMaxLevel && !isEquipSlot);
            m_strengthenBtn.SetActive(m_infoCard.is_strengthen == "Y" && !isMaxStrengthen && !isEquipSlot);
            // Evolution and awakening both need max level and max strengthen. Evolution also needs
            // rarity below 6, so a rarity-6 card never shows it.
            m_evolutionBtn.SetActive(m_infoCard.is_evolution == "Y" && isMaxLevel && isMaxStrengthen && !isEquipSlot && m_infoCard.rarity < 6);
            m_awakeBtn.SetActive(CompositionUtil.IsAwakeCard(m_cardData) && isMaxLevel && isMaxStrengthen && !isEquipSlot);
            m_equipCardBtn.SetActive(isEquipSlot);

            // The grid is repositioned first. Centering waits one frame so that it runs after the
            // reposition of the buttons that are now active.
            m_myCardBtnGrid.repositionNow = true;
            SetTimeoutFrame(1, () =>
            {
                CenterPosition(m_myCardBtnGrid.gameObject, true, false);
            });
            m_lockObj.SetActive(true);
            SetLockBtn();
        }
        else
        {
            m_strengthenInfoObj.SetActive(false);
            m_myCardBtnGrid.gameObject.SetActive(false);
            m_lockObj.SetActive(false);
        }
    }

    private void OnClickGrowth (GameObject go)
    {
        GoComposition(CardCompositionUI.COMP_MODE.CM_GROWTH);
    }

    /// <summary>
    /// Strengthen, evolution and awakening each check whether their menu is open before switching.
    /// Growth skips that check.
    /// </summary>
    private void OnClickStrengthen (GameObject go)
    {
        if (MenuUtil.IsMenuOpen(MenuUtil.IMSN_CARDCOMPOSITION_STRENG, true))
        {
            GoComposition(CardCompositionUI.COMP_MODE.CM_STRENGTHEN);
        }
    }

    private void OnClickEvol (GameObject go)
    {
        if (MenuUtil.IsMenuOpen(MenuUtil.IMSN_CARDCOMPOSITION_EVOL, true))
        {
            GoComposition(CardCompositionUI.COMP_MODE.CM_EVOLUTION);
        }
    }

    private void OnClickAwake (GameObject go)
    {
        if (MenuUtil.IsMenuOpen(MenuUtil.IMSN_CARDCOMPOSITION_AWAKE, true))
        {
            GoComposition(CardCompositionUI.COMP_MODE.CM_AWAKEN);
        }
    }

    /// <summary>
    /// If the composition screen is not open, it is opened with a cloud transition from the world
    /// map, dungeon entrance or battle, and with AnimateEach from anywhere else. Once it loads, it
    /// gets the mode and the card's ucsn through the "SetCardFromCardInfo" message. If the screen
    /// is already open, the existing instance gets the same calls. In both paths, every popup is
    /// then closed.
    /// </summary>
    private void GoComposition (CardCompositionUI.COMP_MODE mode)
    {
        if (uiManager.currentState != UIManager.State.CardComposition)
        {
            UIManager.Effect effect = UIManager.Effect.None;
            if (uiManager.currentState == UIManager.State.WorldMap
                || uiManager.currentState == UIManager.State.DungeonEntrance
                || uiManager.currentState == UIManager.State.Battle)
            {
                effect = UIManager.Effect.Cloud;
            }
            else
            {
                effect = UIManager.Effect.AnimateEach;
            }
            uiManager.OpenUI(UIManager.State.CardComposition, effect, (obj) =>
                {
                    obj.GetComponent<CardCompositionUI>().SetMode(mode);
                    obj.GetComponent<CardCompositionUI>().GetCompositionMode().SendMessage("SetCardFromCardInfo", m_cardData.ucsn);
                }, (obj) =>
                {
                });

            popupManager.DestroyAllPopupExcept(PopupManager.CloseEffect.None, true);
        }
        else
        {
            uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().SetMode(mode);
            uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().GetCompositionMode().SendMessage("SetCardFromCardInfo", m_cardData.ucsn);
            popupManager.DestroyAllPopupExcept(PopupManager.CloseEffect.None, true);
        }
    }

    /// <summary>
    /// Hands the card's ucsn to the caller's callback, then closes this popup. With no callback,
    /// nothing happens.
    /// </summary>
    private void OnClickEquipCard (GameObject go)
    {
        if (m_onEquipCard != null)
        {
            m_onEquipCard(m_cardData.ucsn);
            popupManager.DestroyPopup(this);
        }
    }

    /// <summary>
    /// Asks for confirmation first. Only the yes action sends a lock request with "Y", and
    /// OnSetLockCard handles the reply.
    /// </summary>
    private void OnClickLock (GameObject go)
    {
        CommonYesNoPopup.Show(string.Empty, GetScript("CARDINFO_LOCK_CARD"), GetScript("CARDINFO_LOCK_BTN"), () =>
            {
                ReqCardLock req = new ReqCardLock(m_cardData.ucsn, "Y");
                dataManager.Request<ReqCardLock>(req, OnSetLockCard);
            }, null);
    }

    private void OnClickUnLock (GameObject go)
    {
        CommonYesNoPopup.Show(string.Empty, GetScript("CARDINFO_UNLOCK_CARD"), GetScript("CARDINFO_UNLOCK_BTN"), () =>
            {
                ReqCardLock req = new ReqCardLock(m_cardData.ucsn, "N");
                dataManager.Request<ReqCardLock>(req, OnSetLockCard);
            }, null);
    }

    /// <summary>
    /// A msgCode above 0 counts as success. The requested flag is copied onto the stored card, the
    /// lock buttons are swapped, and any active sell confirm popup, sell UI, slot popup or
    /// composition UI is told the card's new lock state. Any other code shows the server's msgStr
    /// in an error popup.
    /// </summary>
    private void OnSetLockCard (string serverFile, ReqCardLock requestData, string answerData, string error)
    {
        AnsCardLock answer = AnsCardLock.Parse(answerData);
        if (answer.msgCode > 0)
        {
            m_cardData.is_lock = requestData.is_lock;
            SetLockBtn();
            CardSellConfirmPopup sellPopup = popupManager.popupPanel.GetComponentInChildren<CardSellConfirmPopup>();
            if (sellPopup != null && sellPopup.gameObject.activeSelf)
            {
                sellPopup.CardLocked(requestData.ucsn, requestData.is_lock == "Y");
            }
            CardSellUI sellUI = popupManager.popupPanel.GetComponentInChildren<CardSellUI>();
            if (sellUI != null && sellUI.gameObject.activeSelf)
            {
                sellUI.CardLocked(requestData.ucsn, requestData.is_lock == "Y");
            }
            CardSlotPopup slotPopup = popupManager.popupPanel.GetComponentInChildren<CardSlotPopup>();
            if (slotPopup != null && slotPopup.gameObject.activeSelf)
            {
                slotPopup.CardLocked(requestData.ucsn, requestData.is_lock == "Y");
            }
            CardCompositionUI cardComposition = uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>();
            if (cardComposition != null && cardComposition.gameObject.activeSelf)
            {
                cardComposition.CardLocked(requestData.ucsn, requestData.is_lock == "Y");
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr, null);
        }
    }

    /// <summary>
    /// Exactly one of the two buttons is visible. Any is_lock value other than "Y" counts as
    /// unlocked.
    /// </summary>
    private void SetLockBtn()
    {
        m_unLockBtn.SetActive(m_cardData.is_lock == "Y");
        m_lockBtn.SetActive(m_cardData.is_lock != "Y");
    }
    #endregion

    #region Strengthen
    /// <summary>
    /// Steps the rank up and wraps past the rarity's rank_max. With rank_max 5, rank 3 becomes 4
    /// and rank 5 becomes 0. The card is rebuilt with the same level and skill level.
    /// </summary>
    private void OnClickPlus (GameObject go)
    {
        int rank = m_cardData.rank >= infoManager.infoCardMaxStrengthenMap[m_infoCard.rarity].rank_max ? 0 : m_cardData.rank + 1;
        m_cardData = CardUtil.CreateCardByInfoSN(m_cardData.icsn, m_cardData.level, rank, m_cardData.skill_lv);
        m_strengthenLabel.text = FormatScript("CARD_INFO_CURRENT_STRENGTHEN", new object[] { m_cardData.rank });
        SetNormalCardUI();
    }

    /// <summary>
    /// Steps the rank down and wraps below zero. With rank_max 5, rank 0 becomes 5 and rank 2
    /// becomes 1.
    /// </summary>
    private void OnClickMinus (GameObject go)
    {
        int rank = m_cardData.rank <= 0 ? infoManager.infoCardMaxStrengthenMap[m_infoCard.rarity].rank_max : m_cardData.rank - 1;
        m_cardData = CardUtil.CreateCardByInfoSN(m_cardData.icsn, m_cardData.level, rank, m_cardData.skill_lv);
        m_strengthenLabel.text = FormatScript("CARD_INFO_CURRENT_STRENGTHEN", new object[] { m_cardData.rank });
        SetNormalCardUI();
    }
    #endregion
    #region Material Component
    private void SetMatComponent()
    {
        SetMatCardUI();
        SetInfo();
        SetShortCutBtn();
    }

    /// <summary>
    /// Material cards always use SetCardUI, even when ucsn is 0.
    /// </summary>
    private void SetMatCardUI()
    {
        if (m_matCardUI == null)
        {
            m_matCardUI = PrefabManager.LoadPrefab(m_matCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
            m_matCardUI.InitCardUI(MAT_CARD_SCALE, "CardInfoMCardUI", true);
        }
        m_matCardUI.SetCardUI(m_cardData, true);
    }

    /// <summary>
    /// Card types other than these three leave the type label unchanged.
    /// </summary>
    private void SetInfo()
    {
        if (m_infoCard.cardtype == CardType.Growth)
        {
            m_cardTypeLabel.text = GetScript("CARDUI_GROWTH");
        }
        else if (m_infoCard.cardtype == CardType.Strengthen)
        {
            m_cardTypeLabel.text = GetScript("CARDUI_STRENGTHEN");
        }
        else if (m_infoCard.cardtype == CardType.Material)
        {
            m_cardTypeLabel.text = GetScript("CARDUI_MATERIAL");
        }
        m_getPlaceLabel.text = m_infoCard.drop_description;
        m_useMethodLabel.text = m_infoCard.use_description;
    }

    private void SetShortCutBtn()
    {
        // The shortcut is shown only when the card has a non-zero drop link.
        m_gotoDungeonBtn.SetActive(!(m_infoCard.droplink_sn == 0));
    }

    /// <summary>
    /// A missing dungeon info shows an error. Otherwise, normal dungeons are checked with CanPlay
    /// against the normal-dungeon menu, and every other type with IsDungeonOpen against the event
    /// menu. The hero level check runs first, then the play check, and only a card that passes both
    /// moves on to GoDungeon.
    /// </summary>
    private void OnClickGotoDungeon (GameObject go)
    {
        Info.InfoDungeon2 info = infoManager.infoDungeon2Map[m_infoCard.droplink_sn];
        if (info == null)
        {
            CommonOkPopup.Show(GetScript("CARD_INFO_MCARD_DROP_WRONG"));
            return;
        }
        int menuId = 0;
        bool canPlay = false;
        if (info.dungeontype == (int)DungeonUtil.DungeonType.Normal)
        {
            menuId = MenuUtil.IMSN_DUNGEON_NORMAL;
            canPlay = DungeonUtil.CanPlay(info);
        }
        else
        {
            menuId = MenuUtil.IMSN_DUNGEON_EVENT;
            canPlay = DungeonUtil.IsDungeonOpen(info);
        }
        
        if (CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[menuId].open_lv)
        {
            CommonOkPopup.Show(GetScript("CARD_INFO_LEVEL_LOW"));
        }
        else if (!canPlay && info.dungeontype == (int)DungeonUtil.DungeonType.Normal)
        {
            CommonOkPopup.Show(GetScript("CARD_INFO_MCARD_CANT_PLAY"));
        }
        else if (!canPlay && info.dungeontype != (int)DungeonUtil.DungeonType.Normal)
        {
            CommonOkPopup.Show(GetScript("CARD_INFO_MCARD_NOT_OPEN"));
        }
        else
        {
            GoDungeon(info);
        }
    }

    /// <summary>
    /// If the dungeon entrance is not open, it is opened with a cloud transition, the list popup is
    /// shown for the dungeon's category and idsn, and all popups are closed. If the entrance is
    /// already open, only this popup closes and no list is shown.
    /// </summary>
    private void GoDungeon (InfoDungeon2 id)
    {
        if (uiManager.currentState != UIManager.State.DungeonEntrance)
        {
            uiManager.OpenUI(UIManager.State.DungeonEntrance, UIManager.Effect.Cloud, (dungeonEntrance) =>
                {
                    if (id.dungeontype == (int)DungeonUtil.DungeonType.Normal)
                    {
                        dungeonEntrance.GetComponent<DungeonEntranceUI>().ShowListPopup(DungeonUtil.DungeonCategory.DC_Normal, id.idsn, true, false);
                    }
                    else
                    {
                        dungeonEntrance.GetComponent<DungeonEntranceUI>().ShowListPopup(DungeonUtil.DungeonCategory.DC_Event, id.idsn, true, false);
                    }
                }, (obj) =>
                {
                });

            popupManager.DestroyAllPopup(PopupManager.CloseEffect.None, true);
        }
        else
        {
            popupManager.DestroyPopup(this);
        }
    }
    #endregion
    #region Tutorial

    /// <summary>
    /// Clears the tutorial screen and starts a tutorial pause, then does the same as the equip
    /// button.
    /// </summary>
    private void TutorialEquip ()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();
        if (m_onEquipCard != null)
        {
            m_onEquipCard(m_cardData.ucsn);
            popupManager.DestroyPopup(this);
        }
    }
    #endregion
}
