/*
 * Runs a Unity screen that lists hero groups, shows the selected character's 3D model, card slots,
 * stats and skills, and handles buying a hero or making it the main character. Awake wires the
 * button handlers, computes tween and camera positions, then builds the list, the slots and the
 * model viewer before filling in the data. SetCharacterData redraws every panel only when the
 * selected item's character differs by reference from m_character, so handlers set m_character to
 * null to force a full redraw. Buying and setting the main character send server requests whose
 * answer callbacks update the dataManager maps before redrawing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CharacterMainUI : BaseBehaviour
{
	/*
	 	#########################################################
		Unity Property, UI
	*/
	[SerializeField]	private UIGrid m_heroListGrid;
	/// <summary>
	/// Passed to the model viewer as its view target, and ToggleUI keeps the branch holding it
	/// visible.
	/// </summary>
	[SerializeField]	private GameObject m_modelView;
	[SerializeField]	private GameObject m_modelBtn;
	/// <summary>
	/// Its from and to positions are replaced at runtime by CalculateVectors, so the values set in
	/// the inspector are not used.
	/// </summary>
	[SerializeField]	private TweenPosition m_nameTween;
	[SerializeField]	private UILabel m_heroTitleLabel;
	[SerializeField]	private UILabel m_heroTitleLevelLabel;
	[SerializeField]	private UILabel m_fightPowerLabel;
	/// <summary>
	/// Its duration also times the camera tween in OnClickInfo and OnClickCloseInfo, which keeps
	/// the panel slide and camera move in step.
	/// </summary>
	[SerializeField]	private TweenPosition m_defaultPanel;
	[SerializeField]	private GameObject m_editSlotBtn;
	[SerializeField]	private GameObject m_infoBtn;
	[SerializeField]	private GameObject m_costumeBtn;
	[SerializeField]	private GameObject m_costumeEff;
	/// <summary>
	/// The gold and cash buy buttons share OnClickBuyHero, and SetButton shows at most one of them
	/// at a time.
	/// </summary>
	[SerializeField]	private GameObject m_goldBuyBtn;
	[SerializeField]	private UILabel m_goldLabel;
	[SerializeField]	private GameObject m_cashBuyBtn;
	[SerializeField]	private UILabel m_cashLabel;
	[SerializeField]	private GameObject m_mainCharBtn;
	[SerializeField]	private UILabel m_haveBuffLabel;
	/// <summary>
	/// Visible only while the hero is owned, as set in SetHaveBuff.
	/// </summary>
	[SerializeField]	private GameObject m_nowApply;
	[SerializeField]	private TweenPosition m_heroInfoPanel;
	[SerializeField]	private GameObject m_closeInfoBtn;
	[SerializeField]	private GameObject m_detailInfoBtn;
	[SerializeField]	private GameObject m_heroInfoBtn;
	/// <summary>
	/// Played together with m_heroInfoTween so the stat detail view and the hero description view
	/// swap places.
	/// </summary>
	[SerializeField]	private TweenPosition m_detailInfoTween;
	[SerializeField]	private UILabel m_critRateLabel;
	[SerializeField]	private GameObject m_critRateBtn;
	[SerializeField]	private UILabel m_defenceLabel;
	[SerializeField]	private GameObject m_defenceBtn;
	[SerializeField]	private UILabel m_evadeRateLabel;
	[SerializeField]	private UILabel m_hitRateLabel;
	[SerializeField]	private GameObject m_hitRateBtn;
	[SerializeField]	private UILabel m_speedLabel;
	[SerializeField]	private UILabel m_hpLabel;
	[SerializeField]	private UILabel m_cardHpLabel;
	[SerializeField]	private UILabel m_tAtkLabel;
	[SerializeField]	private UILabel m_cardTAtkLabel;
	[SerializeField]	private UILabel m_eAtkLabel;
	[SerializeField]	private UILabel m_cardEAtkLabel;
	[SerializeField]	private UILabel m_fAtkLabel;
	[SerializeField]	private UILabel m_cardFAtkLabel;
	[SerializeField]	private UILabel m_aAtkLabel;
	[SerializeField]	private UILabel m_cardAAtkLabel;
	[SerializeField]	private UILabel m_wAtkLabel;
	[SerializeField]	private UILabel m_cardWAtkLabel;
	[SerializeField]	private GameObject m_activeObj;
	[SerializeField]	private UILabel m_activeNameLabel;
	[SerializeField]	private UILabel m_activeDescLabel;
	[SerializeField]	private UITexture m_activeThumbnail;
	[SerializeField]	private GameObject m_passiveObj;
	[SerializeField]	private UILabel m_passiveNameLabel;
	[SerializeField]	private UILabel m_passiveDescLabel;
	[SerializeField]	private UITexture m_passiveThumbnail;
	[SerializeField]	private TweenPosition m_heroInfoTween;
	[SerializeField]	private UILabel m_heroDescLabel;


	/// <summary>
	/// The rim colour and power are written into the _RimColor and _RimPower properties of each
	/// skinned mesh material once a model has loaded.
	/// </summary>
	[SerializeField] 	private Color m_rimColor = Color.black;
	[SerializeField] 	private float m_rimPower = 2.0f;
	/*
	 	#########################################################
		member
	*/

	private ModelViewer m_modelViewer;
	/// <summary>
	/// Assigned only in the SetModel load callback, so it stays null until a model exists; drag and
	/// click handlers check for that.
	/// </summary>
	private GameObject m_modelObject;
	/// <summary>
	/// Set in InitCharacterList to the item flagged as main; later handlers dereference it without
	/// a null check.
	/// </summary>
	private CharacterItem m_selectedCharacterItem;
	
	/// <summary>
	/// One anchor per slot index; InitCardSlot reads MAX_SLOT entries from it, so it needs at least
	/// that many.
	/// </summary>
	[SerializeField] 	private GameObject[] 	 m_cardSlotPosition = new GameObject[6];
	/// <summary>
	/// Both camera vectors stay zero until CalculateVectors fills them, and InitModelViewer reads
	/// FROM_CAMERA_ANGLE.
	/// </summary>
	private Vector3 FROM_CAMERA_ANGLE = Vector3.zero;
	private Vector3 TO_CAMERA_ANGLE = Vector3.zero;
	private List<CharacterItem> 	m_characterItemList = new List<CharacterItem>();
	/// <summary>
	/// Serves as the cache key for SetCharacterData; it is compared by reference, and null means a
	/// redraw is needed.
	/// </summary>
	private Data.Character m_character;
	/// <summary>
	/// A single instance reused across selections: it is either overwritten with the owned slot
	/// layout or cleared.
	/// </summary>
	private Data.CharCardSlot 	m_charCardSlotData 	= new Data.CharCardSlot();
	/// <summary>
	/// Card slot UI items; a null first element means InitCardSlot has not run yet.
	/// </summary>
	private CardSlotItem[] 		m_cardSlotList 		= new CardSlotItem[Util.CharacterUtil.MAX_SLOT];

	/// <summary>
	/// Info row for m_character, looked up by its ihsn; OnDestroy and most setters read it.
	/// </summary>
	private Info.InfoCharacter m_ic;
	/*
	 	#########################################################
		private for UI
	*/
	private bool m_isCharacterDetail = true;
	
	private bool m_showUI = true;

	/*
	 	#########################################################
		Unity Message	
	*/
	private void Awake()
	{
		// Both skill thumbnails stay hidden until an image load callback reports success.
		BaseBehaviourBase.SetActive(m_activeThumbnail, false);
		BaseBehaviourBase.SetActive(m_passiveThumbnail, false);
		/*
		 * add button 이벤트.
		 */
		AddOnClick(m_modelBtn, OnClickModel);
		// A drag on the model button is forwarded to the model's SpinWithMouse component.
		AddOnDrag(m_modelBtn, OnDragModel);
		AddOnClick(m_editSlotBtn, OnClickEditSlot);
		// Both buy buttons call the same handler, which decides gold or cash from the hero info
		// rather than from the button pressed.
		AddOnClick(m_goldBuyBtn, OnClickBuyHero);
		AddOnClick(m_cashBuyBtn, OnClickBuyHero);
		AddOnClick(m_infoBtn, OnClickInfo);
		AddOnClick(m_costumeBtn, OnClickCostume);
		AddOnClick(m_mainCharBtn, OnClickMainChar);
		AddOnClick(m_closeInfoBtn, OnClickCloseInfo);
		AddOnClick(m_detailInfoBtn, OnClickDetailInfo);
		AddOnClick(m_heroInfoBtn, OnClickHeroInfo);

		// Must run before InitUI, because InitModelViewer snaps the camera to FROM_CAMERA_ANGLE
		// and that vector is zero until this fills it.
		CalculateVectors();

		InitUI();

		// ShowUI is deferred by one frame, after the list, slots and viewer have been built.
		SetTimeoutFrame(1, uiManager.ShowUI);
	}
	
	private void OnDestroy()
	{
		if(audioManager)
		{
			// Stops the idle sound of the character currently shown; this relies on m_ic having
			// been set during InitUI.
			audioManager.StopSE(Util.CharacterUtil.GetAniSfx(m_ic.sn, Util.CharacterUtil.CharAniSfxType.StatusIdle));
		}

		if(m_modelViewer != null)
		{
			// The viewer is destroyed here along with this screen.
			Destroy(m_modelViewer.gameObject);
		}
	}

	private void OnOpened()
	{
		// Ends the tutorial pause for the listed steps once the screen has opened.
		BaseBehaviour.tutorialManager.TutorialEndPause(
			TutorialManager.State.Step0_1,
			TutorialManager.State.Step0_2,
			TutorialManager.State.Step1,
			TutorialManager.State.Step3
		);
	}

	private void CalculateVectors()
	{
		// The result cancels out the width: fromXPos = (w/2 - 350) - (w/2 - 250) = -100 and toXPos
		// = (w/2 - 445) - (w/2 - 297.5) = -147.5 for any screenWidth.
		float screenWidth = uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.y;
		float fromXPos = (screenWidth/2f) - 350f - ((screenWidth - 150f - 350f)/2f);
		float toXPos = (screenWidth/2f) - 445f - ((screenWidth - 150f - 445f)/2f);
		m_nameTween.from = new Vector3(fromXPos, m_nameTween.transform.localPosition.y, m_nameTween.transform.localPosition.z);
		m_nameTween.to = new Vector3(toXPos, m_nameTween.transform.localPosition.y, m_nameTween.transform.localPosition.z);
		// Starts the name label at its from position so the first forward play begins where it
		// rests.
		m_nameTween.transform.localPosition = m_nameTween.from;
		float fromCameraAngle = 0f;
		// With the values above, (-147.5 - -100) * 2 / 47 is about -2.02, so only the first camera
		// component changes between the two angles.
		float toCameraAngle =  (toXPos - fromXPos)*2f/47f;
		FROM_CAMERA_ANGLE = new Vector3(fromCameraAngle, 50.1f, 210f);
		TO_CAMERA_ANGLE = new Vector3(toCameraAngle, 50.1f, 210f);
	}
	/*
	 	#########################################################
		Init
	*/
	private void InitUI()
	{
		// The order matters: the list sets m_selectedCharacterItem, the slots must exist before
		// SetCardSlot runs, and the viewer must exist before SetModel.
		InitCharacterList();
		InitCardSlot();
		InitModelViewer();
		SetCharacterData();
		SetArrowBtn();
	}

	private void InitCharacterList()
	{
		// sort 필드 오름차순으로 정렬한 HeroGroup의 List
		var infoHeroGroupList = BaseBehaviour.infoManager.infoHeroGroupMap.Values.OrderBy(info => info.sort);

		int index = 0;
		// insert character list
		foreach (var ihg in infoHeroGroupList)
		{
			// Each hero group gets its own item instance, created under the grid.
			CharacterItem item = PrefabManager.LoadPrefab(m_heroListGrid.gameObject, PrefabManager.Prefab.Character_CharacterMainItem).GetComponent<CharacterItem>();
			item.Set(ihg);

			m_characterItemList.Add(item);

			// Zero-padded numbering, for example "03.CharacterMainItem" for the third group, keeps
			// name order matching sort order for up to 99 items.
			item.name = (++index).ToString("D2")+".CharacterMainItem";
			
			// If more than one item reports being main, the last one seen becomes the initial
			// selection.
			if(item.isMainCharacter)
			{
				m_selectedCharacterItem = item;
				item.SetSelect(true);
			}
			
			AddOnClick(item.gameObject, OnClickCharacterItem);
		}

		// Asks the grid to lay out the newly added children.
		m_heroListGrid.repositionNow = true;
	}

	private void OnClickCharacterItem(GameObject go)
	{
		// Clicking the item that is already selected does nothing.
		if(m_selectedCharacterItem.gameObject == go)
		{
			return;
		}
		
		if(m_selectedCharacterItem != null)
		{
			m_selectedCharacterItem.SetSelect(false);
		}

		// SetCharacterData then compares the new item's character with m_character and redraws
		// only on a change.
		m_selectedCharacterItem = go.GetComponent<CharacterItem>();
		m_selectedCharacterItem.SetSelect(true);
		SetCharacterData();
	}

	private void InitCardSlot()
	{
		// Guards against creating the slot prefabs twice.
		if(m_cardSlotList[0] != null)
		{
			return;
		}

		for (int i = 0; i < Util.CharacterUtil.MAX_SLOT; i++)
		{
			m_cardSlotList[i] = PrefabManager.LoadPrefab(m_cardSlotPosition[i], PrefabManager.Prefab.Card_CardSlotItem).GetComponent<CardSlotItem>();
			m_cardSlotList[i].name = "CharacterMain.CardSlot." + i;
			
			// Slots are numbered from 1 for the item, while the array is indexed from 0.
			m_cardSlotList[i].InitUI(i+1);
		}
	}

	private void InitModelViewer()
	{
		// Loaded without a parent, then attached to this object through SetParent.
		m_modelViewer = PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
		m_modelViewer.gameObject.name = "CharacterMainModelViewer";
		m_modelViewer.SetParent(gameObject);
		m_modelViewer.SetupCharacterMainView(m_modelView);
		// A zero duration places the camera at the starting angle immediately.
		m_modelViewer.TweenCameraPosition(FROM_CAMERA_ANGLE, 0.0f, UITweener.Method.EaseInOut);
	}

	/*
	 	#########################################################
		Update UI
	*/
	private void SetCharacterData()
	{
		// A character that is a different object, or a null cache, triggers the full redraw; the
		// same object updated in place does not, which is why callers clear m_character.
		if (m_character == null || m_character != m_selectedCharacterItem.character)
		{
			// Runs first because every setter below reads m_character, m_ic or m_charCardSlotData.
			SetCharacterInfo();

			SetLabel();
			
			SetModel();
			SetCardSlot();
			SetHaveBuff();
			SetHeroDesc();
			SetHeroStat();
			SetButton();
			
			SetCostumeState();
		}
	}

	private void SetCharacterInfo()
	{
		m_character = m_selectedCharacterItem.character;

		m_ic = BaseBehaviour.infoManager.infoCharacterMap[m_character.ihsn];
		
		// Owned characters copy their saved slot layout; others get cleared slot data holding only
		// the ihsn, so every slot shows empty.
		if (Util.CharacterUtil.IsMyCharacter(m_character.uhsn))
		{
			m_charCardSlotData.CopyFrom(Util.CharacterUtil.GetCardSlot(m_character));
		}
		else
		{
			m_charCardSlotData.Clear();
			m_charCardSlotData.ihsn = m_character.ihsn;
		}
	}

	private void SetLabel()
	{
		m_heroTitleLabel.text = m_ic.name;
		m_heroTitleLevelLabel.text = m_character.level.ToString();
	}

	private void SetModel()
	{
		m_modelViewer.ClearModel();
		
		// The snapshot copy is captured by the load callback, so the weapon effect uses the
		// character as it was when loading began, even if the selection changes meanwhile.
		Data.Character _character = new Data.Character();
		_character.CopyFrom(m_character);
		
		// The model is placed at x = 4.5 with no rotation; the callback runs once loading
		// finishes.
		m_modelViewer.SetModel(m_ic.modeling, new Vector3(4.5f, 0f, 0f), Vector3.zero, null, (GameObject model) => {
			m_modelObject = model;
			SetRim(m_modelObject, m_rimColor, m_rimPower);
			SetWeaponEffect(_character);
			// Makes the same viewer call as OnClickModel, now that a model exists.
			m_modelViewer.OnClickModel(m_modelObject, BaseBehaviour.infoManager.infoHeroMap[m_ic.sn]);
		});
	}

	private void SetRim(GameObject model, Color color, float power)
	{
		// The true argument includes renderers on inactive children.
		SkinnedMeshRenderer[] modelDataList = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		foreach (SkinnedMeshRenderer modelData in modelDataList)
		{
			// Renderers without a material are skipped; reading .material gives each renderer its
			// own material instance, so other users of the shared material are unaffected.
			if(modelData.material)
			{
				modelData.material.SetColor("_RimColor",	color);
				modelData.material.SetFloat("_RimPower",	power);
			}
		}
	}
	
	private void SetWeaponEffect(Data.Character character)
	{
		m_modelViewer.SetWeaponEffect(m_modelObject, character);
	}

	private void SetCardSlot()
	{
		// Returns when the slot items have not been created yet.
		if (m_cardSlotList[0] == null)
		{
			return;
		}

		Info.InfoHeroCardSlot infoHeroCardSlot = null;
		int[] cardSNList = MakeCardSNArray();
		for (int i = 0; i < m_cardSlotList.Length; i++)
		{
			// Slot info is keyed first by the character's ihsn, then by the 1-based slot number.
			infoHeroCardSlot = BaseBehaviour.infoManager.infoHeroCardSlotMap[m_character.ihsn][i+1];
			// SetCardSlot
			m_cardSlotList[i].SetUI(infoHeroCardSlot, m_character);
			// SetCard in Slot if exist
			if (cardSNList[i] > 0)
			{
				// An empty slot gets the card inserted; a slot holding a different card has it
				// replaced; a slot already holding the same card, for example ucsn 57 in both, is
				// left untouched.
				if (m_cardSlotList[i].cardUI.cardData == null)
				{
					m_cardSlotList[i].InsertCard(cardSNList[i]);
				}
				else if(m_cardSlotList[i].cardUI.cardData.ucsn != cardSNList[i])
				{
					m_cardSlotList[i].RemoveCard();	
					m_cardSlotList[i].InsertCard(cardSNList[i]);
				}
			}
			else
			{
				// A card number of zero or less empties the slot.
				m_cardSlotList[i].RemoveCard();
			}
		}
	}

	private int[] MakeCardSNArray()
	{
		// Copies the six per-slot card fields into an array in slot order so SetCardSlot can index
		// them.
		int[] cardSNList = new int[Util.CharacterUtil.MAX_SLOT];
		cardSNList[0] = m_charCardSlotData.slot_ucsn1;
		cardSNList[1] = m_charCardSlotData.slot_ucsn2;
		cardSNList[2] = m_charCardSlotData.slot_ucsn3;
		cardSNList[3] = m_charCardSlotData.slot_ucsn4;
		cardSNList[4] = m_charCardSlotData.slot_ucsn5;
		cardSNList[5] = m_charCardSlotData.slot_ucsn6;
		
		return cardSNList;
	}

	private void SetHaveBuff()
	{
		// Shows the buy buff text of the hero's group; the now-apply mark appears only if the hero
		// is owned.
		m_haveBuffLabel.text = BaseBehaviour.infoManager.infoHeroGroupMap[Util.HeroUtil.GetIHGSN(m_ic.sn)].buy_buff_text;
		m_nowApply.SetActive(Util.HeroUtil.HasHero(m_ic.sn));
	}

	private void SetHeroDesc()
	{
		m_heroDescLabel.text = m_ic.description;
	}

	private void SetHeroStat()
	{
		SetBattleStat();
		SetHpAtk();
		SetSkill();
	}

	private void SetBattleStat()
	{
		// Ownership is passed to each buff setter along with its label and button.
		bool myCharacter = Util.HeroUtil.HasHero(m_ic.sn);
		Util.HeroUtil.SetHaveBuffCrit(m_ic, m_critRateLabel, m_critRateBtn, myCharacter);
		Util.HeroUtil.SetHaveBuffDefence(m_character, m_defenceLabel, m_defenceBtn, myCharacter);
		Util.HeroUtil.SetHaveBuffHitRate(m_ic, m_hitRateLabel, m_hitRateBtn, myCharacter);
		
		// The 0% format multiplies by 100, so a dodge rate of 0.15 shows as "15%".
		m_evadeRateLabel.text	= $"{m_ic.baseDodgeRate:0%}";
		m_speedLabel.text		= m_ic.speed.ToString();
	}
	
	private void SetHpAtk()
	{
		// Base values come from the character's fields, and each "+" label shows the card bonus as
		// total minus base; for example hp 1000 with a total of 1250 shows 1000 and +250.
		int totalHp			= Util.CharacterUtil.GetTotalHp	(m_character);
		AttrValueSet atk	= Util.CharacterUtil.GetTotalAtk(m_character);
		m_hpLabel.text				= Util.Formatter.Currency(m_character.hp);
		m_cardHpLabel.text			= "+" + Util.Formatter.Currency(totalHp - m_character.hp);
		// Base total attack is the sum of the four element attacks, and its bonus is atk.sumToInt
		// minus that sum.
		m_tAtkLabel.text			= Util.Formatter.Currency(m_character.atk_earth + m_character.atk_fire + m_character.atk_air + m_character.atk_water);
		m_cardTAtkLabel.text		= "+" + Util.Formatter.Currency(atk.sumToInt - (m_character.atk_earth + m_character.atk_fire + m_character.atk_air + m_character.atk_water));
		m_eAtkLabel.text			= Util.Formatter.Currency(m_character.atk_earth);
		m_cardEAtkLabel.text		= "+" + Util.Formatter.Currency((int)atk.earth - m_character.atk_earth);
		m_fAtkLabel.text			= Util.Formatter.Currency(m_character.atk_fire);
		m_cardFAtkLabel.text		= "+" + Util.Formatter.Currency((int)atk.fire - m_character.atk_fire);
		m_aAtkLabel.text			= Util.Formatter.Currency(m_character.atk_air);
		m_cardAAtkLabel.text		= "+" + Util.Formatter.Currency((int)atk.air - m_character.atk_air);
		m_wAtkLabel.text			= Util.Formatter.Currency(m_character.atk_water);
		m_cardWAtkLabel.text		= "+" + Util.Formatter.Currency((int)atk.water - m_character.atk_water);
		// Fight power is computed from the totals, with each element attack truncated to int.
		m_fightPowerLabel.text		= Util.Formatter.Currency(Util.CharacterUtil.GetFightPower(totalHp, (int)atk.earth, (int)atk.fire, (int)atk.air, (int)atk.water));
	}
	
	private void SetSkill()
	{
		// A skill id above zero means the hero has that skill; otherwise its whole block is
		// hidden.
		if(m_ic.ultimate_issn > 0)
		{
			m_activeObj.SetActive(true);
			Info.InfoSkill infoActiveSkill = BaseBehaviour.infoManager.infoSkillMap[m_ic.ultimate_issn];
			// The thumbnail becomes visible only when the image load succeeds.
			resourceManager.SetImage(m_activeThumbnail, infoActiveSkill.thumbnail, (string filename, bool bSuccess) =>
			{
				BaseBehaviourBase.SetActive(m_activeThumbnail, bSuccess);
			});
			SetLabelText_new(m_activeNameLabel, Util.SkillUtil.GetSkillName(infoActiveSkill), infoActiveSkill.GetSource_name());
			SetLabelText_new(m_activeDescLabel, Util.SkillUtil.GetSkillDescription(infoActiveSkill), infoActiveSkill.GetSource_description());
		}
		else
		{
			m_activeObj.SetActive(false);
		}
		
		if(m_ic.passive_issn > 0)
		{
			m_passiveObj.SetActive(true);
			Info.InfoSkill infoSkill = BaseBehaviour.infoManager.infoSkillMap[m_ic.passive_issn];
			resourceManager.SetImage(m_passiveThumbnail, infoSkill.thumbnail, (string filename, bool bSuccess) =>
			{
				BaseBehaviourBase.SetActive(m_passiveThumbnail, bSuccess);
			});
			SetLabelText_new(m_passiveNameLabel, Util.SkillUtil.GetSkillName(infoSkill), infoSkill.GetSource_name());
			SetLabelText_new(m_passiveDescLabel, Util.SkillUtil.GetSkillDescription(infoSkill), infoSkill.GetSource_description());
			
		}
		else
		{
			m_passiveObj.SetActive(false);
		}
	}

	private void SetButton()
	{
		// For an owned hero the main button is shown and disabled if it is already main, and both
		// buy buttons are hidden.
		if (m_selectedCharacterItem.isMyCharacter)
		{
			m_mainCharBtn.SetActive(true);
			m_mainCharBtn.GetComponent<UIImageButton>().isEnabled = !m_selectedCharacterItem.isMainCharacter;
			m_goldBuyBtn.SetActive(false);
			m_cashBuyBtn.SetActive(false);
		}
		else
		{
			m_mainCharBtn.SetActive(false);
			
			
			// Reads the entry keyed 1 in the group's hero map, the same entry OnClickBuyHero and
			// OnBuyCharacterPopup use.
			Info.InfoHero2 ih2 = BaseBehaviour.infoManager.infoHeroMap2[m_selectedCharacterItem.ihg.ihgsn][1];     
			
			// Gold takes priority over soulstone; when neither unlock type is set, the two buy
			// buttons are left as they were.
			if (ih2.gold_unlock_type != Enum.UnlockType.None)
			{
				m_goldBuyBtn.SetActive(true);
				m_cashBuyBtn.SetActive(false);
				m_goldLabel.text = Util.Formatter.Currency(ih2.gold_price);
			}
			else if (ih2.soulstone_unlock_type != Enum.UnlockType.None)
			{
				m_goldBuyBtn.SetActive(false);
				m_cashBuyBtn.SetActive(true);
				m_cashLabel.text = Util.Formatter.Currency(ih2.soulstone_price);
			}
			
			// Not owned, so the main button is hidden and disabled.
			m_mainCharBtn.GetComponent<UIImageButton>().isEnabled = false;
		}
	}

	private void SetCostumeState()
	{
		m_costumeEff.SetActive(Util.HeroUtil.IsCostumeGoldNew(m_ic.sn));
	}

	private void SetArrowBtn()
	{
		// Exactly one of the two arrow buttons is visible at a time.
		m_detailInfoBtn.SetActive(!m_isCharacterDetail);
		m_heroInfoBtn.SetActive(m_isCharacterDetail);
	}
	
	/*
	 	#########################################################
		B Click Event
	*/
	private void OnDragModel(GameObject go, Vector2 deltaPosition)
	{
		// A drag before the model has loaded is ignored.
		if(m_modelObject)
		{
			SpinWithMouse spinWithMouse = m_modelObject.GetComponent<SpinWithMouse>();
			if(spinWithMouse)
			{
				spinWithMouse.OnDragFromUI(deltaPosition);
			}
		}
	}
	private void OnClickModel(GameObject go)
	{
		if(m_modelObject != null)
		{
			m_modelViewer.OnClickModel(m_modelObject, BaseBehaviour.infoManager.infoHeroMap[m_ic.sn]);
		}
	}

	private void OnClickEditSlot(GameObject go)
	{
		popupManager.ShowCardSlotPopup(m_ic.sn, null, null);
	}

	private void OnClickBuyHero(GameObject go)
	{
		// If the hero can be unlocked, the buy popup opens; otherwise a mission requirement is
		// shown as a stage message, and anything else gets the cannot-buy message.
		Info.InfoHero2 ih2 = BaseBehaviour.infoManager.infoHeroMap2[m_selectedCharacterItem.ihg.ihgsn][1];
		
		if (Util.HeroUtil.CanUnlock(ih2))
		{
			// 캐릭터 구매 창을 띄운다.
			GameObject prefab = popupManager.Show(PopupManager.Popup.Common_CommonBuy);
			CommonBuyPopup cbp = prefab.GetComponent<CommonBuyPopup>();
			cbp.BuyCharacter(ih2, OnBuyCharacterPopup);
		}
		else if(ih2.gold_unlock_type == Enum.UnlockType.Mission || ih2.soulstone_unlock_type == Enum.UnlockType.Mission)
		{
			// The mission detail id comes from whichever unlock type is Mission, checking gold
			// first.
			int imdsn = ih2.gold_unlock_type == Enum.UnlockType.Mission ? ih2.gold_unlock_value : ih2.soulstone_unlock_value;
			Info.InfoMissionDetail imd = BaseBehaviour.infoManager.infoMissionDetailMap_raw[imdsn];
			Info.InfoMission2 im2 = BaseBehaviour.infoManager.infoMissionMap_raw[Info.InfoMissionDetail.Get_imsn(imd)];
			Info.InfoMissionArea2 ima2 = BaseBehaviour.infoManager.infoMissionArea2Map_raw[Info.InfoMission2.Get_imasn(im2)];
			// Each info object is tested as a bool, and the message appears only when all three
			// were found.
			if(imd && im2 && ima2)
			{
				// For area title "A", sort 3 and mission title "X", this builds "A-3. X".
				string stageStr = $"{ima2.title}-{im2.sort}. {im2.title}";
				CommonOkPopup.Show(FormatScript("HERO_BUY_TERMS_MISSION", stageStr));
			}
		}
		else
		{
			CommonOkPopup.Show(GetScript("HERO_CANT_BUY"));
		}

	}

	private void OnBuyCharacterPopup(int ihsn, Enum.MoneyType moneyType)
	{
		Info.InfoHero2 ih2 = BaseBehaviour.infoManager.infoHeroMap2[m_selectedCharacterItem.ihg.ihgsn][1];
		// Balances are checked locally before any request, and a shortage offers to open the
		// matching charge shop.
		if (moneyType == Enum.MoneyType.Gold && dataManager.myUser.gold < ih2.gold_price)
		{
			CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_GOLD_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), () =>
			{
				ShopMainPopup.Show(Enum.ShopCategory.ChargeGold);
			});
			return;
		}
		else if (moneyType == Enum.MoneyType.Cash && dataManager.myUser.cash < ih2.soulstone_price)
		{
			CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), () =>
			{
				ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
			});
			return;
		}
		
		// reqBuyCharacter 
		int iMoneyType = (int)moneyType;
		Msg.Character.ReqBuyCharacter req = new Msg.Character.ReqBuyCharacter(ih2.ihsn, iMoneyType);
		dataManager.Request<Msg.Character.ReqBuyCharacter>(req, OnAns_ReqBuyCharacter);
	}

	private void OnAns_ReqBuyCharacter(string serverFile, Msg.Character.ReqBuyCharacter requestData, string answerData, string error)
	{
		Msg.Character.AnsBuyCharacter ans = Msg.Character.AnsBuyCharacter.Parse(answerData);
		// A positive msgCode means success; the other branches handle money shortage codes and
		// then a generic error.
		if (ans.msgCode > 0)
		{
			dataManager.myUser.stamina_max = ans.c_stamina_max;	// 스테미너 총량이 늘어나면, 그걸 먼저 설정해줘야 그 다음 스테미너 값설정이 가능하다.
			Util.UserUtil.ResetStamina(ans.c_stamina);
			
			if (ans.chData)
			{
				// An existing local character is updated in place; otherwise the answer's object
				// is stored under its uhsn.
				Data.Character character = dataManager.myCharacterMap[ans.chData.uhsn];
				if (character)
				{
					character.CopyFrom(ans.chData);
				}
				else
				{
					character = ans.chData;
					dataManager.myCharacterMap[character.uhsn] = character;
				}
			}
				
			//CharHave 추가
			Data.CharHave charHave = dataManager.myCharHaveMap[requestData.ihsn];
			// Creates an ownership record for the bought hero, keyed by ihsn and stamped with the
			// current time, if none exists.
			if (!charHave)
			{
				charHave = new Data.CharHave();
				charHave.ihsn = requestData.ihsn;
				charHave.create_time = Util.TimeUtil.now; 
				
				dataManager.myCharHaveMap[charHave.GetPK1()] = charHave;
			}

			// CharCardSlot 클라 타입으로 변환 후 대입
			Data.CharCardSlot charCardSlot = dataManager.myCharCardSlotMap[ans.chSlotData.GetPK1()];
			// The answer's slot data either updates the stored record or is stored as the new one.
			if (charCardSlot)
			{
				charCardSlot.CopyFrom(ans.chSlotData);
			}
			else
			{
				dataManager.myCharCardSlotMap[ans.chSlotData.GetPK1()] = ans.chSlotData;
			}
			
			// A card granted with the purchase is stored or replaced in the owned card map, keyed
			// by ucsn.
			if (ans.cData != null && ans.cData.ucsn > 0)
			{
				// 카드를 받았다면 보유 카드 목록에 추가
				if (dataManager.myCardMap.ContainsKey(ans.cData.ucsn))
				{
					dataManager.myCardMap[ans.cData.GetPK1()] = ans.cData;
				}
				else
				{
					dataManager.myCardMap.Add(ans.cData.ucsn, ans.cData);
				}
			}

			Data.User myUser = dataManager.myUser;
			// Balances are updated only when their delta is nonzero, using the c_ values as the
			// new totals.
			if (ans.d_cash != 0)
			{
				Util.UserUtil.updateCash(ans.c_cash);
			}
			if (ans.d_gold != 0)
			{
				Util.UserUtil.updateGold(ans.c_gold);
			}
			
			Util.AchievementUtil.OnProcessAchieve(ans.aDataMap);
			
			Util.MailUtil.OnAddMailData(ans.mDataMap);
			
			uiManager.headerUI.Refresh();
			
			m_selectedCharacterItem.Refresh();
			
			// The character may be the same object updated in place, so clearing the cache forces
			// the full redraw.
			m_character = null;
			SetCharacterData();
		}
		else if(Util.UserUtil.isMsgCodeCashNotEnough(ans.msgCode))
		{
			Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
		}
		else if(Util.UserUtil.isMsgCodeGoldNotEnough(ans.msgCode))
		{
			Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
		}
	}

	private void OnClickInfo(GameObject go)
	{
		m_defaultPanel.Play(true);
		m_heroInfoPanel.Play(true);
		m_nameTween.Play(true);
		// The camera moves to the side angle over the same duration as the panel slide.
		m_modelViewer.TweenCameraPosition(TO_CAMERA_ANGLE, m_defaultPanel.duration, UITweener.Method.EaseInOut);
	}

	private void OnClickCostume(GameObject go)
	{
		// The callback passed to Show re-evaluates the costume badge.
		GameObject prefab = popupManager.Show(PopupManager.Popup.Costume_Costume, (popup, gameObject) =>
		{
			SetCostumeState();
		});

		CostumePopup script = prefab.GetComponent<CostumePopup>();
		script.ShowUI(m_selectedCharacterItem.ihg.ihgsn);
	}

	private void OnClickMainChar(GameObject go)
	{
		// Asks the server to make the shown character main, identified by its uhsn.
		Msg.Character.ReqSetMainChar req = new Msg.Character.ReqSetMainChar(m_character.uhsn);
		dataManager.Request<Msg.Character.ReqSetMainChar>(req, OnSetMainChar);
	}

	private void OnSetMainChar(string serverFile, Msg.Character.ReqSetMainChar requestData, string answerData, string error)
	{
		Msg.Character.AnsSetMainChar ans = Msg.Character.AnsSetMainChar.Parse(answerData);
		if (ans.msgCode > 0)
		{
			// The previous main uhsn is read before ResetMainChar changes it, so its list item can
			// still be found.
			int prevMainCharUHSN = Util.CharacterUtil.GetMainCharacter().uhsn;
			Data.Character charData = dataManager.myCharacterMap[requestData.uhsn];
			if (charData)
			{				
				Util.CharacterUtil.ResetMainChar(charData.uhsn);
			}
			uiManager.headerUI.Refresh();
			
			// Only the first item matching the previous main is updated, then the newly selected
			// item; SetButton then disables the main button.
			foreach (CharacterItem item in m_characterItemList)
			{
				if (item.character.uhsn == prevMainCharUHSN)
				{
					item.SetMain();
					break;
				}
			}
			m_selectedCharacterItem.SetMain();
			SetButton();
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
			return;
		}
	}

	private void OnClickCloseInfo(GameObject go)
	{
		// Plays the OnClickInfo tweens backwards and returns the camera to its starting angle.
		m_heroInfoPanel.Play(false);
		m_defaultPanel.Play(false);
		m_nameTween.Play(false);
		m_modelViewer.TweenCameraPosition(FROM_CAMERA_ANGLE, m_defaultPanel.duration, UITweener.Method.EaseInOut);
	}

	private void OnClickDetailInfo(GameObject go)
	{
		// Plays both tweens backwards to bring the stat detail view back.
		m_detailInfoTween.Play(false);
		m_heroInfoTween.Play(false);
		m_isCharacterDetail = true;
		SetArrowBtn();
	}

	private void OnClickHeroInfo(GameObject go)
	{
		m_detailInfoTween.Play(true);
		m_heroInfoTween.Play(true);
		m_isCharacterDetail = false;
		SetArrowBtn();
	}

	public void OnChangeCostume(int ihgsn)
	{
		// Refreshes the list item of the changed group, then forces a full redraw if that group is
		// the one shown.
		foreach (CharacterItem item in m_characterItemList)
		{
			if (item.ihg.ihgsn == ihgsn)
			{
				item.Refresh();
				break;
			}
		}

		if (Util.HeroUtil.GetIHGSN(m_ic.sn) == ihgsn)
		{
			m_character = null;
			SetCharacterData();
		}
	}

	private void OnChangeCharacter(int ihsn)
	{
		// Refreshes only the data, weapon effect, slots and stats when the changed hero is the
		// selected one; the model is not reloaded.
		if (m_selectedCharacterItem.ic.sn == ihsn)
		{
			SetCharacterInfo();
			SetWeaponEffect(m_character);
			SetCardSlot();
			SetHeroStat();
		}
	}

	
	private void TutorialCardSlot()
	{
		// Clears the tutorial screen, pauses the tutorial and opens the card slot popup for the
		// shown character.
		BaseBehaviour.tutorialManager.ClearScreen();
		BaseBehaviour.tutorialManager.TutorialStartPause();
		popupManager.ShowCardSlotPopup(m_character.ihsn,null,null);
	}

	private void TutorialBuyHero()
	{
		BaseBehaviour.tutorialManager.ClearScreen();
		// Reuses the buy handler, which does not depend on which button is passed.
		OnClickBuyHero(m_goldBuyBtn);
	}

	private void TutorialSelectHero2()
	{
		// Finds the grid child whose group id equals 2 and selects it through the normal click
		// path.
		for (int i = 0; i < m_heroListGrid.transform.childCount; i++)
		{
			if (m_heroListGrid.transform.GetChild(i).GetComponent<CharacterItem>().ihg.ihgsn == 2)
			{
				OnClickCharacterItem(m_heroListGrid.transform.GetChild(i).gameObject);
				break;
			}
		}
	}

	private void TutorialSelectHero3()
	{
		// Same as TutorialSelectHero2, for group id 3.
		for (int i = 0; i < m_heroListGrid.transform.childCount; i++)
		{
			if (m_heroListGrid.transform.GetChild(i).GetComponent<CharacterItem>().ihg.ihgsn == 3)
			{
				OnClickCharacterItem(m_heroListGrid.transform.GetChild(i).gameObject);
				break;
			}
		}
	}

	private void TutorialCostume()
	{
		BaseBehaviour.tutorialManager.ClearScreen();
		BaseBehaviour.tutorialManager.TutorialStartPause();
		// Opens the costume popup after pausing the tutorial.
		OnClickCostume(m_costumeBtn);
	}

	public void ToggleUI()
	{
		// Without a model view there is nothing to keep, so the toggle is skipped.
		if (!m_modelView)
		{
			return;
		}
		
		Transform stopTransform = m_modelView.transform;
		// Walks up to the direct child of this transform that contains m_modelView, stopping at
		// the root if it is not under this transform.
		for (; stopTransform.parent && stopTransform.parent != transform; stopTransform = stopTransform.parent)
		{
		}

		m_showUI = !m_showUI;

		// Shows or hides every direct child except that branch, and then the header UI, all
		// following m_showUI.
		foreach (Transform item in transform)
		{
			// ModelView 오브젝트 아래의 오브젝트까지는 ModelView prefab 삭제 시 자동으로 삭제됨
			if (item == stopTransform)
			{
				continue;
			}
			BaseBehaviourBase.SetActive(item, m_showUI);
		}

		BaseBehaviourBase.SetActive(uiManager.headerUI, m_showUI);
	}

}
