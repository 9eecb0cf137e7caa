/*
 * Shows one card as a selectable thumbnail tile. InitUI stores the owning list object, the click
 * callback and display flags, then hides the visuals. SetData binds a Data.Card, looks up its
 * Info.InfoCard by icsn, and SetUI switches each widget on or off from those two records. Taps go
 * through OnClickItem to either the click callback or the disabled callback, depending on
 * SetDisable/SetEnable. A long press opens the card info popup. SetSelect writes this tile back
 * into a SelectCardCtrl or CardSlotCardList parent as that list's selected object.
 */
using UnityEngine;
using System;

public class CardThumbnailUI : BaseBehaviour 
{
	[SerializeField] protected GameObject	m_cardImg;
	[SerializeField] protected UITexture	m_cardTexture;
	[SerializeField] protected GameObject	m_cardUI;
	[SerializeField] protected UISprite		m_frameSprite;
	[SerializeField] UISprite				m_rarityStar;
	[SerializeField] UILabel				m_rankLabel;
	[SerializeField] protected GameObject	m_levelObj; 
	[SerializeField] TwinkleAnimation		m_levelLabel;
	[SerializeField] TwinkleAnimation		m_levelSprite;
	[SerializeField] protected UISprite		m_skillSprite;
	[SerializeField] protected TwinkleAnimation			m_newAni;
	[SerializeField] EquipLabelAnimation	m_equipLabel;
	[SerializeField] GameObject				m_sortInfoObj;
	[SerializeField] UILabel				m_sortInfoLabel;
	[SerializeField] UISprite				m_sortInfoBg;
	[SerializeField] GameObject				m_selectSprite;
	[SerializeField] GameObject				m_selectBaseSprite;
	[SerializeField] GameObject				m_deleteBtn;
	[SerializeField] protected GameObject	m_matObj;
	[SerializeField] protected UISprite		m_matTypeSprite;
	[SerializeField] GameObject				m_lockObj;

	/// <summary>
	/// Owning list object; SetSelect checks it for SelectCardCtrl or CardSlotCardList, and the rank
	/// and equip tweens receive it.
	/// </summary>
	protected GameObject			m_parent;
	protected Data.Card				m_cardData;
	protected Info.InfoCard			m_infoCardData;
	UIEventListener.VoidDelegate	m_onClick;
	UIEventListener.VoidDelegate	m_showDisable;
	Enum.DISABLE_REASON				m_disableReason;
	UIEventListener.VoidDelegate	m_DeleteFunc;
	bool							m_showCnt;
	int								m_cnt;
	bool							m_isSelected;
	/// <summary>
	/// When false, the new mark, the sort value and parent selection tracking are all suppressed.
	/// </summary>
	bool							m_isCardList				= true;
	bool							m_isSelectable				= true;
	bool							m_isEmpty					= false;
	bool							m_showEquipMark				= true;
	bool							m_isEquipDisable			= true;
	bool							m_isCardInfoAvailable		= true;
	bool							m_isSelectMode				= true;
	bool							m_longClickEnable			= true;

	Enum.CSP_MODE			m_mode;
	
	/// <summary>
	/// Stays true while the card info popup is open; the popup's close callback resets it.
	/// </summary>
	bool					m_longClicked				= false;
	/// <summary>
	/// Set by SetData when the same card object is bound again, so SetUI can skip the visuals that
	/// do not change.
	/// </summary>
	bool					m_refreshMode				= false;

	public Data.Card	cardData	{	get {	return m_cardData; } }
	
	public UIEventListener.VoidDelegate	showDisable	{	get {	return m_showDisable;	} }
	public Enum.DISABLE_REASON disableReason {	get {	return m_disableReason;	} }
	public bool isSelected { get { return m_isSelected; } }
	public bool isEmpty { get { return m_isEmpty; } }
	public bool longClicked { get { return m_longClicked; } }
	public bool longClickEnable { get { return m_longClickEnable; } set { m_longClickEnable = value; } }
	
