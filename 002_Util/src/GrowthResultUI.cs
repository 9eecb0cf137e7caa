/*
 * Plays the result of a card growth as a timed sequence, then waits for a tap to close. SetResult
 * must run first: it stores the old and final cards, fills the stats, sets up the exp bar and the
 * daily buff label. ShowResult then chains steps through SetTimeout: the sound, then
 * ShowBigSuccess or ShowSuccess, then MoveToNormalPosition, then ShowGrowthAni. The exp bar calls
 * back SetExpLabel, OnLevelUp for each level gained and OnFinishAni at the end. m_isPlayingResult
 * is the shared flag that decides whether a tap skips the bar animation or closes the popup, and
 * whether Update releases the tutorial pause.
 */
using System;
using Data;
using Info;
using Msg.Card;
using UnityEngine;
using Util;

public class GrowthResultUI : CardResultUIObj
{
	[SerializeField]
	private GameObject m_resultObj;

	[SerializeField]
	private GameObject m_titleObj;

	[SerializeField]
	private GameObject m_bigSuccessMark;

	[SerializeField]
	private ExpBarCtrl m_expSlider;

	[SerializeField]
	private UILabel m_expRatioLabel;

	[SerializeField]
	private GameObject m_levelUpEffectPosition;

	[SerializeField]
	private GameObject m_bigSuccessAni;

	[SerializeField]
	private GameObject m_dailyBuff;

	[SerializeField]
	private UILabel m_dailyBuffLabel;

	[SerializeField]
	private UILabel m_maxGrowthHelpLabel;

	[SerializeField]
	private GameObject m_masterMark;

	[SerializeField]
	private GameObject m_masterText;

	private bool m_isBigSuccess;

	/// <summary>
	/// Starts true so that a tap before OnFinishAni only force-finishes the exp bar instead of
	/// closing the popup.
	/// </summary>
	private bool m_isPlayingResult = true;

	private Card m_realNewCardData;

	/// <summary>
	/// When true, a tap after the result has finished does not close the popup.
	/// </summary>
	private bool m_isPlayingLevelUp;

