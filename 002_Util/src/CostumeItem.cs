/*
 * Shows one costume card: background, name, badge banner, 3D model, front and back info panels
 * (skills, stats, card slots) and the buy or change buttons. ShowUI stores the hero and character
 * records in m_ih and m_ic and then fills each part in turn. Every setter, click handler and
 * Refresh reads those two fields, so ShowUI must run first. The change and buy handlers send
 * server requests. Their answers update the dataManager maps, then refresh the parent CostumePopup
 * and any other open screens that show the costume.
 */
using UnityEngine;
using Msg.Character;
using Data;
using Info;
using Enum;
using Util;

public class CostumeItem : BaseBehaviour 
{
	[SerializeField] private UISprite m_background;
	[SerializeField] private UILabel m_nameLabel;
	[SerializeField] private GameObject m_infoBtn;
	[SerializeField] private GameObject m_modelView;
	/// <summary>
	/// Indexed by badgetype - 1, so badge types 1 to 4 map to elements 0 to 3; Awake hides all of
	/// them and SetBanner only ever turns one on.
	/// </summary>
	[SerializeField] private GameObject[] m_bannerObj = new GameObject[4];

	//	front side
	[SerializeField] private GameObject m_frontInfoPanel;
	[SerializeField] private UILabel m_briefDescLabel;
	[SerializeField] private GameObject m_haveBuffObj;
	[SerializeField] private UILabel m_haveBuffLabel;
	[SerializeField] private GameObject m_fActiveSkillObj;
	[SerializeField] private UITexture m_fActiveSkillThumb;
	[SerializeField] private GameObject m_fPassiveSkillObj;
	[SerializeField] private UITexture m_fPassiveSkillThumb;

	//	back side
	[SerializeField] private GameObject m_backInfoPanel;
	[SerializeField] private UILabel m_hpLabel;
	[SerializeField] private UILabel m_totalAtkLabel;
	[SerializeField] private UILabel m_eAtkLabel;
	[SerializeField] private UILabel m_fAtkLabel;
	[SerializeField] private UILabel m_aAtkLabel;
	[SerializeField] private UILabel m_wAtkLabel;
	[SerializeField] private GameObject m_bActiveSkillObj;
	[SerializeField] private UITexture m_bActiveSkillThumb;
	[SerializeField] private UILabel m_bActiveSkillLabel;
	[SerializeField] private GameObject m_bPassiveSkillObj;
	[SerializeField] private UITexture m_bPassiveSkillThumb;
	[SerializeField] private UILabel m_bPassiveSkillLabel;
	/// <summary>
	/// One anchor per card slot; SetSlot loads a preview item under entries 0 to
	/// CharacterUtil.MAX_SLOT - 1, so the array needs at least MAX_SLOT entries.
	/// </summary>
	[SerializeField] private GameObject[] m_slotPosition = new GameObject[6];
	[SerializeField] private UILabel m_slotBuffLabel;

	//	bottom btns
	[SerializeField] private GameObject m_myHeroObj;	//	my heroes
	[SerializeField] private GameObject m_currHeroObj;
	[SerializeField] private GameObject m_changeCostumeBtn;
	[SerializeField] private GameObject m_buyHeroObj;	//	buy new heroes
	[SerializeField] private GameObject m_buyGoldBtn;
	[SerializeField] private UILabel m_goldLabel;
	[SerializeField] private UILabel m_goldBuyConditionLabel;
	[SerializeField] private GameObject m_goldLockObj;
	[SerializeField] private GameObject m_buyCashBtn;
	[SerializeField] private UILabel m_cashLabel;
	[SerializeField] private UILabel m_cashBuyConditionLabel;
	[SerializeField] private GameObject m_cashLockObj;
	[SerializeField] private GameObject m_cashDiscountBtn;
	[SerializeField] private UILabel m_cashOriginalLabel;
	[SerializeField] private UILabel m_cashDiscountLabel;
	[SerializeField] private GameObject m_cashDiscountLockObj;
	[SerializeField] private GameObject m_goldNewBadge;

	/// <summary>
	/// When positive, Awake shows this hero at once as a display-only card, and InitModelViewer
	/// uses its negative as the viewer id.
	/// </summary>
	[SerializeField] private int m_presetIhsn;

