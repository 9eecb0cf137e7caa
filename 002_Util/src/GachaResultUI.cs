/*
 * Shows one card from a cash, FP or ticket draw, or from an evolution, with buttons that depend on
 * which. Each of the three SetResult overloads stores the card, the parent popup and a ResultType,
 * then fills the title, stats and skill panel, and SetButtons switches on the buttons for that
 * type. ShowResult plays the fade-in, star and attribute effects and the reveal.
 * MoveToNormalPosition then slides the card aside, shows the result box and hides m_cover; except
 * for Evolution_First, it also enables the BoxCollider that gates shortcut close. Confirm buttons
 * destroy the popup and start the achievement banner, while draw-again and retry buttons hand this
 * popup to the calling UI instead.
 */
using UnityEngine;
using Enum;
using Util;
using Info;
using Data;

public class GachaResultUI : CardResultUIObj
{
	[SerializeField] private GameObject m_cashGachaBtn;
	[SerializeField] private UILabel m_cashBtnLabel;
	[SerializeField] private GameObject m_cashBadgeObj;
	[SerializeField] private UILabel m_cashBadgeLabel;
	[SerializeField] private GameObject m_fpGachaBtn;
	[SerializeField] private GameObject m_fpBadgeObj;
	[SerializeField] private UILabel m_fpBadgeLabel;
	[SerializeField] private GameObject m_confirmCenterBtn;
	[SerializeField] private GameObject m_confirmRightBtn;
	[SerializeField] private GameObject m_evolRetryBtn;
	[SerializeField] private UILabel m_evolRetryLabel;
	[SerializeField] private GameObject m_resultObj;
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private GameObject m_skillObj;
	[SerializeField] private UILabel m_skillNameLabel;
	[SerializeField] private UISprite m_skillIconSprite;
	[SerializeField] private UILabel m_skillDescLabel;
	[SerializeField] private GameObject m_noSkillObj;
	[SerializeField] private GameObject m_cover;

	/// <summary>
	/// The gacha or evolution UI that opened this panel. The ticket overload doesn't set it, and a
	/// ticket result shows only the centre confirm button, which doesn't use it.
	/// </summary>
	private GameObject m_parentUI;
	private ResultType m_resultType;

	/// <summary>
	/// Set only by the cash/FP overload. It chooses tickets over cash for the draw-again label, the
	/// availability check and the count badge.
	/// </summary>
	private bool m_isCashTicket;
	
	public enum ResultType
	{
		None,
		CashGacha,       // 캐쉬 가챠 1회
		FPGacha,         // FP 가챠 1회
		TicketGacha,
		Evolution_First, // 진화1회차
		Evolution_Second // 진화 2회차
	}
	