	private void Awake()
	{
		base.Awake();
		m_resultObj.SetActive(false);
		m_bigSuccessAni.SetActive(false);
		m_bigSuccessMark.SetActive(false);
		m_maxGrowthHelpLabel.text = string.Empty;
		m_masterMark.SetActive(false);
		m_masterText.SetActive(false);
		BaseBehaviour.AddOnClick(base.gameObject, OnClickAnywhere);
		// Taps do nothing until ShowGrowthAni enables this collider, so the intro effects cannot
		// be skipped.
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	private void Update()
	{
		// Once the result has finished while the tutorial is paused, this restores the cover and
		// ends the pause at Step0_2.
		if (!m_isPlayingResult && BaseBehaviour.tutorialManager.pause)
		{
			BaseBehaviour.tutorialManager.EnableCover();
			BaseBehaviour.tutorialManager.TutorialEndPause(TutorialManager.State.Step0_2);
		}
	}

	public void SetResult(Card oldCard, Card newCard, bool isBigSuccess, GameObject parent)
	{
		m_parent = parent;
		m_oldCardData = oldCard;
		// The displayed card starts at the old card, and OnLevelUp steps it up toward
		// m_realNewCardData, so the stats rise in stages.
		m_newCardData = oldCard;
		m_realNewCardData = newCard;
		m_isBigSuccess = isBigSuccess;
		SetOldStats();
		SetNewStats();
		m_expSlider.InitCardExp(m_oldCardData, SetExpLabel, null, OnLevelUp, OnFinishAni);
		m_bigSuccessMark.SetActive(m_isBigSuccess);
		if (!m_isBigSuccess)
		{
			m_titleObj.transform.localPosition += new Vector3(-34f, 0f);
		}
		if (m_isBigSuccess)
		{
			PrefabManager.LoadUIEffectLoop(m_bigSuccessMark.gameObject, PrefabManager.UIEffect.Common_BacklightSmallEffect);
		}
		m_dailyBuffLabel.text = string.Empty;
		// The label is set only when a week-buff entry matches today's server weekday, has code
		// CARD_EXP and matches the card's attribute. For any other attribute it stays empty, and
		// the buff object stays hidden.
		InfoCard infoCard = BaseBehaviour.infoManager.infoCardMap[newCard.icsn];
		if (infoCard != null)
		{
			foreach (InfoWeekBuffDetail value in BaseBehaviour.infoManager.infoWeekBuffDetailMap.Values)
			{
				if (value.weekday == (int)TimeUtil.GetServerNowDateTime().DayOfWeek && value.ccode == "CARD_EXP" && value.attrtype == (int)infoCard.attrtype)
				{
					if (infoCard.attrtype == AttrType.Earth)
					{
						m_dailyBuffLabel.text = BaseBehaviour.GetScript("COMPOSITION_DAILY_BUFF_MSG_EARTH");
					}
					else if (infoCard.attrtype == AttrType.Fire)
					{
						m_dailyBuffLabel.text = BaseBehaviour.GetScript("COMPOSITION_DAILY_BUFF_MSG_FIRE");
					}
					else if (infoCard.attrtype == AttrType.Air)
					{
						m_dailyBuffLabel.text = BaseBehaviour.GetScript("COMPOSITION_DAILY_BUFF_MSG_AIR");
					}
					else if (infoCard.attrtype == AttrType.Water)
					{
						m_dailyBuffLabel.text = BaseBehaviour.GetScript("COMPOSITION_DAILY_BUFF_MSG_WATER");
					}
				}
			}
		}
		m_dailyBuff.SetActive(!string.IsNullOrEmpty(m_dailyBuffLabel.text));
		SetCardUIPosition(CARD_UI_ZERO_POSITION, 0.7f);
		m_cardUI.SetCardUI(m_oldCardData, false);
	}

	private void SetExpLabel(float sliderValue)
	{
		// For example, a slider value of 0.456 becomes 45.6, which rounds to 46 and shows as
		// "46%".
		m_expRatioLabel.text = Mathf.RoundToInt(sliderValue * 100f).ToString() + "%";
	}

	public override void ShowResult()
	{
		float num = 0.5f;
		m_cardUI.FadeInCard(num);
		// The sound starts 0.15 s in, while the card is still fading in. The next step starts when
		// the 0.5 s fade ends.
		SetTimeout(num - 0.35f, delegate
		{
			if (m_isBigSuccess)
			{
				BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_strengthen_special);
			}
			else
			{
				BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_strengthen_1);
			}
		});
		SetTimeout(num, delegate
		{
			if (m_isBigSuccess)
			{
				ShowBigSuccess();
			}
			else
			{
				ShowSuccess();
			}
		});
	}

	private void ShowBigSuccess()
	{
		m_bigSuccessAni.SetActive(true);
		PrefabManager.LoadUIEffect(m_bigSuccessAni, PrefabManager.UIEffect.Card_Result_CardResultTitleEffect);
		PrefabManager.LoadUIEffectLoop(m_bigSuccessAni, PrefabManager.UIEffect.Common_FireworkEffect);
		PrefabManager.LoadUIEffect(m_bigSuccessAni, PrefabManager.UIEffect.Common_BacklightBigEffect);
		SetTimeout(0.8f, () => BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_firecracker));
		// After 2 s the effects fade out over 0.3 s, and the card moves only once that fade is
		// done.
		SetTimeout(2f, delegate
		{
			float num = 0.3f;
			BaseBehaviour.TweenAlphaChildren(m_bigSuccessAni, num, 0f);
			EffectUtil.FadeOutEffect(m_bigSuccessAni, num);
			SetTimeout(num, MoveToNormalPosition);
		});
	}

	private void ShowSuccess()
	{
		float _duration = 0.3f;
		SetTimeout(_duration, MoveToNormalPosition);
	}

	private void MoveToNormalPosition()
	{
		float num = 0.2f;
		MoveCardUI(m_cardUIPosition.localPosition, num);
		ShowResultBox(m_resultObj, 0.1f, num);
		// Growth starts after the 0.2 s move plus the 0.1 s box delay.
		SetTimeout(num + 0.1f, ShowGrowthAni);
	}

	private void ShowGrowthAni()
	{
		float time = 1.2f;
		m_isPlayingResult = true;
		base.gameObject.GetComponent<BoxCollider>().enabled = true;
		// The bar runs from the old card's exp to the final card at a constant speed over 1.2 s.
		m_expSlider.PlayCardExpAni(m_realNewCardData, ExpBarCtrl.SpeedType.CONST_SPEED, time);
		BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_strengthen_2_1);
	}

	private void OnLevelUp(bool isLevelUp)
	{
		BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_strengthen_2_2);
		PrefabManager.LoadUIEffect(m_levelUpEffectPosition, PrefabManager.UIEffect.Card_Result_CardLevelUpEffect);
		m_oldCardData = m_newCardData;
		// While the bar is playing, each callback adds one level. After it has finished, one call
		// jumps the rest of the way: a displayed level of 5 with a final level of 8 adds 3.
		if (m_isPlayingResult)
		{
			m_newCardData = CardUtil.ChangeCardLevel(m_newCardData, 1);
		}
		else
		{
			m_newCardData = CardUtil.ChangeCardLevel(m_newCardData, m_realNewCardData.level - m_newCardData.level);
		}
		m_cardUI.SetCardUI(m_newCardData, true);
		SetNewStatsAni();
	}

	private void SetNewStatsAni()
	{
		m_newLv.text = m_newCardData.level.ToString();
		m_newAtk.gameObject.AddComponent<NumberIncreaseCtrl>().Go(m_oldCardData.atk, m_newCardData.atk, 0.3f, true, string.Empty, string.Empty, base.gameObject);
		m_newHp.gameObject.AddComponent<NumberIncreaseCtrl>().Go(m_oldCardData.hp, m_newCardData.hp, 0.3f, true, string.Empty, string.Empty, base.gameObject);
	}

	private void OnFinishAni()
	{
		// After this, a tap closes the popup and Update can end the tutorial pause.
		m_isPlayingResult = false;
		SetGrowthHelp();
	}

	private void SetGrowthHelp()
	{
		// Help text appears only when the final card is at level_max. One of four messages is
		// chosen by awake state and max strengthen, and the master mark is added only when the
		// card is fully strengthened.
		if (m_realNewCardData.level >= m_realNewCardData.level_max)
		{
			if (CompositionUtil.IsAwakeCard(m_realNewCardData))
			{
				if (CardUtil.IsMaxStrengthen(m_realNewCardData))
				{
					m_maxGrowthHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_AWAKE_MAXLV");
				}
				else
				{
					m_maxGrowthHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAXLV_AWAKE_NOT_MAX_STRENG");
				}
			}
			else if (CardUtil.IsMaxStrengthen(m_realNewCardData))
			{
				m_maxGrowthHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_EVOL_MAXLV");
			}
			else
			{
				m_maxGrowthHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAXLV_EVOL_NOT_MAX_STRENG");
			}
			if (CardUtil.IsMaxStrengthen(m_realNewCardData))
			{
				m_masterMark.SetActive(true);
				m_masterText.SetActive(true);
			}
		}
	}

	private void OnClickAnywhere(GameObject go)
	{
		if (m_isPlayingResult)
		{
			m_expSlider.ForceFinish();
		}
		else if (!m_isPlayingLevelUp)
		{
			BaseBehaviour.popupManager.DestroyPopup(m_parent);
		}
	}

	public override void OnClickShortcutClose()
	{
		// The shortcut works only once the collider is on, which means after the growth animation
		// has started.
		if (base.gameObject.GetComponent<BoxCollider>().enabled)
		{
			OnClickAnywhere(base.gameObject);
		}
	}

	private void TutorialClose()
	{
		BaseBehaviour.tutorialManager.ClearScreen();
		OnClickAnywhere(base.gameObject);
	}
}
