/*
 * Shows an awakening result. The card first appears as it was before awakening, then an awaken
 * effect plays and the card is redrawn as its awakened form under a title effect. SetResult must
 * run before ShowResult, because it stores both cards, creates the card view and fills the title,
 * stats and skill panel from the new card. ShowResult chains timed steps that end in
 * MoveToNormalPosition, which slides the card aside, reveals the result box and only then enables
 * the BoxCollider that gates both click-to-close and shortcut close.
 */
using UnityEngine;
using Enum;
using Util;
using Data;
using Info;

public class AwakeResultUI : CardResultUIObj
{
	[SerializeField] private GameObject m_titleObj;
	[SerializeField] private GameObject m_titleEffect;
	[SerializeField] private GameObject m_resultObj;
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private GameObject m_skillObj;
	[SerializeField] private UILabel m_skillNameLabel;
	[SerializeField] private UISprite m_skillIconSprite;
	[SerializeField] private UILabel m_skillDescLabel;
	[SerializeField] private GameObject m_noSkillObj;

	void Awake()
	{
		base.Awake();

		m_skillObj.SetActive(false);
		m_noSkillObj.SetActive(false);
		m_resultObj.SetActive(false);
		m_titleObj.SetActive(false);

		// The collider stays off during the animation, so neither a click nor the shortcut can
		// close the popup partway through the sequence.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		AddOnClick(gameObject, OnClickAnywhere);
	}
		
	void OnClickAnywhere(GameObject go)
	{
		// m_parent is the popup object passed to SetResult, so this destroys the whole popup and
		// not just this panel.
		popupManager.DestroyPopup(m_parent);
	}

	public override void OnClickShortcutClose()
	{
		if (gameObject.GetComponent<BoxCollider>().enabled)
		{
			OnClickAnywhere(gameObject);
		}
	}

	public void SetResult(Card oldCard, Card newCard, GameObject parent)
    {
        m_parent = parent;

        m_oldCardData = oldCard;
        m_newCardData = newCard;

        // The card starts at the centre position; MoveToNormalPosition later moves it to
        // m_cardUIPosition.
        SetCardUIPosition(CARD_UI_ZERO_POSITION, 0.75f);
        // The old card is shown first, and ShowResult swaps in m_newCardData after the awaken
        // effect.
        m_cardUI.SetCardUI(m_oldCardData, false);

        SetTitle();
		SetStats();
	}

	private void SetTitle()
	{		
		InfoCard cardInfo = infoManager.infoCardMap[m_newCardData.icsn];
		m_titleLabel.text = FormatScript("CARD_RESULT_GACHA_RARITY", cardInfo.rarity);
	}

	private void SetStats()
	{
		SetNewStats();

		InfoCard newCardInfo = infoManager.infoCardMap[m_newCardData.icsn];

		// A positive issn selects the skill panel; otherwise the no-skill panel is shown. If the
		// skill type matches none of the four categories, the icon keeps whatever sprite it
		// already had.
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

		// Delays inside this callback count from when it runs. Example with an effect length of
		// 1.0s: the card swap and title come at 1.8s, the title fades out from 3.3s, the card
		// moves at 3.8s and the collider is enabled at 4.4s.
		SetTimeout(ySpeed + 0.3f, delegate
		{
			float effDelay = m_cardUI.ShowAwakeEff();
			audioManager.PlaySE(AudioManager.SE_SOUND.sfx_awakening);
			SetTimeout(effDelay, delegate
			{
				m_cardUI.SetCardUI(m_newCardData, true);
			});

			SetTimeout(effDelay, delegate
			{
				m_titleObj.SetActive(true);
                PrefabManager.LoadUIEffect(m_titleEffect, PrefabManager.UIEffect.Card_Result_CardResultTitleEffect);
			});

			SetTimeout(effDelay + 1.5f, () => TweenAlphaChildren(m_titleObj, 0.8f, 0.0f, UITweener.Method.Linear, true));

			SetTimeout(effDelay + 1.5f + 0.5f, delegate
			{
				MoveToNormalPosition();
			});
		});
	}

	private void MoveToNormalPosition()
	{
		float moveDuration = 0.3f;
		MoveCardUI(m_cardUIPosition.localPosition, moveDuration);
		ShowResultBox(m_resultObj, 0.1f, moveDuration);

		// Closing is allowed only after the 0.3s move plus a further 0.3s.
		SetTimeout(moveDuration + 0.3f, delegate
		{
			gameObject.GetComponent<BoxCollider>().enabled = true;
		});
	}
}
