/*
 * Shows a card made from a recipe and lets the player make it again. SetResult stores the card and
 * recipe, and ShowResult plays the fade-in, sound and title effects, then enables taps and ends
 * the tutorial pause at Step5. A tap opens the make-again popup only when the tutorial is
 * finished, the recipe is available and the player has enough gold; otherwise it closes this
 * popup. Making again sends a recipe request with the material serials. OnMakeCard applies the
 * server answer to the local card map and gold, then replaces this popup with a fresh card result
 * popup.
 */
using System.Collections.Generic;
using Data;
using Enum;
using Info;
using UnityEngine;
using Util;

public class RecipeResultUI : CardResultUIObj
{
	[SerializeField]
	private GameObject m_titleObj;

	[SerializeField]
	private GameObject m_titleEffect;

	[SerializeField]
	private GameObject m_recipePopup;

	[SerializeField]
	private UILabel m_popupTextLabel;

	[SerializeField]
	private UILabel m_goldLabel;

	[SerializeField]
	private GameObject m_goldObj;

	[SerializeField]
	private GameObject m_makeAgainBtn;

	[SerializeField]
	private GameObject m_goBackBtn;

	private InfoCardRecipe m_infoCardRecipe;

	private void Awake()
	{
		base.Awake();
		m_recipePopup.SetActive(false);
		m_titleObj.SetActive(false);
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		BaseBehaviour.AddOnClick(base.gameObject, OnClickAnywhere);
		BaseBehaviour.AddOnClick(m_makeAgainBtn, OnClickMakeAgain);
		BaseBehaviour.AddOnClick(m_goBackBtn, OnClickGoBack);
	}