	/// <summary>
	/// Both handlers are always attached; whether they act is decided later by flags that InitUI
	/// and SetDisable set.
	/// </summary>
	void Awake()
	{
		AddOnLongClick(gameObject, new LongClickEventListener.VoidDelegate(LongClickThumbnail));
		AddOnClick(gameObject, new UIEventListener.VoidDelegate(OnClickItem));
	}
	
	/// <summary>
	/// The new mark is cleared only for cards in the player's own card map. A ucsn above zero opens
	/// the popup for that owned instance, otherwise for the card definition by icsn.
	/// </summary>
	public void LongClickThumbnail(GameObject go)
	{
		if (m_isCardInfoAvailable == false)
			return;
		if (m_longClickEnable == false)
			return;
			
		m_longClicked	= true;
		if (dataManager.myCardMap.ContainsKey(m_cardData.ucsn))
		{			
			SetNewCard(false);
			Util.CardUtil.DeleteNewCard(m_cardData.ucsn);
		}
		
		GameObject popup = popupManager.Show(PopupManager.Popup.Card_CardInfo, null, delegate(GameObject obj) { m_longClicked = false; });
		
		if (m_cardData.ucsn > 0)
			popup.GetComponent<CardInfoPopup>().ShowCardInfo(m_cardData);
		else
			popup.GetComponent<CardInfoPopup>().ShowCardInfo(m_cardData.icsn);
	}
	
	/// <summary>
	/// Outside select mode taps are ignored entirely. If the tile is selectable but has no click
	/// callback, the disabled callback still runs when one is set.
	/// </summary>
	void OnClickItem(GameObject go)
	{
		if (m_isSelectMode) // 카드 선택 모드일 경우만 반응하도록
		{	
			SetNewCard(false);
			Util.CardUtil.DeleteNewCard(m_cardData.ucsn);
			if(m_isSelectable && m_onClick != null)
				m_onClick(go);
			else if(m_showDisable != null)
				m_showDisable(go);
		}
	}
	
	/// <summary>
	/// Selecting also registers this tile as the parent's selected object when the parent's
	/// selected serial matches. In CARD_FOR_CARD_INFO mode with owned copies, that serial is the
	/// representative strengthen card's ucsn for the icsn rather than this card's own. For example,
	/// if that representative card is 5001 and the control's current serial is 5001, this tile
	/// becomes currSelectedObject. A ucsn of 0 never matches.
	/// </summary>
	public void SetSelect(bool isSelected, bool isInstant = false)
	{
		m_isSelected	= isSelected;
		SetActive(m_selectSprite, m_isSelected);
		if (isSelected)
		{
			if (m_isCardList == true && m_parent != null && m_parent.GetComponent<SelectCardCtrl>() != null)
			{
				int ucsn = 0;
				if (    m_parent.GetComponent<SelectCardCtrl>().mode == Enum.CSP_MODE.CARD_FOR_CARD_INFO
                     && Util.CardUtil.GetCardCount( m_cardData.icsn ) > 0 )
				{
					ucsn = Util.CardUtil.GetStrengMCard(m_cardData.icsn).ucsn;	// 캐릭터가 가지고 있는 대표 강화카드를 보여줌.
				}
				else																						// 아니면 현재 카드
				{				
					ucsn = m_cardData.ucsn;
				}
				if (ucsn != 0 && m_parent.GetComponent<SelectCardCtrl>().currSelectedCardSN == ucsn)
				{
					m_parent.GetComponent<SelectCardCtrl>().currSelectedObject = gameObject;
				}
			}
			else if (m_isCardList == true && m_parent != null && m_parent.GetComponent<CardSlotCardList>() != null)
			{
				int ucsn = m_cardData.ucsn;
				if (ucsn != 0 && m_parent.GetComponent<CardSlotCardList>().selectedCardSN == ucsn)
				{
					m_parent.GetComponent<CardSlotCardList>().selectedObject = gameObject;
				}
			}
		}
	}
	