	void Awake()
	{
		base.Awake();

		m_skillObj.SetActive(false);
		m_noSkillObj.SetActive(false);
		m_resultObj.SetActive(false);
		// Every button starts hidden, and SetButtons switches on only those for the current type.
		m_cashGachaBtn.SetActive(false);
		m_cashBadgeObj.SetActive(false);
		m_fpGachaBtn.SetActive(false);
		m_confirmCenterBtn.SetActive(false);
		m_confirmRightBtn.SetActive(false);
		m_evolRetryBtn.SetActive(false);

		// The panel itself gets no click handler; only the confirm buttons close it.
		AddOnClick(m_evolRetryBtn, OnClickRetry);
		AddOnClick(m_confirmCenterBtn, OnClickAnywhere);
		AddOnClick(m_confirmRightBtn, OnClickAnywhere);
		AddOnClick(m_cashGachaBtn, OnClickCashGacha);
		AddOnClick(m_fpGachaBtn, OnClickFpGacha);

		// m_cover stays on until MoveToNormalPosition turns it off at the end of the reveal.
		m_cover.SetActive(true);
	}
	void OnClickAnywhere(GameObject go)
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
		// The banner is started here because CardResultPopup.OnDestroy skips it for this panel.
		uiManager.achievementUI.StartShowingBanner();
		popupManager.DestroyPopup(m_parent);
	}

	public override void OnClickShortcutClose()
	{
		if (gameObject.GetComponent<BoxCollider>().enabled)
		{
			OnClickAnywhere(gameObject);
		}
	}

	void OnClickCashGacha(GameObject go)
	{
		// This panel doesn't close itself; the popup is handed to GachaMainUI through SetPrevPopup
		// before the next draw starts.
		m_parentUI.GetComponent<GachaMainUI>().SetPrevPopup(m_parent);
		m_parentUI.GetComponent<GachaMainUI>().OnGachaOneMore();
	}

	void OnClickFpGacha(GameObject go)
	{
		m_parentUI.GetComponent<GachaMainUI>().SetPrevPopup(m_parent);
		m_parentUI.GetComponent<GachaMainUI>().OnGachaFP();
	}

	void OnClickRetry(GameObject go)
	{
		// Passes the popup and the new card's ucsn, and leaves closing to CardEvolutionUI.
		m_parentUI.GetComponent<CardEvolutionUI>().RetryEvol(m_parent, m_newCardData.ucsn);
	}

	public void SetResult(Card newCard, GameObject gachaUI, GameObject parent, bool isCash, bool isTicket)
    {
        m_parent = parent;
		m_parentUI = gachaUI;

        m_newCardData = newCard;

		if (isCash)
        {
            m_resultType = ResultType.CashGacha;
        }
        else
        {
            m_resultType = ResultType.FPGacha;
        }

        m_isCashTicket = isTicket;

        SetCardUIPosition(CARD_UI_ZERO_POSITION, 0.75f);
        m_cardUI.SetCardUI(m_newCardData, false, true);

        SetTitle();
        SetStats();
        SetButtons();
	}

	public void SetResult(Card newCard, bool isFirst, GameObject strengthenUI, GameObject parent)
    {
        m_newCardData = newCard;
        m_parent = parent;
		m_parentUI = strengthenUI;

		if (isFirst)
		{
			m_resultType = ResultType.Evolution_First;
		}
		else
		{
			m_resultType = ResultType.Evolution_Second;
		}

        SetCardUIPosition(CARD_UI_ZERO_POSITION, 0.75f);
        m_cardUI.SetCardUI(m_newCardData, false, true);

        SetTitle();
        SetStats();
		SetButtons();		
	}

    public void SetResult(Card newCard, ResultType resultType, GameObject parent)
    {
        m_parent = parent;
        m_newCardData = newCard;
        m_resultType = resultType;

		SetCardUIPosition(CARD_UI_ZERO_POSITION, 0.75f);
		m_cardUI.SetCardUI(m_newCardData, false, true);

        SetTitle();
        SetStats();
		SetButtons();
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

	public void SetButtons()
    {
        if (m_resultType == ResultType.CashGacha)
        {
            m_cashGachaBtn.SetActive(true);
            m_confirmRightBtn.SetActive(true);
			
			m_cashBtnLabel.text = m_isCashTicket
				? GetScript("CARD_RESULT_GACHA_TICKET_AGAIN")
				: FormatScript("CARD_RESULT_GACHA_CASH_AGAIN", infoManager.infoGachaMap[1].onemore_price.ToString());

			// Only a ticket draw with no ticket left disables the button. A cash draw stays
			// clickable even when cash is short; only its badge is hidden.
			if (!CheckCash() && m_isCashTicket)
			{
				m_cashGachaBtn.GetComponent<UIImageButton>().isEnabled = false;
				m_cashBadgeObj.SetActive(false);
			}
			else
			{
				m_cashBadgeObj.SetActive(CheckCash());
				// Example: 350 cash against an again price of 100 gives a badge of 3, by integer
				// division.
				m_cashBadgeLabel.text = FormatScript("COMMON_UNIT_COUNT2", GetRemainCashCnt().ToString("N0"));
			}
        }
        else if (m_resultType == ResultType.FPGacha)
        {
            m_fpGachaBtn.SetActive(true);
            m_confirmRightBtn.SetActive(true);

            // CheckFP also passes on the first draw of the day, so the button can be enabled with
            // a badge count of 0, for example with fp 50 against a price of 100.
            if (!CheckFP())
            {
                m_fpGachaBtn.GetComponent<UIImageButton>().isEnabled = false;
                m_fpBadgeObj.SetActive(false);
            }
            else
            {
                // Neither this branch nor Awake switches m_fpBadgeObj on, so its visibility here
                // comes from the prefab.
                m_fpBadgeLabel.text = FormatScript("COMMON_UNIT_COUNT2", GetRemainFpCnt().ToString("N0"));                
            }
        }
        else if (m_resultType == ResultType.TicketGacha)
        {
            m_confirmCenterBtn.SetActive(true);
        }
        else if (m_resultType == ResultType.Evolution_First)
        {
			m_confirmRightBtn.SetActive(true);
			m_evolRetryBtn.SetActive(true);
			m_evolRetryLabel.text = FormatScript("CARD_RESULT_EVOL_REDO", infoManager.infoGame.compose_evol_redo_cash.ToString());
        }
        else if (m_resultType == ResultType.Evolution_Second)
        {
			m_confirmCenterBtn.SetActive(true);
        }
    }

	private bool CheckCash()
	{
		if (m_isCashTicket)
			return ItemShopUtil.GetItemCount(1) > 0;

		return dataManager.myUser.cash >= infoManager.infoGachaMap[1].onemore_price;
	}

	private int GetRemainCashCnt()
	{
		if (m_isCashTicket)
			return ItemShopUtil.GetItemCount(1);

		return dataManager.myUser.cash / infoManager.infoGachaMap[1].onemore_price;
	}

	private bool CheckFP()
	{
		// When TimeUtil.IsDailyFirst reports true for last_igsn3_time, a draw is allowed whatever
		// the fp balance.
		if (TimeUtil.IsDailyFirst(dataManager.myGacha.last_igsn3_time)) return true; 
		if (dataManager.myUser.fp >= GachaUtil.GetFPGachaPrice()) return true;
		return false;
	}

	private int GetRemainFpCnt()
	{
		return dataManager.myUser.fp / GachaUtil.GetFPGachaPrice();
	}

	public override void ShowResult()
	{
		m_cardUI.FadeInCard(0.5f);

		float delay = 0.0f;
		// Example with a star effect lasting 1.2s: the attribute effect starts at 0.5s, the reveal
		// at 1.7s and the move at 3.5s, and the cover goes off at 4.1s.
		SetTimeout(0.5f, delegate 
		{
			delay = m_cardUI.ShowStarEffect();
			SetTimeout(0.0f, delegate { m_cardUI.ShowAttrEffect(); });
			SetTimeout(delay, delegate { m_cardUI.RevealCard(); });
			SetTimeout(delay + 1.8f, delegate { MoveToNormalPosition(); });
		});
	}

	private void MoveToNormalPosition()
	{
        float moveDuration = 0.3f;
		MoveCardUI(m_cardUIPosition.localPosition, moveDuration);
		ShowResultBox(m_resultObj, 0.1f, moveDuration);

        SetTimeout(moveDuration + 0.3f, delegate
		{
			// Evolution_First leaves the collider untouched, so shortcut close there depends on
			// the collider's state from the prefab; the retry and confirm buttons still work.
			if (m_resultType != ResultType.Evolution_First)
			{
				gameObject.GetComponent<BoxCollider>().enabled = true;
			}

			m_cover.SetActive(false);

			// Ends the tutorial pause for Step0_2 once the result is fully shown.
			tutorialManager.TutorialEndPause(new TutorialManager.State[] {TutorialManager.State.Step0_2});
		});
	}

	private void TutorialClose()
	{
		// Clears the tutorial screen first, then closes the same way a confirm click does.
		tutorialManager.ClearScreen();
		OnClickAnywhere(gameObject);
	}
}