	private void OnClickAnywhere(GameObject go)
	{
		// The collider is turned off first so that a second tap cannot fire this again while the
		// make-again popup is showing. OnMakeCard turns it back on after a server error.
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.Finish && CardUtil.IsRecipeAvailable(m_infoCardRecipe) && BaseBehaviour.dataManager.myUser.gold >= m_infoCardRecipe.d_gold)
		{
			ShowRecipePopup();
		}
		else
		{
			BaseBehaviour.popupManager.DestroyPopup(m_parent);
		}
	}

	public override void OnClickShortcutClose()
	{
		if (base.gameObject.GetComponent<BoxCollider>().enabled)
		{
			// The shortcut closes the popup directly and never offers the make-again popup.
			BaseBehaviour.popupManager.DestroyPopup(m_parent);
		}
	}

	private void OnClickMakeAgain(GameObject go)
	{
		// When gold falls short, the popup stays open, and confirming the prompt opens the gold
		// shop.
		if (BaseBehaviour.dataManager.myUser.gold < m_infoCardRecipe.d_gold)
		{
			CommonYesNoPopup.Show(string.Empty, BaseBehaviour.GetScript("COMMON_GOLD_NOT_ENOUGH"), BaseBehaviour.GetScript("COMMON_MOVETO"), delegate
			{
				ShopMainPopup.Show(ShopCategory.ChargeGold);
			});
			return;
		}
		m_recipePopup.SetActive(false);
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		// The three rows must hold at least 5, 5 and 10 serials, or the indexing below throws.
		// That gives 20 material serials, passed in row order.
		int[][] cardRecipeMCardsSNs = CardUtil.GetCardRecipeMCardsSNs(m_infoCardRecipe);
		Msg.Card.ReqCardRecipe msg = new Msg.Card.ReqCardRecipe(m_infoCardRecipe.icrsn, cardRecipeMCardsSNs[0][0], cardRecipeMCardsSNs[0][1], cardRecipeMCardsSNs[0][2], cardRecipeMCardsSNs[0][3], cardRecipeMCardsSNs[0][4], cardRecipeMCardsSNs[1][0], cardRecipeMCardsSNs[1][1], cardRecipeMCardsSNs[1][2], cardRecipeMCardsSNs[1][3], cardRecipeMCardsSNs[1][4], cardRecipeMCardsSNs[2][0], cardRecipeMCardsSNs[2][1], cardRecipeMCardsSNs[2][2], cardRecipeMCardsSNs[2][3], cardRecipeMCardsSNs[2][4], cardRecipeMCardsSNs[2][5], cardRecipeMCardsSNs[2][6], cardRecipeMCardsSNs[2][7], cardRecipeMCardsSNs[2][8], cardRecipeMCardsSNs[2][9]);
		BaseBehaviour.dataManager.Request(msg, OnMakeCard);
	}

	private void OnClickGoBack(GameObject go)
	{
		BaseBehaviour.popupManager.DestroyPopup(m_parent);
	}

	public void SetResult(Card newCard, InfoCardRecipe infoCardRecipe, GameObject parent)
	{
		m_parent = parent;
		m_newCardData = newCard;
		m_infoCardRecipe = infoCardRecipe;
		// Unlike the growth result, the card is placed straight at its normal position, because no
		// move step follows.
		SetCardUIPosition(m_cardUIPosition.localPosition, 0.7f);
		m_cardUI.SetCardUI(m_newCardData, false);
	}

	public override void ShowResult()
	{
		float num = 0.5f;
		m_cardUI.FadeInCard(num);
		SetTimeout(num, delegate
		{
			BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_compose);
			SetTimeout(0.8f, () => BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_firecracker));
			m_titleObj.SetActive(true);
			PrefabManager.LoadUIEffect(m_titleEffect, PrefabManager.UIEffect.Card_Result_CardResultTitleEffect);
			PrefabManager.LoadUIEffectLoop(m_titleObj, PrefabManager.UIEffect.Common_FireworkEffect);
			PrefabManager.LoadUIEffect(m_titleObj, PrefabManager.UIEffect.Common_BacklightBigEffect);
			SetTimeout(1f, delegate
			{
				// This runs 1.5 s after ShowResult. The title fades over 0.8 s while taps become
				// possible.
				BaseBehaviour.TweenAlphaChildren(m_titleObj, 0.8f, 0f);
				base.gameObject.GetComponent<BoxCollider>().enabled = true;
				BaseBehaviour.tutorialManager.TutorialEndPause(TutorialManager.State.Step5);
			});
		});
	}

	private void ShowRecipePopup()
	{
		m_popupTextLabel.text = BaseBehaviour.FormatScript("CARD_RESULT_RECIPE_AGAIN", BaseBehaviour.infoManager.infoCardMap[m_infoCardRecipe.result_icsn].title);
		// With N0, 12500 shows as "12,500" where the culture groups digits with commas.
		m_goldLabel.text = m_infoCardRecipe.d_gold.ToString("N0");
		BaseBehaviour.CenterPosition(m_goldObj, true, false);
		m_recipePopup.SetActive(true);
	}

	private void OnMakeCard(string serverFile, Msg.Card.ReqCardRecipe requestData, string answerData, string error)
	{
		Msg.Card.AnsCardRecipe ansCardRecipe = new Msg.Card.AnsCardRecipe();
		ansCardRecipe = Msg.Card.AnsCardRecipe.Parse(answerData);
		// A msgCode above 0 counts as success. Otherwise an error popup shows and the collider is
		// re-enabled, so the player can tap again.
		if (ansCardRecipe.msgCode > 0)
		{
			if (ansCardRecipe.cData != null)
			{
				// The made card is stored under its ucsn. A card flagged "Y" as new is also added
				// to the collection.
				BaseBehaviour.dataManager.myCardMap.Add(ansCardRecipe.cData.ucsn, ansCardRecipe.cData);
				if (ansCardRecipe.cData.is_new == "Y")
				{
					CardUtil.AddCardCollection(ansCardRecipe.cData.icsn);
				}
			}
			// Gold is set to the server's current total, c_gold, only when the change d_gold is
			// non-zero.
			if (ansCardRecipe.d_gold != 0)
			{
				UserUtil.updateGold(ansCardRecipe.c_gold);
			}
			AchievementUtil.OnProcessAchieve(ansCardRecipe.aDataMap);
			MailUtil.OnAddMailData(ansCardRecipe.mDataMap);
			// Every material serial above 0 that is still in the card map is removed. A zero
			// serial means that slot held no material.
			if (requestData.mCard1SN1 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard1SN1))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard1SN1);
			}
			if (requestData.mCard1SN2 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard1SN2))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard1SN2);
			}
			if (requestData.mCard1SN3 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard1SN3))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard1SN3);
			}
			if (requestData.mCard1SN4 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard1SN4))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard1SN4);
			}
			if (requestData.mCard1SN5 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard1SN5))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard1SN5);
			}
			if (requestData.mCard2SN1 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard2SN1))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard2SN1);
			}
			if (requestData.mCard2SN2 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard2SN2))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard2SN2);
			}
			if (requestData.mCard2SN3 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard2SN3))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard2SN3);
			}
			if (requestData.mCard2SN4 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard2SN4))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard2SN4);
			}
			if (requestData.mCard2SN5 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard2SN5))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard2SN5);
			}
			if (requestData.mCard3SN1 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN1))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN1);
			}
			if (requestData.mCard3SN2 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN2))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN2);
			}
			if (requestData.mCard3SN3 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN3))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN3);
			}
			if (requestData.mCard3SN4 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN4))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN4);
			}
			if (requestData.mCard3SN5 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN5))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN5);
			}
			if (requestData.mCard3SN6 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN6))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN6);
			}
			if (requestData.mCard3SN7 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN7))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN7);
			}
			if (requestData.mCard3SN8 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN8))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN8);
			}
			if (requestData.mCard3SN9 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN9))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN9);
			}
			if (requestData.mCard3SN10 > 0 && BaseBehaviour.dataManager.myCardMap.ContainsKey(requestData.mCard3SN10))
			{
				BaseBehaviour.dataManager.myCardMap.Remove(requestData.mCard3SN10);
			}
			BaseBehaviour.uiManager.headerUI.Refresh();
			// When the new popup loads, this popup is destroyed, the new result starts playing,
			// and the recipe list is refreshed if it is active.
			GameObject gameObject = BaseBehaviour.popupManager.Show(PopupManager.Popup.Card_CardResult, delegate(PopupManager.Popup po, GameObject popupObject)
			{
				BaseBehaviour.popupManager.DestroyPopup(m_parent);
				popupObject.GetComponent<CardResultPopup>().ShowResult();
				CardRecipeUI componentInChildren = BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<CardRecipeUI>();
				if (componentInChildren != null && componentInChildren.gameObject.activeSelf)
				{
					componentInChildren.Refresh();
				}
			});
			// The new popup gets the made card and the recipe looked up by the request's icrsn, so
			// the player can make it again from there.
			gameObject.GetComponent<CardResultPopup>().SetRecipeResult(ansCardRecipe.cData, BaseBehaviour.infoManager.infoCardRecipeMap[requestData.icrsn]);
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansCardRecipe.msgStr);
			base.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}

	private void TutorialClose()
	{
		// Clears the tutorial screen, then applies the same choice as a tap: show the make-again
		// popup or close.
		BaseBehaviour.tutorialManager.ClearScreen();
		OnClickAnywhere(base.gameObject);
	}
}
