/*
 * Fills a card-style loading panel from a loading record and returns the texture names it used.
 * When the record points at a card, it builds a reusable card view and shows the card's level,
 * attack, hit points, skill name and description. It then shows a random loading tip in every
 * case.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using UnityEngine;

public class CardLoadingUI : BaseBehaviour
{
	#region serialize fields
	[SerializeField]
	private GameObject m_cardUIPosition = null;
	
	[SerializeField]
	private UILabel m_cardLvLabel = null;
	
	[SerializeField]
	private UILabel m_cardAtkLabel = null;
	
	[SerializeField]
	private UILabel m_cardHpLabel = null;
	
	
	[SerializeField]
	private UILabel m_cardSkillNameLabel = null;
	
	[SerializeField]
	private UILabel m_cardSkillDescLabel = null;
	
	[SerializeField]
	private UILabel m_tipLabel = null;

	#endregion

	private CardUI m_cardUI;

	public List<string> SetLoading(Info.InfoLoading infoLoading)
	{
		List<string> textureNameList = new List<string>();
		
		// Only records with icsn of at least 1000 take the card path. For any other record, the
		// returned list stays empty and only the tip is set.
		if (infoLoading && infoLoading.icsn >= 1000)
		{
			int cardIsn = infoLoading.icsn;
			var infoCard = infoManager.infoCardMap[cardIsn];
			
			if (infoCard)
			{
				// The card view is loaded from the prefab once, then reused and refreshed on later
				// calls.
				if (m_cardUI == null)
				{
					m_cardUI = PrefabManager.LoadPrefab(m_cardUIPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
					m_cardUI.InitCardUI(0.7f, "InfoCardUI");
				}
				
				m_cardUI.SetActive(true);
				
				var card = Util.CardUtil.CreateCardByInfoSNMaxLv(cardIsn);
				
				m_cardUI.SetCardUI(card, 0.3f);
				textureNameList.Add(infoCard.filename);
				
				int cardLv = Util.CardUtil.GetMaxLevel(infoCard);
				SetLabelText(m_cardLvLabel, cardLv);
				
				SetLabelText(m_cardAtkLabel, infoCard.atk_max);
				SetLabelText(m_cardHpLabel, infoCard.hp_max);
				
				var infoSkill = infoManager.infoSkillMap[infoCard.issn];
				if (infoSkill)
				{
					// The skill name is prefixed with a color script looked up by an upper-cased
					// key built from the card's attribute type.
					string attrScript = "COMMON_ATTR_COLOR_" + infoCard.attrtype;

					string attrColorScript = GetScript(attrScript.ToUpper());
					SetLabelText_new(m_cardSkillNameLabel, attrColorScript + Util.SkillUtil.GetSkillName(infoSkill), infoSkill.GetSource_name());
				}
				else
				{
					SetLabelText(m_cardSkillNameLabel, GetScript(Script.COMMON_NONE));
				}
				
				SetLabelText_new(m_cardSkillDescLabel, infoLoading.description, infoLoading.GetSource_description());
			}
		}

		
		var tipList = infoManager.infoTipMap.Values.Where(tip => tip.loading);
		// With no tips flagged for loading, Range(0, 0) returns 0 and ElementAtOrDefault yields
		// the default, so the tip label keeps its old text.
		int randomTip = UnityEngine.Random.Range(0, tipList.Count());
		
		var infoTip = tipList.ElementAtOrDefault(randomTip);
		if(infoTip)
		{
			string tipDesc = infoTip ? infoTip.tipText : string.Empty;
			SetLabelText(m_tipLabel, tipDesc);
		}

		return textureNameList;
	}
}
