/*
 * Shows the result of a card strengthen attempt as a timed popup. SetResult must run first: it
 * stores the old, new and parent data and draws the card and stat labels at their old values.
 * ShowResult then plays a success or failure sequence through chained SetTimeout delays. Success
 * ends in SetCardUI, which swaps in the new card, counts the stats up and may show a
 * max-strengthen hint; failure only reveals labels and an optional rate gain. Both paths end by
 * enabling the BoxCollider, and that is what lets a click or the shortcut close the popup.
 */
using UnityEngine;
using System.Collections;

public class StrengthenResultUI : CardResultUIObj {
	[SerializeField] private GameObject m_resultObj;
	[SerializeField] private UILabel m_strengthenNumberLabel;
	[SerializeField] private GameObject m_successLabel;
	[SerializeField] private GameObject m_failLabel;
	[SerializeField] private UILabel m_deltaAtkLabel;
	[SerializeField] private UILabel m_deltaHpLabel;
	[SerializeField] private GameObject m_hpObj;
	[SerializeField] private GameObject m_atkObj;
	[SerializeField] private GameObject m_addRateObj;
	[SerializeField] private UILabel m_addRateLabel;
	[SerializeField] private GameObject m_effectPosition;
	[SerializeField] private GameObject m_successAni;
	[SerializeField] private GameObject m_successTitleEffect;
	[SerializeField] private GameObject m_failAni;
	[SerializeField] private GameObject m_failTitleEffect;
	[SerializeField] private GameObject m_maxStrengthen;
	[SerializeField] private UILabel m_maxStrengHelpLabel;
  [SerializeField] private GameObject m_masterMark;
  [SerializeField] private GameObject m_masterText;


  /// <summary>
  /// Chooses the success or failure branch in ShowResult; SetResult sets it.
  /// </summary>
  private bool m_isSuccess = true;
	
	private Data.Card m_realNewCard;
	/// <summary>
	/// Gain in cs_ratio from old to new card; the failure branch shows it only when it is positive.
	/// </summary>
	private int m_addRate;
	private UITexture m_background;

	void Awake() {
		base.Awake();
		m_resultObj.SetActive(false);
		m_successAni.SetActive(false);
		m_failAni.SetActive(false);
		m_maxStrengthen.SetActive(false);
		m_addRateObj.SetActive(false);
    m_masterMark.SetActive(false);
    m_masterText.SetActive(false);

    m_maxStrengHelpLabel.text = string.Empty;

		// Clicks are blocked until either result branch finishes, so the popup cannot close
		// mid-animation.
		gameObject.GetComponent<BoxCollider>().enabled = false;
    BaseBehaviour.AddOnClick(gameObject, OnClickAnywhere);
	}

	public void SetResult(Data.Card oldCard, Data.Card newCard, bool isSuccess,	GameObject parent, UITexture background) {
		this.m_background = background;
		this.m_parent = parent;
		this.m_oldCardData = oldCard;
		// New-stat labels start at the old card's values on purpose; ShowNumberAni later counts
		// them up to m_realNewCard's values.
		this.m_newCardData = oldCard;
		this.m_realNewCard = newCard;
		m_isSuccess = isSuccess;
		// Example: old cs_ratio 10 and new 25 give m_addRate 15.
		m_addRate = m_realNewCard.cs_ratio - m_oldCardData.cs_ratio;

		SetLabel();
		SetCardUIPosition(m_cardUIPosition.localPosition, 0.7f);
		m_cardUI.SetCardUI(m_oldCardData, false);
	}

	private void SetLabel() {
		SetOldStats();
		SetNewStats();
		// Shows the next rank, e.g. rank 3 displays "+4"; it stays hidden until a branch reveals
		// it.
		m_strengthenNumberLabel.text = "+" + ((m_oldCardData.rank + 1).ToString());
		m_strengthenNumberLabel.gameObject.SetActive(false);
		m_deltaAtkLabel.text = "(+0)";
		m_deltaHpLabel.text = "(+0)";
		m_addRateLabel.text = FormatScript("COMPOSITION_STRENGTHEN_RESULT_ADD_RATE", m_addRate.ToString());
		m_successLabel.SetActive(false);
		m_failLabel.SetActive(false);
	}

