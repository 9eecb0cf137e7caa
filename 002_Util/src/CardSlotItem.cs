/*
 * Drives one card slot on a hero's slot screen. Awake builds the card thumbnail once, InitUI picks
 * popup or reinforce behavior and loads effects, SetUI applies slot info and the character to lock
 * state, attribute color, frame and size, and InsertCard or RemoveCard swap the shown card and
 * recolor the frame. In popup mode, clicks and drags go to the CardSlotPopup on m_parent, which
 * handles selection and drag insert or delete. InitUI must run before SetUI or InsertCard, because
 * SetFrame indexes m_attrLoopEff, which only InitEffect creates.
 */
using Battle;
using UnityEngine;
using System;

public class CardSlotItem : BaseBehaviour
{
  [SerializeField] private UISprite m_normalFrame;
  [SerializeField] private UISprite m_normalAttrFrame;
  [SerializeField] private UISprite m_skillFrame;
  [SerializeField] private UISprite m_skillAttrFrame;
  [SerializeField] private GameObject m_lockObj;
  [SerializeField] private UILabel m_lockLabel;
  [SerializeField] private GameObject m_cardThumbPosition;
  [SerializeField] private GameObject m_effectPanel;
  [SerializeField] private GameObject m_cardLineEff;
  [SerializeField] private GameObject m_equipCardAni;
  [SerializeField] private GameObject m_slotBuffEff;
  [SerializeField] private UILabel m_slotBuffEffLabel;
  //Data
  private int m_slotNumber;
  /// <summary>
  /// Stays null in reinforce mode, so every parent lookup below sits behind the popup-mode check or
  /// the drag handlers, which only popup mode registers.
  /// </summary>
  private GameObject m_parent; // null = no parent
  private Data.Character m_character;
  private Info.InfoHeroCardSlot m_ihcs = null; // null = not any slot
  private CardThumbnailUI m_cardUI = null;
  private Data.Card m_card = null; // null = no card
  private int m_effIndex;
  //Select
  private GameObject m_selectEff;
  //Attribute
  private GameObject[] m_attrEquipEff;
  private GameObject[] m_attrLoopEff;
  //Drag
  private bool m_dragStart = false;
  private float m_dragFactor = 0;

  /// <summary>
  /// Set to true by the two-argument InitUI and to false by the reinforce overload. It decides
  /// whether select and equip effects are built and whether drag handlers are attached.
  /// </summary>
  private bool m_isCardSlotPopup = true; //for reinforce
  private Color m_frameColor = Color.white;

  public Info.InfoHeroCardSlot ihcs { get { return m_ihcs; } }
  public CardThumbnailUI cardUI { get { return m_cardUI; } }
  public Data.Card card { get { return m_card; } }