	/// <summary>
	/// At most one highlight is visible: the base sprite when isBase is true, the normal select
	/// sprite otherwise, and neither when not selected.
	/// </summary>
	public void SetSelectBase(bool isSelected, bool isBase, bool isInstant)
	{
		SetActive(m_selectSprite, isSelected && !isBase);
		SetActive(m_selectBaseSprite, isSelected && isBase);
	}
	
	/// <summary>
	/// Bound card data is left unchanged; the tile stays hidden until SetData is called.
	/// </summary>
	public void InitUI(GameObject parent = null, UIEventListener.VoidDelegate OnClick = null, bool isCardList = true, bool isSelectMode = true, bool showEquipMark = true, bool isCardInfoAvailable = true, bool showCnt = false)
	{
		m_parent				= parent;
		m_onClick				= OnClick;
		m_isCardList			= isCardList;
		m_isSelectMode			= isSelectMode;
		m_showEquipMark			= showEquipMark;
		m_isCardInfoAvailable	= isCardInfoAvailable;
		m_showCnt				= showCnt;
								
		HideUI();
	}
	
	/// <summary>
	/// Sameness is a reference comparison: passing the same object again only refreshes the dynamic
	/// parts. A null card empties the tile and turns its collider off, so it no longer receives
	/// taps.
	/// </summary>
	public void SetData(Data.Card card, Enum.CSP_MODE mode, int cnt)
	{
		m_refreshMode	= false;
		if (m_cardData == card)
		{
			m_refreshMode	= true;
		}
		m_mode			= mode;
		m_cardData		= card;
		m_cnt			= cnt;
		
		if (m_cardData == null)								// 정보가 없으면 할 것도 없다.
		{																			
			SetEmpty();
			return;
		}
		m_isEmpty		= false;
		gameObject.GetComponent<BoxCollider>().enabled = true;

		// UI 갱신
		m_infoCardData	= infoManager.infoCardMap[m_cardData.icsn];
		SetUI();
	}
	
	/// <summary>
	/// Uses CSP_NONE mode and a count of zero.
	/// </summary>
	public void SetData(Data.Card card)
	{
		SetData(card, Enum.CSP_MODE.CSP_NONE, 0);
	}
	public void SetData(Data.Card card, int cnt)
	{
		SetData(card, Enum.CSP_MODE.CSP_NONE, cnt);
	}
	public void SetData(Data.Card card, Enum.CSP_MODE mode)
	{
		SetData(card, mode, 0);
	}
	
	/// <summary>
	/// Disabling the collider stops both tap and long-press handling on an empty slot.
	/// </summary>
	public void SetEmpty()
	{
		m_isEmpty = true;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		m_cardData = null;
		m_infoCardData = null;
		
		HideUI();
	}
	
	protected void HideUI()
	{	
		m_cardImg.SetActive(false);
		m_cardUI.SetActive(false);
	}
	
	/// <summary>
	/// Image, frame, rarity, skill and type are set only on a first bind. Rank, level, lock, sort
	/// value, the new mark and the equip mark are redone on every bind because they can change for
	/// the same card.
	/// </summary>
	protected virtual void SetUI()
	{
		m_cardImg.SetActive(true);
		m_cardUI.SetActive(true);
		
		if (m_refreshMode == false)
		{
			SetImage();
			SetFrame();
			SetRarity();
			SetSkill();
			SetCardType();
		}
		SetRank(); // 등급
		SetLevel();
		SetLock();
		SetSortValue();
		SetNewCard(true);
		ShowEquipMark();
		
	}
	
	/// <summary>
	/// Loading finishes through OnGetImage, which shows the texture only when loading succeeded.
	/// </summary>
	protected void SetImage()
	{	
		if (m_infoCardData && m_cardTexture)
		{
			resourceManager.SetCardThumbnail2Image(
				m_cardTexture,
				m_infoCardData.icsn,
				new ResourceManager.OnSetImage( OnGetImage ) );
		}
	}
	