	public override void ShowResult() {
		float DELAY = 0.5f;
		m_cardUI.DisableEffect();
		m_cardUI.FadeInCard (DELAY);
		
		// ShowResultBox receives 0.2 and DELAY - 0.2 = 0.3.
		ShowResultBox(m_resultObj, 0.2f, DELAY - 0.2f);
		
		SetTimeout(DELAY, () => {
			m_cardUI.ShowStrengthenEff();
			if (m_isSuccess) {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_evolution);
				float successDelay = 5.5f;
				m_successAni.SetActive(true);
				PrefabManager.LoadUIEffect(m_successTitleEffect, PrefabManager.UIEffect.Card_Result_CardResultTitleEffect);
				PrefabManager.LoadUIEffect(m_effectPosition, PrefabManager.UIEffect.Card_Result_StrengthenSuccessEffect);
				// Card swap happens 6s after ShowResult (0.5 + 5.5).
				SetTimeout(successDelay, SetCardUI);
			} 
			else {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_evolution_fail);
				float failDelay = 4f;
				m_failAni.SetActive(true);
				PrefabManager.LoadUIEffect(m_failTitleEffect, PrefabManager.UIEffect.Card_Result_FailTitleEffect);
				PrefabManager.LoadUIEffect(m_effectPosition, PrefabManager.UIEffect.Card_Result_StrengthenFailEffect);
				// Starts 0.5 + 3.5 = 4s after ShowResult and lasts 1s, so the tint overlaps the
				// label reveal at 4.5s.
				ShowBgAni(failDelay - .5f, 1);
				SetTimeout(failDelay, () => {
					m_strengthenNumberLabel.gameObject.SetActive(true);
					m_failLabel.SetActive(true); 
					// When a failure still raised the rate, the HP and ATK rows fade out and the
					// rate row fades in to take their place.
					if (m_addRate > 0) {
						BaseBehaviour.TweenAlphaChildren(m_hpObj, .7f, 0, UITweener.Method.Linear, true); 
						BaseBehaviour.TweenAlphaChildren(m_atkObj, .7f, 0, UITweener.Method.Linear, true);
						m_addRateObj.SetActive(true);
						BaseBehaviour.TweenAlphaChildrenFrom(m_addRateObj, .7f, 0, UITweener.Method.Linear, true);
					}
					gameObject.GetComponent<BoxCollider>().enabled = true;
					tutorialManager.TutorialEndPause(
						TutorialManager.State.Step4
						);
				});
			}
		});
	}
	/// <summary>
	/// Each counter runs for 0.3s; delta labels count from 0 to the difference inside "(+" and ")",
	/// e.g. ATK 1200 to 1350 shows (+150).
	/// </summary>
	private void ShowNumberAni() {
		m_newAtk.gameObject.AddComponent<NumberIncreaseCtrl>().Go(m_oldCardData.atk, m_realNewCard.atk, 
			0.3f, true, string.Empty, string.Empty, gameObject, true);
		m_newHp.gameObject.AddComponent<NumberIncreaseCtrl>().Go(m_oldCardData.hp, m_realNewCard.hp, 
			0.3f, true, string.Empty, string.Empty, gameObject, true);
		
		m_deltaAtkLabel.gameObject.AddComponent<NumberIncreaseCtrl>().Go(0, (m_realNewCard.atk - m_oldCardData.atk),
			0.3f, true, "(+", ")", gameObject, true);
		m_deltaHpLabel.gameObject.AddComponent<NumberIncreaseCtrl>().Go(0, (m_realNewCard.hp - m_oldCardData.hp), 
			0.3f, true, "(+", ")", gameObject, true);
	}
	private void ShowBgAni(float delay, float duration) {
		SetTimeout(delay, () => {
			StartCoroutine(BackgroundCoroutine(duration));
		});
	}
	/// <summary>
	/// Blends the background's colorPower toward 6 and its color toward a fixed dark tint over
	/// duration seconds. Lerp clamps t, so an overshoot on the last frame lands exactly on the
	/// targets; a zero duration skips the loop and changes nothing.
	/// </summary>
	private IEnumerator BackgroundCoroutine(float duration) {
		float toCP = 6f;
		float fromCP = m_background.colorPower;
		Color toColor = new Color(0.050980393f, 0.25490198f, 0.15294118f, 1);
		Color fromColor = m_background.color;
		
		float deltaTime = 0;
		while (deltaTime < duration) {
			deltaTime += Time.deltaTime;
			m_background.colorPower = Mathf.Lerp(fromCP, toCP, deltaTime/duration);
			m_background.color = Color.Lerp(fromColor, toColor, deltaTime/duration);
			yield return ConstWaitForEndOfFrame;  
		}
	}

	/// <summary>
	/// Closes the whole popup through its parent, not just this object.
	/// </summary>
	void OnClickAnywhere(GameObject go) {
		popupManager.DestroyPopup(m_parent);
	}
	
	private void SetOldStats() {
		if (m_oldCardData != null) {
			m_oldAtk.text = m_oldCardData.atk.ToString("N0");
			m_oldHp.text = m_oldCardData.hp.ToString("N0");
		}
	}
	
	private void SetNewStats() {
		if (m_newCardData != null) {
			m_newAtk.text = m_newCardData.atk.ToString("N0");
			m_newHp.text = m_newCardData.hp.ToString("N0");			
		}
	}

	/// <summary>
	/// Runs only on the success path. When the card is fully strengthened, it picks one of four
	/// help texts depending on whether the card is an awake card and whether its level has reached
	/// level_max.
	/// </summary>
	private void SetStrengthenHelp() {
		if (Util.CardUtil.IsMaxStrengthen(m_realNewCard)) {
			m_maxStrengthen.SetActive(true);
			if (Util.CompositionUtil.IsAwakeCard(m_realNewCard)) {
				if (m_realNewCard.level >= m_realNewCard.level_max) {
					m_maxStrengHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_AWAKE_MAXLV");
				}
				else {
					m_maxStrengHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_AWAKE_NOT_MAXLV");
				}
			} 
			else {
				if (m_realNewCard.level >= m_realNewCard.level_max) {
					m_maxStrengHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_EVOL_MAXLV");
				}
				else {
					m_maxStrengHelpLabel.text = BaseBehaviour.GetScript("CARD_RESULT_MAX_STRENG_EVOL_NOT_MAXLV");
				}
			}
          // The master mark and text appear only for a fully strengthened card that is also at max
          // level.
          if (m_realNewCard.level >= m_realNewCard.level_max) {
            m_masterMark.SetActive(true);
            m_masterText.SetActive(true);
          }
      }
	}

    public override void OnClickShortcutClose() {

        // The collider doubles as a "result finished" flag, so the shortcut cannot close the popup
        // early.
        if (gameObject.GetComponent<BoxCollider>().enabled) {
            OnClickAnywhere(gameObject);
        }
    }

    /// <summary>
    /// Clears the tutorial overlay before closing the popup.
    /// </summary>
    private void TutorialClose() {
        BaseBehaviour.tutorialManager.ClearScreen();
        OnClickAnywhere(gameObject);
    }

    /// <summary>
    /// Final step of the success path. It shows the new card, the labels and the number counters,
    /// then unlocks closing. The help check runs 0.2s later.
    /// </summary>
    private void SetCardUI() {
        SetTimeout(0.8f, () => audioManager.PlaySE(AudioManager.SE_SOUND.sfx_firecracker));
        PrefabManager.LoadUIEffectLoop(m_successAni, PrefabManager.UIEffect.Common_FireworkEffect);
        m_cardUI.EnableEffect();
        m_cardUI.SetCardUI(m_realNewCard, true);
        m_strengthenNumberLabel.gameObject.SetActive(true);
        m_successLabel.SetActive(true);
        ShowNumberAni();
        gameObject.GetComponent<BoxCollider>().enabled = true;
        SetTimeout(0.2f, SetStrengthenHelp);
        tutorialManager.TutorialEndPause(
            TutorialManager.State.Step4
            );
    }
}