	/// <summary>
	/// Expected to carry a CostumePopup; the info click and both server answers look that component
	/// up on it.
	/// </summary>
	private GameObject m_parent;

	private InfoHero2 m_ih;
	private InfoCharacter m_ic;

	/// <summary>
	/// Last state passed to SetInfoPanel; while true, model clicks are ignored and the next info
	/// click asks for the opposite state.
	/// </summary>
	private bool m_infoToggle;
	/// <summary>
	/// Set only by ShowUIFromHelp and never cleared; it forces the model viewer id to -10.
	/// </summary>
	private bool m_isHelp;

	private ModelViewer m_modelViewer;
	/// <summary>
	/// Filled by the model viewer's load callback, so it stays null until the model arrives and
	/// OnClickModel does nothing before then.
	/// </summary>
	private GameObject m_model;

	void Awake()
	{
		foreach (GameObject bannerObj in m_bannerObj)
			bannerObj.SetActive(false);

		InitInfoTween ();

		AddOnClick (m_infoBtn, OnClickInfo);
		AddOnClick (m_modelView, OnClickModel);
		AddOnClick (m_changeCostumeBtn, OnClickChangeCostume);
		AddOnClick (m_buyGoldBtn, OnClickBuyGold);
		AddOnClick (m_buyCashBtn, OnClickBuyCash);
		AddOnClick (m_cashDiscountBtn, OnClickBuyCash);

		AddOnClick (m_fActiveSkillObj, OnClickActive);
		AddOnClick (m_bActiveSkillObj, OnClickActive);
		AddOnClick (m_fPassiveSkillObj, OnClickPassive);
		AddOnClick (m_bPassiveSkillObj, OnClickPassive);

		// The preset path fills the card here, with no parent, instead of waiting for a ShowUI
		// call.
		if (m_presetIhsn > 0)
		{
			PresetItem ();
		}
	}

	void PresetItem()
	{
		InfoHero2 ih = infoManager.infoHeroMap [m_presetIhsn];
		if (null == ih)
		{
			return;
		}

		ShowUI (ih, null);

		// Passing true includes inactive children, so colliders under hidden objects are disabled
		// too and no button on the preset card can be clicked.
		BoxCollider[] allChildBoxCollider = GetComponentsInChildren<BoxCollider> (true);

		foreach (BoxCollider childBoxCollider in allChildBoxCollider)
		{
			childBoxCollider.enabled = false;
		}
	}

	//	tween scale propeties are default on prefab's child object.
	//	init tween scale properties before tutorial click.
	void InitInfoTween()
	{
		//	set active true all childs.
		//	TweenScale.Awake() records tween default scale properties.
		m_frontInfoPanel.SetActive (true);
		TweenScale[] fronTween = m_frontInfoPanel.GetComponentsInChildren<TweenScale> ();
		foreach (TweenScale tw in fronTween) {
			// Snapping each tween to its from scale puts both panels in their start pose until
			// SetInfoPanel plays them.
			tw.transform.localScale = tw.from;
		}

		m_backInfoPanel.SetActive (true);
		TweenScale[] backTween = m_backInfoPanel.GetComponentsInChildren<TweenScale> ();
		foreach (TweenScale tw in backTween) {
			tw.transform.localScale = tw.from;
		}
	}

	void OnClickActive(GameObject go)
	{
		// Relies on m_ic, which ShowUI sets; the front and back active skill objects share this
		// handler.
		uiManager.toolTipUI.ShowSkillToolTip (m_ic.ultimate_issn);
	}

	void OnClickPassive(GameObject go)
	{
		uiManager.toolTipUI.ShowSkillToolTip (m_ic.passive_issn);
	}

	public void ShowUIFromHelp(InfoHero2 ih)
	{
		m_isHelp = true;
		this.ShowUI (ih, null);
	}

	/// <summary>
	/// SetBg runs before SetModel because InitModelViewer hands m_background.color to the viewer,
	/// so the viewer gets the hero's colour rather than the prefab's.
	/// </summary>
	public void ShowUI( InfoHero2 ih, GameObject parent )
	{
		m_ih = ih;
		m_ic = infoManager.infoCharacterMap[m_ih.icsn];
		m_parent = parent;

		SetBg ();
		SetName ();
		SetBanner ();
		SetInfoButton ();
		SetModel ();

		SetFrontInfo ();
		SetBackInfo ();

		SetBottomButtons ();
	}