	protected virtual void OnGetImage(string filename, bool bSuccess)
	{
		SetActive(m_cardTexture, bSuccess);
		if(!bSuccess) {
			SetActive(m_cardTexture, false);
			Debug.LogWarning("failed to load " + filename);
		}		
	}
	
	/// <summary>
	/// The sprite name is built from the card type and the attribute. For example, a Normal Fire
	/// card gives "card_thumb_frame_fire" and a Water material-type card gives
	/// "card_thumb_mat_water". Any other attribute leaves the name ending in an underscore.
	/// </summary>
	protected virtual void SetFrame()
	{
		if (m_cardData && m_infoCardData && m_frameSprite)
		{	
			string name = "card_thumb_";
			if (m_infoCardData.cardtype == Enum.CardType.Normal)
			{
				name += "frame_";
			}
			else
			{
				name += "mat_";
			}
			if (m_infoCardData.attrtype == AttrType.Earth)
				name += "earth";
			else if (m_infoCardData.attrtype == AttrType.Fire)
				name += "fire";
			else if (m_infoCardData.attrtype == AttrType.Air)
				name += "air";
			else if (m_infoCardData.attrtype == AttrType.Water)
				name += "water";
			
			
			m_frameSprite.spriteName = name;
			SetActive(m_frameSprite, true);
		}
		else
		{
			SetActive(m_frameSprite, false);
		}
	}
	
	/// <summary>
	/// Glow and colorPower are reset on every call because tiles are reused between cards; only
	/// rarity 6 turns the glow back on. A rarity outside 1 to 6 keeps the previous sprite name but
	/// still shows the star.
	/// </summary>
	protected void SetRarity()
	{
		if(m_infoCardData && m_rarityStar)
		{
			m_rarityStar.GetComponent<GlowAnimation>().enabled = false;
			m_rarityStar.colorPower = 1.0f;
			switch ( m_infoCardData.rarity ) 
			{
				case 1:
						m_rarityStar.spriteName = "cardthumb_star_1";
						break;
				case 2:
						m_rarityStar.spriteName = "cardthumb_star_2";
						break;
				case 3:
						m_rarityStar.spriteName = "cardthumb_star_3";
						break;
				case 4:
						m_rarityStar.spriteName = "cardthumb_star_4";
						break;
				case 5:
						m_rarityStar.spriteName = "cardthumb_star_5";
						break;
				case 6:
						m_rarityStar.spriteName = "cardthumb_star_6";
						m_rarityStar.GetComponent<GlowAnimation>().enabled = true;
						break;
			}
			
			SetActive(m_rarityStar, true);			
		}
		else
		{
			SetActive(m_rarityStar, false);
		}
	}
	
	/// <summary>
	/// Rank 0 hides the label. Any running tween is stopped first so it cannot overwrite the new
	/// text. A fully strengthened card alternates between "+N" and "MAX"; otherwise a rank of 5
	/// simply shows "+5".
	/// </summary>
	void SetRank()
	{
		if (m_cardData && m_cardData.rank != 0 && m_rankLabel)
		{
			m_rankLabel.GetComponent<EquipLabelAnimation>().Stop();
			SetActive(m_rankLabel, true);
			if (Util.CardUtil.IsMaxStrengthen(m_cardData))		// MAX 일 경우 MAX 표시해줌
			{
				m_rankLabel.GetComponent<EquipLabelAnimation>().StartTween("+" + m_cardData.rank.ToString(), "MAX", m_parent);
			}
			else
			{
				m_rankLabel.text = "+" + m_cardData.rank.ToString();
			}
		}
		else
		{
			SetActive(m_rankLabel, false);
		}
	}
	