  //
  void Awake()
  {
    if (m_cardUI == null)
    {
      // The thumbnail is created under m_cardThumbPosition, and its clicks go to OnClickSlot until
      // the reinforce InitUI replaces that handler.
      m_cardUI = PrefabManager.LoadPrefab(m_cardThumbPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
      m_cardUI.InitUI(gameObject, OnClickSlot, false, true, false, true, false);
    }
    m_cardLineEff.SetActive(false);
    m_equipCardAni.SetActive(false);
    m_slotBuffEff.SetActive(false);
  }

  public void InitUI(int slotNumber, GameObject parent)
  {
    m_isCardSlotPopup = true;
    m_slotNumber = slotNumber;
    InitEffect();
    m_parent = parent;
  }

  /// <summary>
  /// Reinforce variant: there is no parent, and the thumbnail's own long-click handler replaces
  /// OnClickSlot, so tapping never reaches the popup.
  /// </summary>
  public void InitUI(int slotNumber) //for reinforce
  {
    m_isCardSlotPopup = false;
    m_slotNumber = slotNumber;
    m_parent = null;
    InitEffect();
    m_cardUI.InitUI(gameObject, m_cardUI.LongClickThumbnail, false, true, false, true, false);
  }

  /// <summary>
  /// The select and equip effects exist only in popup mode, so m_selectEff and m_attrEquipEff stay
  /// null in reinforce mode. The loop effects are always built. Array slots 0 to 3 hold Earth,
  /// Fire, Air and Water, in the order m_effIndex uses.
  /// </summary>
  private void InitEffect()
  {
    if(m_isCardSlotPopup)
    {
      //select effect
      m_selectEff = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_CardSlotSelectEffect);
      m_selectEff.SetActive(false);

      //attr equip effect
      m_attrEquipEff = new GameObject[4];
      m_attrEquipEff[0] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_EquipEarthEffect);
      m_attrEquipEff[0].SetActive(false);
      m_attrEquipEff[1] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_EquipFireEffect);
      m_attrEquipEff[1].SetActive(false);
      m_attrEquipEff[2] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_EquipAirEffect);
      m_attrEquipEff[2].SetActive(false);
      m_attrEquipEff[3] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_EquipWaterEffect);
      m_attrEquipEff[3].SetActive(false);
    }

    //attr loop effect
    m_attrLoopEff = new GameObject[4];
    m_attrLoopEff[0] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_LoopEarthEffect);
    m_attrLoopEff[0].SetActive(false);
    m_attrLoopEff[1] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_LoopFireEffect);
    m_attrLoopEff[1].SetActive(false);
    m_attrLoopEff[2] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_LoopAirEffect);
    m_attrLoopEff[2].SetActive(false);
    m_attrLoopEff[3] = PrefabManager.LoadUIEffectLoop(m_effectPanel, PrefabManager.UIEffect.Card_CardSlot_LoopWaterEffect);
    m_attrLoopEff[3].SetActive(false);
  }

  private void SetSize(float sizeFactor)
  {
    // Scales the whole slot and its effect panel by the same factor, so the effects stay aligned
    // with the frame.
    transform.localScale = Vector3.one * sizeFactor;
    Util.EffectUtil.SetEffectScale(sizeFactor, m_effectPanel);
  }

  public void SetUI(Info.InfoHeroCardSlot ihcs, Data.Character character)
  {
    m_ihcs = ihcs;
    m_character = character;
    // Order matters: the loop effects are cleared first, then SetAttr picks m_effIndex and
    // m_frameColor, and SetFrame reads both.
    TurnOffAllEffect();
    SetLock();
    SetAttr();
    SetFrame();
    SetSkill();
  }

  private void TurnOffAllEffect()
  {
    if (m_attrLoopEff != null)
    {
      foreach (var item in m_attrLoopEff)
      {
        BaseBehaviourBase.SetActive(item, false);
      }
    }
  }

  private void SetLock()
  {
    // A slot is locked while the character's level is below unlock_level. For example, level 9
    // with unlock_level 10 shows "Lv.10" and drops the click handler. When unlocked, a click is
    // only re-added when the parent popup is in MY_CHAR mode.
    if (m_character.level < m_ihcs.unlock_level)
    {
      m_lockObj.SetActive(true);
      m_lockLabel.text = "Lv." + m_ihcs.unlock_level.ToString();
      RemoveOnClick(gameObject, OnClickSlot);
    }
    else
    {
      m_lockObj.SetActive(false);

      if (m_parent != null && m_parent.GetComponent<CardSlotPopup>() != null && m_parent.GetComponent<CardSlotPopup>().slotMode == CardSlotPopup.CARDSLOT_MODE.MY_CHAR)
      {
        AddOnClick(gameObject, OnClickSlot);
      }
    }
  }

  private void SetAttr()
  {
    if (m_ihcs == null) return;

    // The tint depends on the attribute. Any other attribute gets white, so the frame looks
    // neutral.
    if (m_ihcs.attrtype == AttrType.Earth)
    {
      m_frameColor = new Color(255 / 255f, 206 / 255f, 0 / 255f, 1f);
    }
    else if (m_ihcs.attrtype == AttrType.Fire)
    {
      m_frameColor = new Color(255 / 255f, 45 / 255f, 45 / 255f, 1f);
    }
    else if (m_ihcs.attrtype == AttrType.Air)
    {
      m_frameColor = new Color(53 / 255f, 225 / 255f, 30 / 255f, 1f);
    }
    else if (m_ihcs.attrtype == AttrType.Water)
    {
      m_frameColor = new Color(45 / 255f, 133 / 255f, 255 / 255f, 1f);
    }
    else
    {
      m_frameColor = Color.white;
    }

    // Converts attrtype to an index into the effect arrays by subtracting one. Results below zero
    // are clamped to 0, so a slot with no element still indexes the first effect safely.
    m_effIndex = (int)m_ihcs.attrtype - 1;
    if (m_effIndex < 0) m_effIndex = 0;
  }

  private void SetFrame()
  {
    m_normalAttrFrame.color = m_frameColor;
    m_skillAttrFrame.color = m_frameColor;

    // The card frames take the attribute color and the loop effect plays only when the inserted
    // card's attribute matches the slot's. An empty slot or a mismatch falls back to white with
    // the effect off.
    if (m_card != null && m_ihcs != null && infoManager.infoCardMap[m_card.icsn].attrtype == m_ihcs.attrtype)
    {
      m_normalFrame.color = m_frameColor;
      m_skillFrame.color = m_frameColor;

      m_attrLoopEff[m_effIndex].SetActive(true);
    }
    else
    {
      m_normalFrame.color = Color.white;
      m_skillFrame.color = Color.white;

      m_attrLoopEff[m_effIndex].SetActive(false);
    }
  }

  private void SetSkill()
  {
    if (m_ihcs == null) return;

    m_skillFrame.gameObject.SetActive(m_ihcs.skilltype != SkillType.None);
    m_skillAttrFrame.gameObject.SetActive(m_ihcs.skilltype != SkillType.None);
    // Skill slots are drawn at full size with the thumbnail at 0.82. Plain slots shrink to 0.9
    // with the thumbnail at 0.75.
    SetSize(m_ihcs.skilltype != SkillType.None ? 1f : 0.9f);
    m_cardThumbPosition.transform.localScale = Vector3.one * (m_ihcs.skilltype != SkillType.None ? 0.82f : 0.75f);
  }

  public void InsertCard(int cardSN)
  {
    // Looks up the card in three places in turn: own cards, then friend-home cards, then other
    // users' cards, and the first match wins. An unknown serial leaves m_card null and returns
    // before the thumbnail or frame is updated.
    m_card = null;

    if (dataManager.myCardMap.ContainsKey(cardSN))
    {
      m_card = dataManager.myCardMap[cardSN];
    }
    else if (dataManager.friendHomeCardMap.ContainsKey(cardSN))
    {
      m_card = dataManager.friendHomeCardMap[cardSN];
    }
    else if (dataManager.otherUserCardMap.ContainsKey(cardSN))
    {
      m_card = dataManager.otherUserCardMap[cardSN];
    }
    else
    {
      return;
    }

    m_cardUI.SetData(m_card);
    SetFrame();

    // Drag and press handlers are attached only in popup mode, where a parent CardSlotPopup exists
    // to receive them.
    if (m_isCardSlotPopup)
    {
      AddOnDrag(m_cardUI.gameObject, OnDragCardSlot);
      AddOnPress(m_cardUI.gameObject, OnDragPress);
    }
  }

  public void RemoveCard()
  {
    // m_cardUI is set in Awake, so this guard only returns early if Awake has not produced a
    // thumbnail.
    if (m_cardUI == null) return; //for reinforce

    m_cardUI.SetEmpty();
    m_card = null;
    SetFrame();

    if(m_isCardSlotPopup)
    {
      // Passing null clears the drag and press handlers, so an empty slot no longer starts drags.
      AddOnDrag(m_cardUI.gameObject, null);
      AddOnPress(m_cardUI.gameObject, null);
    }
  }

	private void OnClickSlot(GameObject go)
	{
    // Clicks only count in popup mode with a CardSlotPopup parent in MY_CHAR mode. The slot then
    // becomes the selected one and the popup switches mode.
    if (m_isCardSlotPopup == false) return;
    CardSlotPopup csp = m_parent.GetComponent<CardSlotPopup>();
    if (csp == null) return;
    if (csp.slotMode != CardSlotPopup.CARDSLOT_MODE.MY_CHAR) return;

    m_parent.GetComponent<CardSlotPopup>().SelectCardSlot(gameObject.GetComponent<CardSlotItem>());
    m_parent.GetComponent<CardSlotPopup>().ChangeMode(true);
	}

  public void SelectCardSlot(bool isSelect)
  {
    // Works only in popup mode, because m_selectEff is built only there.
    m_selectEff.SetActive(isSelect);
  }

  /// <summary>
  /// Works only while the popup is in card-list mode. The absolute drag deltas add up until their
  /// sum passes 5. For example, deltas (2,1) then (3,0) make 3 and then 6, which starts the drag.
  /// If a long click already fired, the drag flag is set but no drag UI starts.
  /// </summary>
  private void OnDragCardSlot(GameObject go, Vector2 position)
  {
    if (m_card == null || m_parent.GetComponent<CardSlotPopup>().isCardListMode == false) return;

    if (!m_dragStart)
    {
      m_dragFactor += Mathf.Abs(position.x) + Mathf.Abs(position.y);
      if (m_dragFactor > 5)
      {
        m_dragStart = true;
        if (!go.GetComponent<CardThumbnailUI>().longClicked)
        {
          go.GetComponent<CardThumbnailUI>().SetDragMode(true);
          go.GetComponent<CardThumbnailUI>().longClickEnable = false;
          m_parent.GetComponent<CardSlotPopup>().cardDragUI.StartDrag(0.75f);
          m_parent.GetComponent<CardSlotPopup>().StartDragDeleteMode(m_card.ucsn, m_slotNumber);
          m_parent.GetComponent<CardSlotPopup>().StartDragInsertMode(m_card.ucsn, m_slotNumber);
        }
      }
    }
  }

  /// <summary>
  /// A press loads the card into the drag UI at the current position. A release after a started
  /// drag restores the thumbnail, ends the popup's drag modes and resets the counter for the next
  /// drag.
  /// </summary>
  private void OnDragPress(GameObject go, bool isPress)
  {
    if (m_card == null || m_parent.GetComponent<CardSlotPopup>().isCardListMode == false) return;

    if (isPress)
    {
      m_parent.GetComponent<CardSlotPopup>().cardDragUI.SetCard(m_card, infoManager.infoCardMap[m_card.icsn], CardDragUI.GetPosition());
    }
    
    if (!isPress && m_dragStart)
    {
      go.GetComponent<CardThumbnailUI>().SetDragMode(false);
      go.GetComponent<CardThumbnailUI>().longClickEnable = true;
      m_parent.GetComponent<CardSlotPopup>().StopDragDeleteMode();
      m_parent.GetComponent<CardSlotPopup>().StopDragInsertMode();
      m_dragFactor = 0;
      m_dragStart = false;
    }
  }

  public void InsertAvailable(bool isShow)
  {

  }

  public void PlayEquipAni()
  {
    // The line tween always replays. A matching attribute also restarts the equip effect and shows
    // the HP bonus, for example "+10%". A mismatch plays the alpha tween instead.
    m_cardLineEff.SetActive(true);
    m_cardLineEff.GetComponentInChildren<TweenPosition>().Reset();
    m_cardLineEff.GetComponentInChildren<TweenPosition>().Play(true);

    if (m_card != null && infoManager.infoCardMap[m_card.icsn].attrtype == m_ihcs.attrtype)
    {
      // Turning the effect off and then on restarts it even when it is already active.
      m_attrEquipEff[m_effIndex].SetActive(false);
      m_attrEquipEff[m_effIndex].SetActive(true);

      m_slotBuffEffLabel.text = "+" + m_ihcs.slot_attr_addhp_ratio.ToString() + "%";
      m_slotBuffEff.SetActive(true);
      foreach (var item in m_slotBuffEff.GetComponentsInChildren<UITweener>())
      {
        item.Reset();
        item.Play(true);
      }
    }
    else
    {
      m_equipCardAni.SetActive(true);
      m_equipCardAni.GetComponentInChildren<TweenAlpha>().Reset();
      m_equipCardAni.GetComponentInChildren<TweenAlpha>().Play(true);
    }
    // After one second only the line and equip animations are hidden. The slot buff object is left
    // to its own tweens.
    SetTimeout(1f, () =>
    {
      m_cardLineEff.SetActive(false);
      m_equipCardAni.SetActive(false);
    });
  }

  public void RefreshCard()
  {
    // Redraws the thumbnail from the current m_card without changing the frame or effects.
    m_cardUI.SetData(m_card);
  }

  private void TutorialClickSlot()
  {
    // The tutorial path clears the screen and pauses the tutorial, then runs the normal click
    // logic on this slot.
    tutorialManager.ClearScreen();
    tutorialManager.TutorialStartPause();
    OnClickSlot(gameObject);
  }
}
