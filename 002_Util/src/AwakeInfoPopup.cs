////////////////////////////////////////
//
// AwakeInfoPopup.cs
//	
// 覚醒説明ポップアップ
// 
// 2014/09/18
//
////////////////////////////////////////
using UnityEngine;

/// <summary>
/// 覚醒説明ポップアップClass
/// </summary>
public class AwakeInfoPopup : PopupObject {

	[SerializeField] private UnityEngine.GameObject m_closeBtn;
	/// <summary>
	/// Three slots, one per awakening step. Each slot is the parent of the card prefab made in
	/// ShowCard and also a click target, which is mapped back to its step by its array position.
	/// </summary>
	[SerializeField] private UnityEngine.GameObject[] m_cardUIPosition = new GameObject[3];
	[SerializeField] private UISprite[] m_skillSprite = new UISprite[3];
	[SerializeField] private UILabel[] m_skillNameLabel = new UILabel[3];
	[SerializeField] private UILabel[] m_skillDescLabel = new UILabel[3];
	/// <summary>
	/// The array position plus one becomes the list type passed to MCardListPopup, so the first
	/// button sends 1 and the second sends 2.
	/// </summary>
	[SerializeField] private UnityEngine.GameObject[] m_showMCardBtn = new UnityEngine.GameObject[2];
	
	private Info.InfoCardAwakening m_ica = null;
	/// <summary>
	/// ShowCard fills this lazily and reuses the entries when the popup is filled again.
	/// </summary>
	private CardUI[] m_cardUI = new CardUI[3];
	private float CARD_SCALE = 0.4f;
	/// <summary>
	/// This is the card the caller was already showing, so clicking that card's own step only
	/// closes the popup.
	/// </summary>
	private int m_currentIcsn;
	/// <summary>
	/// The parent must carry a CardInfoPopup, which OnClickCardUI asks to switch cards.
	/// </summary>
	private GameObject m_parent;

	/// <summary>
	/// Awakes this instance.
	/// </summary>
	private void Awake()
	{
	    AddOnClick( m_closeBtn, OnClickClose );
	    AddOnClick( m_showMCardBtn[0], OnClickShowMCard );
	    AddOnClick( m_showMCardBtn[1], OnClickShowMCard );
	    AddOnClick( m_cardUIPosition[0], OnClickCardUI );
	    AddOnClick( m_cardUIPosition[1], OnClickCardUI );
	    AddOnClick( m_cardUIPosition[2], OnClickCardUI );
		ShowPopup();
	}
	
	/// <summary>
	/// オンクリックClose
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup (gameObject);
	}

	/// <summary>
	/// カードのクリックイベント
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickCardUI(GameObject go)
	{
		int cardicsn = 0;
		// The slot's position picks the step: 0, 1 and 2 map to step1, step2 and step3. m_ica must
		// already have been set by ShowAwakeInfo.
		int index = System.Array.IndexOf (m_cardUIPosition, go);
		if (index == 0) 
			cardicsn = m_ica.step1_icsn;
		else if (index == 1) 
			cardicsn = m_ica.step2_icsn;
		else if (index == 2) 
			cardicsn = m_ica.step3_icsn;
		
		// The parent popup is only asked to switch when a different step was clicked. In both
		// cases this popup then closes.
		if (cardicsn != m_currentIcsn) 
		{
			m_parent.GetComponent<CardInfoPopup> ().ShowCardInfo (cardicsn);
		}
		
		popupManager.DestroyPopup (gameObject);
	}
	
	/// <summary>
	/// MCardクリックイベント
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickShowMCard(GameObject go)
	{
		int type = System.Array.IndexOf (m_showMCardBtn, go) + 1;
		GameObject popup = popupManager.Show(PopupManager.Popup.Card_MCardList);
		popup.GetComponent<MCardListPopup>().ShowMCardList (m_ica.icasn, type);
	}

	/// <summary>
	/// 覚醒説明表示
	/// </summary>
	/// <param name="icasn">Icasn.</param>
	/// <param name="icsn">Icsn.</param>
	public void ShowAwakeInfo(int icasn, int icsn, GameObject parent)
	{
		// If the awakening entry is null, it stops with nothing shown. Otherwise it stores the
		// caller context and fills all three slots.
		m_ica = infoManager.infoCardAwakeningMap [icasn];
		if(m_ica == null)
		{
			return;
		}

		m_currentIcsn = icsn; 
		m_parent = parent;
		
		ShowCard(0,m_ica.step1_icsn);
		ShowCard(1,m_ica.step2_icsn);
		ShowCard(2,m_ica.step3_icsn);
	}

	/// <summary>
	/// カード表示
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="icsn">Icsn.</param>
	void ShowCard(int index, int icsn)
	{
		Info.InfoCard ic = infoManager.infoCardMap[icsn];
		if(ic == null)
		{
			return;
		}
		
		// The card prefab is built once per slot at CARD_SCALE and reused afterwards.
		if(m_cardUI[index] == null)
		{
			m_cardUI[index] = PrefabManager.LoadPrefab(m_cardUIPosition[index], PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
			m_cardUI[index].InitCardUI(CARD_SCALE, "AwakeInfoCardUI" + index); 
		}
		
		// The card is built from its info at maximum level, not from the player's own copy.
		m_cardUI[index].SetCardUI(Util.CardUtil.CreateCardByInfoSNMaxLv(ic.icsn), true);
		
		Info.InfoSkill skillInfo = infoManager.infoSkillMap[ic.issn];
		if(skillInfo != null)
		{
			// A category outside these four leaves the slot's previous icon in place.
			if(skillInfo.skillCat == Enum.CardSkillCategory.Offense)
			{
				m_skillSprite[index].spriteName = "card_thumb_skill_atk";
			}
			else if(skillInfo.skillCat == Enum.CardSkillCategory.Defence)
			{
				m_skillSprite[index].spriteName = "card_thumb_skill_def";
			}
			else if(skillInfo.skillCat == Enum.CardSkillCategory.Heal)
			{
				m_skillSprite[index].spriteName = "card_thumb_skill_heal";
			}
			else if(skillInfo.skillCat == Enum.CardSkillCategory.Support)
			{
				m_skillSprite[index].spriteName = "card_thumb_skill_sup";
			}

			m_skillNameLabel[index].text = Util.SkillUtil.GetSkillName(skillInfo);
			m_skillDescLabel[index].text = Util.SkillUtil.GetSkillDescription(skillInfo);
		}
	}
	
}