	void SetBg()
	{
		// Channels are stored as 0 to 255 and scaled to 0 to 1; for example 255, 128, 0 becomes
		// (1, 0.502, 0, 1). An all-zero colour, or a power of 0, keeps the prefab's own value.
		Color bgColor = new Color (m_ih.bg_red / 255f, m_ih.bg_green / 255f, m_ih.bg_blue / 255f, 1f);
		m_background.color = bgColor == Color.black ? m_background.color : bgColor;

		m_background.colorPower = m_ih.bg_power == 0 ? m_background.colorPower : m_ih.bg_power;
	}

	void SetName()
	{
		m_nameLabel.text = m_ic.name;
	}

	void SetBanner()
	{
		// A badge type below 1 means no banner, and owned costumes show none; badge type 2, for
		// example, turns on m_bannerObj[1].
		if( m_ih.badgetype < 1 )
			return;

		if( CharacterUtil.HasCostume(m_ih.ihsn) )
		{
			return;
		}

		m_bannerObj[m_ih.badgetype-1].SetActive( true );
	}

	void SetInfoButton()
	{
		// Slot 1 costumes get no info button, matching the early return in SetInfoPanel.
		m_infoBtn.SetActive (m_ih.slot_num != 1);
	}

	void SetModel()
	{
		InitModelViewer ();

		m_modelViewer.SetModel (m_ic.modeling, delegate(GameObject model) {
			m_model = model;
		});
	}

