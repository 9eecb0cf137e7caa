/*
 * Shows a list of drawn cards one at a time in a single panel. SetResult shows the first card, and
 * ShowResult fades it in, reveals the result box and then enables the BoxCollider. Each click
 * while the collider is on advances m_currIndex: a remaining card is swapped in after a short
 * fade, and the click after the last card destroys the popup. The collider is switched off on
 * every click and back on after each transition, so a fast double click can't skip a card.
 */
using System.Collections.Generic;
using UnityEngine;
using Enum;
using Util;
using Info;
using Data;

public class GachaBundleResultUI : CardResultUIObj
{
	[SerializeField] private GameObject m_resultObj;
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private GameObject m_skillObj;
	[SerializeField] private UILabel m_skillNameLabel;
	[SerializeField] private UISprite m_skillIconSprite;
	[SerializeField] private UILabel m_skillDescLabel;
	[SerializeField] private GameObject m_noSkillObj;

	private List<Card> m_cardList;
	/// <summary>
	/// Index of the card on screen; it starts at 0, matching the m_cardList[0] that SetResult
	/// shows.
	/// </summary>
	private int m_currIndex;

	void Awake()
	{
		base.Awake();

		m_skillObj.SetActive(false);
		m_noSkillObj.SetActive(false);
		m_resultObj.SetActive(false);

		gameObject.GetComponent<BoxCollider>().enabled = false;
		AddOnClick(gameObject, OnClickAnywhere);
	}
		
	public void SetResult(List<Card> cardList, GameObject parent)
    {
        m_parent = parent;

		m_cardList = cardList;
        // An empty list throws here, since the first card is read without a check.
        m_newCardData = m_cardList[0];

        // Unlike the single-card panels, the card starts at its final position and never moves.
        SetCardUIPosition(m_cardUIPosition.localPosition, 0.75f);
        m_cardUI.SetCardUI(m_newCardData, false);

        SetTitle();
		SetStats();
	}

	private void SetTitle()
	{		
		m_titleLabel.text = FormatScript("CARD_RESULT_GACHA_RARITY", infoManager.infoCardMap[m_newCardData.icsn].rarity.ToString());
	}

	private void SetStats()
	{
		SetNewStats();

		if (m_newCardData.issn > 0)
		{
			m_skillObj.SetActive(true);
			m_noSkillObj.SetActive(false);

			if (CardUtil.GetSkillType(m_newCardData) == CardSkillCategory.Offense)         m_skillIconSprite.spriteName = "card_thumb_skill_atk";
			else if (CardUtil.GetSkillType(m_newCardData) == CardSkillCategory.Defence)   m_skillIconSprite.spriteName = "card_thumb_skill_def";
			else if (CardUtil.GetSkillType(m_newCardData) == CardSkillCategory.Heal)      m_skillIconSprite.spriteName = "card_thumb_skill_heal";
			else if (CardUtil.GetSkillType(m_newCardData) == CardSkillCategory.Support)   m_skillIconSprite.spriteName = "card_thumb_skill_sup";

			m_skillNameLabel.text = CardUtil.GetSkillName(m_newCardData);
			m_skillDescLabel.text = CardUtil.GetSkillDescription(m_newCardData);
		}
		else
		{
			m_skillObj.SetActive(false);
			m_noSkillObj.SetActive(true);
		}
	}

	public override void ShowResult()
	{
		float ySpeed = 0.5f;
		m_cardUI.FadeInCard(ySpeed);
        // The box appears after 0.3s and fades in over the remaining 0.2s, so it finishes as the
        // card's 0.5s fade-in ends.
        ShowResultBox(m_resultObj, 0.3f, ySpeed - 0.3f);

		SetTimeout(ySpeed, delegate {
			gameObject.GetComponent<BoxCollider>().enabled = true;
		});

        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_getcard);
	}

	void OnClickAnywhere(GameObject go)
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;

		// With three cards, the first two clicks move the index to 1 and 2 and show those cards;
		// the third click makes it 3, which equals Count, and closes the popup.
		m_currIndex++;

        if (m_currIndex < m_cardList.Count)
        {
            ShowNextCard();
        }
		else
        {
			popupManager.DestroyPopup(m_parent);
        }
	}

	public override void OnClickShortcutClose()
	{
		if (gameObject.GetComponent<BoxCollider>().enabled)
		{
			OnClickAnywhere(gameObject);
		}
	}

	void ShowNextCard()
	{
		m_newCardData = m_cardList[m_currIndex];

		float fadeDuration = 0.1f;
		m_cardUI.FadeOutCard(fadeDuration);

		SetTimeout(fadeDuration, delegate {

            audioManager.PlaySE(AudioManager.SE_SOUND.sfx_getcard);

			// The old view is destroyed and nulled so that SetCardUIPosition builds a fresh one
			// for the next card.
			Destroy(m_cardUI.gameObject);
			m_cardUI = null;

			SetCardUIPosition(m_cardUIPosition.localPosition, 0.75f);

			// The title, stat labels and skill panel are refreshed in place, and the result box
			// stays visible between cards.
			SetTitle();			
			SetStats();

			m_cardUI.SetCardUI(m_newCardData, fadeDuration);

			SetTimeout(fadeDuration, delegate {
				gameObject.GetComponent<BoxCollider>().enabled = true;
			});

		});
	}
}