	/// <summary>
	/// Only Normal cards show a level. The level label and sprite twinkle once the level reaches
	/// level_max, for example level 40 with level_max 40.
	/// </summary>
	protected virtual void SetLevel()
	{
		if (m_cardData && m_infoCardData && m_levelLabel && m_levelSprite && m_levelObj)
		{
			SetActive(m_levelLabel, true);
			SetActive(m_levelSprite, true);
			
			if (m_infoCardData.cardtype == Enum.CardType.Normal)
			{
				SetActive( m_levelObj, true );
				m_levelLabel.GetComponent<UILabel>().text = m_cardData.level.ToString();
				if (m_infoCardData.cardtype == Enum.CardType.Normal && m_cardData.level >= m_cardData.level_max)
				{
					m_levelLabel.StartTween();
					m_levelSprite.StartTween();
				}
				else
				{
					m_levelLabel.Stop();
					m_levelSprite.Stop();
				}
			}
			else
			{
				SetActive(m_levelObj, false);
			}
		}
		else
		{
			SetActive(m_levelLabel, false);
			SetActive(m_levelSprite, false);
			SetActive(m_levelObj, false);
		}
	}
	
	/// <summary>
	/// An issn of zero or less means no skill icon. A category outside the four handled keeps the
	/// previous sprite name but still shows the sprite.
	/// </summary>
	protected virtual void SetSkill()
	{
		
		if (m_cardData && m_cardData.issn > 0 && m_skillSprite)
		{	
			if (Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Offense)
			{	
				m_skillSprite.spriteName = "card_thumb_skill_atk";
			}
			else if (Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Defence)
			{
				m_skillSprite.spriteName = "card_thumb_skill_def";
			}
			else if (Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Heal)
			{
				m_skillSprite.spriteName = "card_thumb_skill_heal";
			}
			else if (Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Support)
			{
				m_skillSprite.spriteName = "card_thumb_skill_sup";
			}
				
			SetActive(m_skillSprite, true);
		}
		else
		{
			SetActive(m_skillSprite, false);
		}
		
	}
	
	/// <summary>
	/// Normal cards hide the type badge; Growth, Strengthen and Material cards each get their own
	/// text sprite.
	/// </summary>
	protected virtual void SetCardType()
	{
		if (m_infoCardData && m_infoCardData.cardtype != Enum.CardType.Normal && m_matObj && m_matTypeSprite)
		{
			SetActive(m_matObj, true);
			if (m_infoCardData.cardtype == Enum.CardType.Growth)
			{	
				m_matTypeSprite.spriteName = "img_txt_growth";
			}
			else if (m_infoCardData.cardtype == Enum.CardType.Strengthen)
			{
				m_matTypeSprite.spriteName = "img_txt_strength";
			}
			else if (m_infoCardData.cardtype == Enum.CardType.Material)
			{
				m_matTypeSprite.spriteName = "img_txt_mat";
			}
		}
		else
		{
			SetActive(m_matObj, false);
		}
		
	}
	
	/// <summary>
	/// Only the exact string "Y" counts as locked.
	/// </summary>
	private void SetLock()
	{
		SetActive(m_lockObj, m_cardData.is_lock == "Y");
	}
	