	void InitModelViewer()
	{
		// The viewer id is slot_num for a normal card and the negated preset id for a preset card;
		// preset 7 gives -7, and help mode overrides both with -10.
		int modelId = m_presetIhsn == 0 ? m_ih.slot_num : m_presetIhsn * -1;
		if( m_isHelp )
		{
			modelId = -10;
		}

		// The viewer is loaded without a parent and then parented to this object; OnDestroy
		// destroys it explicitly.
		m_modelViewer = PrefabManager.LoadPrefab (null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer> ();
		m_modelViewer.name = "CostumeModelViewer." + modelId; 
		m_modelViewer.SetParent (gameObject);
		m_modelViewer.SetupCostumeView (m_modelView, modelId, m_background.color);
	}

	void OnDestroy()
	{
		if (null != m_modelViewer)
		{
			GameObject.Destroy (m_modelViewer.gameObject);
		}
	}

	void SetFrontInfo()
	{
		SetFSkill ();
		SetBriefDesc ();
		SetHaveBuff ();
	}

	void SetFSkill()
	{
		// Thumbnails stay hidden until SetImage reports a successful load, so a failed load leaves
		// the slot empty. A skill id of 0 hides the whole skill object instead.
		m_fActiveSkillThumb.gameObject.SetActive( false );
		m_fPassiveSkillThumb.gameObject.SetActive( false );

		if (m_ic.ultimate_issn > 0) {
			resourceManager.SetImage (m_fActiveSkillThumb, infoManager.infoSkillMap [m_ic.ultimate_issn].thumbnail, delegate(string filename, bool bSuccess) {
				m_fActiveSkillThumb.gameObject.SetActive( bSuccess );
			});
		} else {
			m_fActiveSkillObj.SetActive (false);
		}

		if (m_ic.passive_issn > 0) {
			resourceManager.SetImage (m_fPassiveSkillThumb, infoManager.infoSkillMap [m_ic.passive_issn].thumbnail, delegate(string filename, bool bSuccess) {
				m_fPassiveSkillThumb.gameObject.SetActive( bSuccess );
			});
		} else {
			m_fPassiveSkillObj.SetActive (false);
		}
	}

	void SetBriefDesc()
	{
		m_briefDescLabel.text = m_ih.upgrade_desc;
	}

	void SetHaveBuff()
	{
		// The group's buy-buff text is shown only on the slot 1 costume, and only while the player
		// does not own that character yet.
		if (m_ih.slot_num == 1 && !HeroUtil.HasHero (m_ic.sn)) {
			m_haveBuffObj.SetActive (true);

			InfoHeroGroup heroGroup = infoManager.infoHeroGroupMap [m_ih.ihgsn];
			m_haveBuffLabel.text = heroGroup.buy_buff_text;
		} else {
			m_haveBuffObj.SetActive (false);
		}
	}

	//	Atk + Hp Info.
	void SetBackInfo()
	{
		SetAtkHp ();
		SetBSkill ();
		SetSlot ();
	}

	void SetAtkHp()
	{
		m_hpLabel.text = "+" + Formatter.Currency ( m_ih.add_hp );
		// The total is the sum of the four element bonuses; earth 10, fire 20, air 0 and water 5
		// show "+35".
		m_totalAtkLabel.text = "+" + Formatter.Currency ( m_ih.add_atk_earth + m_ih.add_atk_fire + m_ih.add_atk_air + m_ih.add_atk_water );
		m_eAtkLabel.text = "+" + Formatter.Currency ( m_ih.add_atk_earth );
		m_fAtkLabel.text = "+" + Formatter.Currency ( m_ih.add_atk_fire );
		m_aAtkLabel.text = "+" + Formatter.Currency ( m_ih.add_atk_air );
		m_wAtkLabel.text = "+" + Formatter.Currency ( m_ih.add_atk_water ); 
	}

	void SetBSkill()
	{
		m_bActiveSkillThumb.gameObject.SetActive( false );
		m_bPassiveSkillThumb.gameObject.SetActive( false );

		if (m_ic.ultimate_issn > 0 ) {
			resourceManager.SetImage (m_bActiveSkillThumb, infoManager.infoSkillMap[ m_ic.ultimate_issn ].thumbnail, delegate(string filename, bool bSuccess) {
				m_bActiveSkillThumb.gameObject.SetActive( bSuccess );
			});

			// Unlike the front side, the back side also labels each skill with its name.
			m_bActiveSkillLabel.text = SkillUtil.GetSkillName (infoManager.infoSkillMap[m_ic.ultimate_issn]);
		} else {
			m_bActiveSkillObj.SetActive (false);
		}
		if (m_ic.passive_issn > 0) {
			resourceManager.SetImage (m_bPassiveSkillThumb, infoManager.infoSkillMap [m_ic.passive_issn].thumbnail, delegate(string filename, bool bSuccess) {
				m_bPassiveSkillThumb.gameObject.SetActive( bSuccess );
			});

			m_bPassiveSkillLabel.text = SkillUtil.GetSkillName (infoManager.infoSkillMap[m_ic.passive_issn]);
		} else {
			m_bPassiveSkillObj.SetActive (false);
		}
	}

	void SetSlot()
	{
		//	instantiate card slot item.
		for (int i = 0; i < CharacterUtil.MAX_SLOT; i++)
		{
			// Each preview is loaded under its anchor. infoHeroCardSlotMap is keyed by ihsn and
			// then by a 1-based slot index, so i = 0 reads slot 1.
			CardSlotPreviewItem child = PrefabManager.LoadPrefab( m_slotPosition[i], PrefabManager.Prefab.Card_CardSlotPreviewItem ).GetComponent<CardSlotPreviewItem>();

			//	slot index (start 1)
			child.InitUI (i + 1);
			child.SetUI ( infoManager.infoHeroCardSlotMap [m_ih.ihsn][ i + 1 ]);
		}

		m_slotBuffLabel.text = m_ih.slotbuff_desc;
	}

	void OnClickInfo(GameObject go)
	{
		// Requests the opposite of the current state through the parent; m_infoToggle changes only
		// once SetInfoPanel runs.
		m_parent.GetComponent<CostumePopup> ().ToggleInfo (!m_infoToggle);
	}

	public void SetInfoPanel (bool toggleState)
	{
		// Slot 1 costumes have no flip side, so the state stays unchanged and model clicks keep
		// working.
		if (m_ih.slot_num == 1) {
			return;
		}

		TweenScale[] fronTween = m_frontInfoPanel.GetComponentsInChildren<TweenScale> ();
		foreach (TweenScale tw in fronTween) {
			// Play(true) runs each tween forward from its from scale, and Play(false) runs it
			// back.
			tw.Play (toggleState);
		}

		TweenScale[] backTween = m_backInfoPanel.GetComponentsInChildren<TweenScale> ();
		foreach (TweenScale tw in backTween) {
			tw.Play (toggleState);
		}

		m_infoToggle = toggleState;
	}

	void SetBottomButtons()
	{
		// Values first, because SetButtonValue picks which cash button is active and
		// SetButtonState then reads that choice through activeSelf.
		SetButtonValue ();
		SetButtonState ();
	}

	//	set buy hero's button values. (gold, cash, discounted)
	void SetButtonValue()
	{
		m_goldLabel.text = Formatter.Currency (m_ih.gold_price);
		m_cashLabel.text = Formatter.Currency (m_ih.soulstone_price);
		m_cashOriginalLabel.text = Formatter.Currency (m_ih.soulstone_price);
		m_cashDiscountLabel.text = Formatter.Currency (m_ih.sale_soulstone_price);

		// Without the required hero, both unlock flags are false, so both lock icons show whatever
		// the unlock checks would say.
		bool needTerms = HeroUtil.HaveNeedHero (m_ih);
		bool buyByGold = needTerms && HeroUtil.CanUnlockByGold (m_ih);
		bool buyByCash = needTerms && HeroUtil.CanUnlockByCash (m_ih);
		// The discounted button replaces the normal one only when the flag is "Y" and the current
		// time is inside the sale window.
		bool bCashDiscount = (m_ih.is_soulstone_sale == "Y" && TimeUtil.InTime (m_ih.sale_start_time, m_ih.sale_end_time));

		// SetButtonState() runs after this and hides both cash buttons for event-only costumes.
		m_buyCashBtn.SetActive(!bCashDiscount);
		m_cashDiscountBtn.SetActive(bCashDiscount);

		m_goldLockObj.SetActive (!buyByGold);

		// The key combines the user and the costume. A stored 1 marks a fresh unlock: the new
		// badge shows once, and 2 is written so it is hidden from then on. A missing key reads as
		// 0 and hides the badge.
		int newCostume = PlayerPrefs.GetInt("UNLOCK_COSTUME_" + dataManager.GetUSN() + "_" + m_ih.ihsn);
		if (newCostume == 1) {
			m_goldNewBadge.SetActive (true);
			PlayerPrefs.SetInt("UNLOCK_COSTUME_" + dataManager.GetUSN() + "_" + m_ih.ihsn,2);
		} else {
			m_goldNewBadge.SetActive (false);
		}

		m_cashLockObj.SetActive (!buyByCash);
		m_cashDiscountLockObj.SetActive (!buyByCash);
	}

	//	update character infos below 3d model and character name.
	void SetButtonState()
	{
		// For an owned costume, HasCharacter decides between the current marker and the change
		// button, so exactly one of them shows.
		if (CharacterUtil.HasCostume (m_ih.ihsn)) {
			m_myHeroObj.SetActive (true);
			m_buyHeroObj.SetActive (false);

			//	mark "current hero" on my hero card.
			m_currHeroObj.SetActive( CharacterUtil.HasCharacter(m_ih.ihsn) );

			//	if hero is NOT in use, display "change". else "current".
			m_changeCostumeBtn.SetActive( !CharacterUtil.HasCharacter(m_ih.ihsn) );
		} else {
			m_myHeroObj.SetActive (false);
			m_buyHeroObj.SetActive (true);

			//	Event only costume. do not buy. you can get only event.
			m_buyGoldBtn.SetActive(m_ih.gold_unlock_type != UnlockType.Impossible);
			// Combining with activeSelf keeps the normal or discounted choice made in
			// SetButtonValue; for example, a discount on an Impossible costume leaves both cash
			// buttons hidden.
			m_buyCashBtn.SetActive(m_buyCashBtn.activeSelf && m_ih.soulstone_unlock_type != UnlockType.Impossible);
			m_cashDiscountBtn.SetActive(m_cashDiscountBtn.activeSelf && m_ih.soulstone_unlock_type != UnlockType.Impossible);

			//	update buy button position.
			CenterPosition (m_buyHeroObj, true, false);
		}
	}

	void OnClickModel(GameObject go)
	{
		// Model clicks are ignored while the info panels are open.
		if (m_infoToggle) {
			return;
		}

		if (null != m_model) {
			m_modelViewer.OnClickModel (m_model,m_ih);
		}
	}

	//	change costume within my hero.
	void OnClickChangeCostume(GameObject go)
	{
		// The character is found by hero group, and the request asks the server to switch that
		// character (uhsn) to this costume (ihsn).
		Character ch = HeroUtil.GetCharacter (m_ih.ihgsn);
		if (!ch) {
			Debug.LogWarning (string.Format ("Data.Character(ihgsn:{0}) is null!", m_ih.ihgsn));
			return;
		}
		ReqUseHero reqMsg = new ReqUseHero ();
		reqMsg.uhsn = ch.uhsn;
		reqMsg.ihsn = m_ih.ihsn;

		dataManager.Request (reqMsg, OnAns_ReqUseHero);
	}	

	void OnAns_ReqUseHero (string serverFile, ReqUseHero requestData, string answerData, string error)
	{
		AnsUseHero ansMsg = AnsUseHero.Parse (answerData);

		// Success needs a positive code and character data. An existing entry is updated in place
		// with CopyFrom, so other holders of the same object see the change; otherwise the
		// answer's object is stored.
		if (ansMsg.msgCode > 0 && ansMsg.chData) {
			int prevUhsn = ansMsg.chData.uhsn;
			int prevIhsn = ansMsg.chData.ihsn;

			Character prevChar = dataManager.myCharacterMap [prevUhsn];
			if (prevChar) {
				prevChar.CopyFrom (ansMsg.chData);
			} else {
				dataManager.myCharacterMap [prevUhsn] = ansMsg.chData;
			}

			// The character's card-slot record is pointed at the costume the server now reports.
			CharCardSlot charCardSlot = dataManager.GetCharCardSlot (prevUhsn);
			if (charCardSlot) {
				charCardSlot.uhsn = prevUhsn;
				charCardSlot.ihsn = prevIhsn;
			}

			//	costumepopup refresh. (popup child instance)
			m_parent.GetComponent<CostumePopup> ().RefreshList ();

			//	refresh costume view.
			this.UpdateUI ();

			uiManager.headerUI.Refresh ();
		}
		else if (!string.IsNullOrEmpty (ansMsg.msgStr)) {
			// On failure, the server's message is shown if present; otherwise the numeric code is
			// shown.
			CommonOkPopup.Show (ansMsg.msgStr);	
		} else {
			CommonOkPopup.Show (ansMsg.msgCode.ToString ());	
		}
	}

	void OnClickBuyGold(GameObject go)
	{
		// Checks run in this order: required hero, unlock condition, local gold balance, and only
		// then the confirmation popup.
		bool needTerms = HeroUtil.HaveNeedHero (m_ih);
		bool buyByGold = needTerms && HeroUtil.CanUnlockByGold (m_ih);

		if (!needTerms)
		{
			CommonOkPopup.Show (GetScript ("COSTUME_NEED_HERO_POPUP"));
			return;
		}
		
		if (!buyByGold)
		{
			if( m_ih.gold_unlock_type == UnlockType.Level )
			{
				// The level message gets the group title, the required value and the price with
				// thousands separators, e.g. 15000 as "15,000" in an English culture.
				CommonOkPopup.Show( FormatScript("COSTUME_NEED_LEVEL_POPUP", infoManager.infoHeroGroupMap[m_ih.ihgsn].title, m_ih.gold_unlock_value.ToString(), m_ih.gold_price.ToString("N0")));
			}
			else if( m_ih.gold_unlock_type == UnlockType.Mission )
			{
				// For mission unlocks, the unlock value is a mission detail id. The chain detail,
				// mission and area builds a name such as "Forest-3. Bridge"; if any record is
				// missing, no popup is shown.
				int imsdsn = m_ih.gold_unlock_value;
				InfoMissionDetail imsd = infoManager.infoMissionDetailMap_raw[imsdsn];
				InfoMission2 ims = infoManager.infoMissionMap_raw[imsd.imsn];
				InfoMissionArea2 imas = infoManager.infoMissionArea2Map_raw[ims.imasn];

				if( imsd != null && ims != null && imas != null ) 
				{
					string missionName = string.Format ("{0}-{1}. {2}", imas.title, ims.sort, ims.title);
					CommonOkPopup.Show( FormatScript ("HERO_BUY_TERMS_MISSION", missionName ) ); 
				}
			}
			else
			{
				CommonOkPopup.Show (GetScript ("HERO_CANT_BUY"));
			}
			return;
		}

		if (dataManager.myUser.gold < m_ih.gold_price)
		{
			// A short balance never reaches the server; the player is offered the gold charge shop
			// instead.
			CommonYesNoPopup.Show (string.Empty, GetScript ("COMMON_GOLD_NOT_ENOUGH"), GetScript ("COMMON_MOVETO"), delegate {
				ShopMainPopup.Show (ShopCategory.ChargeGold);
			}, null);
			return;
		}
		
		GameObject go1 = popupManager.Show (PopupManager.Popup.Common_CommonBuy);

		//	OnAns_ReqBuyCharacter()
		go1.GetComponent<CommonBuyPopup>().BuyCostume( m_ih, MoneyType.Gold, OnBuyCostume );
	}
	
	void OnClickBuyCash(GameObject go)
	{
		// Same flow as OnClickBuyGold, using the soulstone fields and the cash balance.
		bool needTerms = HeroUtil.HaveNeedHero (m_ih);
		bool buyByCash = needTerms && HeroUtil.CanUnlockByCash (m_ih);

		if (!needTerms)
		{
			CommonOkPopup.Show (GetScript ("COSTUME_NEED_HERO_POPUP"));
			return;
		}
		
		if (!buyByCash)
		{
			if( m_ih.soulstone_unlock_type == UnlockType.Level )
			{
				CommonOkPopup.Show( FormatScript("COSTUME_NEED_LEVEL_POPUP", infoManager.infoHeroGroupMap[m_ih.ihgsn].title, m_ih.soulstone_unlock_value.ToString(), m_ih.soulstone_price.ToString("N0")));
			}
			else if( m_ih.soulstone_unlock_type == UnlockType.Mission )
			{
				int imsdsn = m_ih.soulstone_unlock_value;
				InfoMissionDetail imsd = infoManager.infoMissionDetailMap_raw[imsdsn];
				InfoMission2 ims = infoManager.infoMissionMap_raw[imsd.imsn];
				InfoMissionArea2 imas = infoManager.infoMissionArea2Map_raw[ims.imasn];

				if( imsd != null && ims != null && imas != null ) 
				{
					string missionName = string.Format ("{0}-{1}. {2}", imas.title, ims.sort, ims.title);
					CommonOkPopup.Show( FormatScript ("HERO_BUY_TERMS_MISSION", missionName ) ); 
				}
			}
			else
			{
				CommonOkPopup.Show (GetScript ("HERO_CANT_BUY"));
			}
			return;
		}
		
		if (dataManager.myUser.cash < m_ih.soulstone_price)
		{
			CommonYesNoPopup.Show (string.Empty, GetScript ("COMMON_CASH_NOT_ENOUGH"), GetScript ("COMMON_MOVETO"), delegate {
				ShopMainPopup.Show (ShopCategory.ChargeCash);
			}, null);
			return;
		}

		GameObject go1 = popupManager.Show (PopupManager.Popup.Common_CommonBuy);

		//	OnAns_ReqBuyCharacter()
		go1.GetComponent<CommonBuyPopup>().BuyCostume( m_ih,MoneyType.Cash, OnBuyCostume );
	}

	void OnBuyCostume(int ihsn, MoneyType moneyType)
	{
		// The money type's enum value is sent as the server's price type.
		int price_type = (int)moneyType;
		ReqBuyCharacter reqMsg = new ReqBuyCharacter (m_ih.ihsn, price_type);
		dataManager.Request (reqMsg, OnAns_ReqBuyCharacter);
	}

	void OnAns_ReqBuyCharacter (string serverFile, ReqBuyCharacter requestData, string answerData, string error)
	{
		AnsBuyCharacter ansMsg = AnsBuyCharacter.Parse (answerData);
		// On success, the answer is applied to stamina, character, ownership, card slots, the
		// bonus card, currencies, achievements and mail, and then the screens are refreshed.
		if (ansMsg.msgCode > 0)
		{
			dataManager.myUser.stamina_max = ansMsg.c_stamina_max;
			UserUtil.ResetStamina (ansMsg.c_stamina);
			
			if (ansMsg.chData) {
				Character ch = dataManager.myCharacterMap[ansMsg.chData.uhsn];
				if (ch) {
					ch.CopyFrom (ansMsg.chData);
				} else {
					ch = ansMsg.chData;
					dataManager.myCharacterMap [ch.uhsn] = ch;
				}
			}
			
			// If no ownership record exists yet, one is created locally with the current time and
			// stored under its own primary key.
			CharHave charHave = dataManager.myCharHaveMap [requestData.ihsn];
			if (!charHave) {
				charHave = new CharHave ();
				charHave.ihsn = requestData.ihsn;
				charHave.create_time = TimeUtil.now;
				
				dataManager.myCharHaveMap [charHave.GetPK1()] = charHave;
			}
			
			CharCardSlot charSlot = dataManager.myCharCardSlotMap[ansMsg.chSlotData.GetPK1()];
			if( charSlot ){
				charSlot.CopyFrom(ansMsg.chSlotData);
			}else{
				dataManager.myCharCardSlotMap[ansMsg.chSlotData.GetPK1()] = ansMsg.chSlotData;
			}

			//	heart kit card.
			if( ansMsg.cData && ansMsg.cData.GetPK1() > 0 )
			{
				dataManager.myCardMap [ansMsg.cData.GetPK1()] = ansMsg.cData;
			}

			//	cash
			if( ansMsg.d_cash != 0 ) UserUtil.updateCash( ansMsg.c_cash );
			
			//	gold
			if( ansMsg.d_gold != 0 ) UserUtil.updateGold( ansMsg.c_gold );

			AchievementUtil.OnProcessAchieve (ansMsg.aDataMap);
			MailUtil.OnAddMailData (ansMsg.mDataMap);

			uiManager.headerUI.Refresh();

			// The parent refreshes its currency display and list; UpdateUI then tells the other
			// open screens.
			m_parent.GetComponent<CostumePopup>().SetAssetss();
			m_parent.GetComponent<CostumePopup>().RefreshList();

			//	update can deck count in CardSlotPopup.
			this.UpdateUI ();
		}
		else if( UserUtil.isMsgCodeCashNotEnough (ansMsg.msgCode) )
		{
			// Not-enough-money codes from the server open the charge prompt for that currency
			// instead of an error.
			ItemShopUtil.OpenMoneyCharageConfirmPopup( MoneyType.Cash );
		}
		else if( UserUtil.isMsgCodeGoldNotEnough (ansMsg.msgCode) )
		{
			ItemShopUtil.OpenMoneyCharageConfirmPopup( MoneyType.Gold );
		}
		else
		{
			CommonOkPopup.Show(GetScript ("COMMON_ERROR"), ansMsg.msgStr);
		}
	}
	
	public void Refresh()
	{
		// Only the ownership-dependent parts are recomputed, reusing m_ih; no request is sent.
		SetBanner ();
		SetButtonState ();
		SetHaveBuff ();
	}

	//	refresh costume model, 3d character, stats in CharacterMainUI.
	void UpdateUI()
	{
		// Each screen is notified only if it is currently open under its panel.
		CardSlotPopup cardSlotPopup = popupManager.popupPanel.GetComponentInChildren<CardSlotPopup> ();
		if (cardSlotPopup != null) {
			cardSlotPopup.OnChangeCostume (m_ih.ihgsn,m_ih.ihsn);
		}

		CharacterMainUI charMain = uiManager.uiPanel.GetComponentInChildren<CharacterMainUI> ();
		if (charMain != null) {
			charMain.OnChangeCostume (m_ih.ihgsn);
		}

		PartyPopup partyPopup = popupManager.popupPanel.GetComponentInChildren<PartyPopup> ();
		if (null != partyPopup) {
			partyPopup.OnChangeCostume(m_ih.ihgsn,m_ih.ihsn);
		}
	}

	//	from tutorial manager.
	void TutorialClickInfo()
	{
		//	clear vfx. first.
		tutorialManager.ClearScreen ();

		//	open info tween.
		this.OnClickInfo (m_infoBtn);
	}
}