	/// <summary>
	/// The cases are checked in priority order: card-info mode shows the owned count, equip mode
	/// hides the box, showCnt shows "x" plus the formatted count, and card lists show the stat that
	/// matches the current sort. In every other case the box is hidden. For example, sorting by
	/// attack with atk 12345 shows "12,345", since N0 follows the current culture's group
	/// separator.
	/// </summary>
	private void SetSortValue()
	{
		if (m_cardData == null)
		{
			SetActive(m_sortInfoObj, false);
		}
		else if (m_mode == Enum.CSP_MODE.CARD_FOR_CARD_INFO)
		{	
			SetActive(m_sortInfoObj, true);
			SetLabelText_new(m_sortInfoLabel, GetScript("CARDTHUMBNAIL_CARD_COUNT") + " " + Util.CardUtil.GetCardCntByInfoSN(m_infoCardData.icsn).ToString(), "CARDTHUMBNAIL_CARD_COUNT");
		}
		else if (m_mode == Enum.CSP_MODE.CSP_EQUIP)
		{
			SetActive(m_sortInfoObj, false);
		}
		else if (m_showCnt)
		{
			SetActive(m_sortInfoObj, true);
			SetLabelText_new(m_sortInfoLabel, "x" + Util.Formatter.Currency(m_cnt), null);
		}
		else if (m_isCardList == true)
		{
			bool showObject = true;
			
			int swCardSortType = Util.CardUtil.GetSort();
			
			if (swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_COSTHIGH || swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_COSTLOW)		// 비용
			{
				SetLabelText_new(m_sortInfoLabel, m_infoCardData.cost.ToString("N0"), null);
			}
			else if (swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_ATKHIGH || swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_ATKLOW)// 공격력
			{
				SetLabelText_new(m_sortInfoLabel, m_cardData.atk.ToString("N0"), null);	
			}
			else if (swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_HPHIGH || swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_HPLOW)// 체력
			{
				SetLabelText_new(m_sortInfoLabel, m_cardData.hp.ToString("N0"), null);
			}
			else if (swCardSortType == (int)Util.CardUtil.CARD_SORT.CS_CARDTYPE)						// 타입
			{
				if (infoManager.infoCardMap[m_cardData.icsn].cardtype == Enum.CardType.Normal)
				{
					SetLabelText_new(m_sortInfoLabel, GetScript("CARDTHUMBNAIL_NORMAL_CARD"), "CARDTHUMBNAIL_NORMAL_CARD");
				}
				else if (infoManager.infoCardMap[m_cardData.icsn].cardtype == Enum.CardType.Material)
				{
					SetLabelText_new(m_sortInfoLabel, GetScript("CARDTHUMBNAIL_MAT_CARD"), "CARDTHUMBNAIL_MAT_CARD");
				}
				else if (infoManager.infoCardMap[m_cardData.icsn].cardtype == Enum.CardType.Strengthen)
				{
					SetLabelText_new(m_sortInfoLabel, GetScript("CARDTHUMBNAIL_STRENGTHEN_CARD"), "CARDTHUMBNAIL_STRENGTHEN_CARD");
				}
				else if (infoManager.infoCardMap[m_cardData.icsn].cardtype == Enum.CardType.Growth)
				{
					SetLabelText_new(m_sortInfoLabel, GetScript("CARDTHUMBNAIL_GROWTH_CARD"), "CARDTHUMBNAIL_GROWTH_CARD");
				}
			}
			else
			{
				showObject = false;
			}
			
			SetActive(m_sortInfoObj, showObject);
		}
		else
		{
			SetActive(m_sortInfoObj, false);
		}
	}
	
	/// <summary>
	/// The mark appears only for cards in a card list whose ucsn is in newCardList. Passing false
	/// hides it and stops its animation, which the click handlers use after a card has been seen.
	/// </summary>
	public virtual void SetNewCard(bool isNew)
	{
		if ( m_cardData == null || !m_isCardList || !Util.CardUtil.newCardList.Contains(m_cardData.ucsn) )
		{
			SetActive( m_newAni, false );
			return;
		}
		
		SetActive(m_newAni, isNew);
		if (isNew)
		{
			m_newAni.StartTween();
		}
		else
		{
			m_newAni.Stop();
		}
	}
	
	/// <summary>
	/// A positive character serial means the card is equipped by that character. The tween starts
	/// only if the character map returns a non-null entry; otherwise the previous label state is
	/// left as it was.
	/// </summary>
	void ShowEquipMark()
	{
		if (m_showEquipMark && m_mode != Enum.CSP_MODE.CARD_FOR_CARD_INFO)
		{
			int ihsn = Util.CardUtil.GetEquipmentCardChar(m_cardData.ucsn);
			if (ihsn > 0)
			{
				Data.Character data = dataManager.myCharacterMap[ihsn];
				if (data != null)
				{
					m_equipLabel.StartTween(data.ihsn, m_parent);
				}
			}
			else
			{
				m_equipLabel.Stop();
			}
		}
		else
		{
			m_equipLabel.Stop();
		}
	}
	
	/// <summary>
	/// The stored delegate is called with the thumbnail's own object rather than the button, so the
	/// caller can tell which tile was deleted.
	/// </summary>
	public void ShowDeleteBtn(bool bShow, UIEventListener.VoidDelegate deleteFunc)
	{
		if (m_deleteBtn == null)
			return;
		
		SetActive(m_deleteBtn, bShow);
		
		if(bShow)
		{
			m_DeleteFunc = deleteFunc;
			AddOnClick(m_deleteBtn, new UIEventListener.VoidDelegate(OnClickDelete));
		}		
		else
		{
			m_DeleteFunc = null;
		}
	}
	
	void OnClickDelete(GameObject go)
	{
		m_DeleteFunc(gameObject);
	}
	
	/// <summary>
	/// After this call, taps go to showDisable instead of the click callback, and the reason can be
	/// read back through disableReason.
	/// </summary>
	public void SetDisable(UIEventListener.VoidDelegate showDisable, Enum.DISABLE_REASON disableReason)
	{
		m_isSelectable	= false;
		m_showDisable	= showDisable;
		m_disableReason = disableReason;
		SetSelectable(false);
	}
	public void SetEnable()
	{
		m_isSelectable	= true;
		m_showDisable	= null;
		m_disableReason = Enum.DISABLE_REASON.DISABLE_NONE;
		SetSelectable(true);
	}
	
	/// <summary>
	/// Labels drop to half alpha and sprites are tinted gray. Selection highlights, the new mark,
	/// the level sprite and the sort background are skipped so they keep their own colors. The
	/// level widgets are recolored through their TwinkleAnimation instead, so a running twinkle
	/// uses the same base color. Every referenced widget must be assigned.
	/// </summary>
	public void SetSelectable(bool isEnable)
	{
		UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
		
		foreach (UILabel label in labels)
		{
			if (label == m_levelLabel.GetComponent<UILabel>())
				continue;
			
			label.alpha = isEnable ? 1.0f : 0.5f;
		}
		foreach (UISprite sprite in sprites)
		{
			if (sprite == m_selectSprite.GetComponent<UISprite>() || sprite == m_selectBaseSprite.GetComponent<UISprite>() 
				|| sprite == m_newAni.GetComponent<UISprite>() || sprite == m_levelSprite.GetComponent<UISprite>() || sprite == m_sortInfoBg)
				continue;
			
			sprite.color = isEnable ? Color.white : Color.gray;
		}
		
		m_cardTexture.color = isEnable ? Color.white : Color.gray;
		m_levelLabel.ChangeBaseColor(isEnable ? Color.white : Color.gray);
		m_levelSprite.ChangeBaseColor(isEnable ? Color.white : Color.gray);
		m_levelLabel.SetDisable(!isEnable);
		m_levelSprite.SetDisable(!isEnable);
	}
	
	/// <summary>
	/// Only the card art fades, to half alpha; frames and labels keep their look while dragging.
	/// </summary>
	public void SetDragMode(bool isDragMode)
	{
		m_cardTexture.alpha = isDragMode ? 0.5f : 1.0f;
	}
	
	/// <summary>
	/// Shader.Find locates shaders by name at runtime, so both shaders must be included in the
	/// build.
	/// </summary>
	public void SetGray(bool isGray)
	{		
		m_cardTexture.shader = isGray ? Shader.Find("Unlit/Grayscale (RGB|A)") : Shader.Find("Unlit/Transparent Colored (RGB|A)");
	}
	
	/// <summary>
	/// Stops the max-level twinkle on both the level label and the level sprite.
	/// </summary>
	public void TurnOffLvTween()
	{
		m_levelLabel.Stop();
		m_levelSprite.Stop();
	}
}
