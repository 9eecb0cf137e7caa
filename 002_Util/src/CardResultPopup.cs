/*
 * Hosts one card result panel. Each Set...Result method loads the matching result prefab under
 * this popup, keeps it in m_currResult and passes it the cards and this popup as its parent; the
 * panel later destroys that parent to close. One of these methods must be called before
 * ShowResult, CloseByShortcutKey or destruction, since those read m_currResult and would throw
 * while it is null. ShowResult and shortcut close only forward to the panel through the
 * CardResultUIObj base.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Info;
using Data;

public class CardResultPopup : PopupObject
{
	[SerializeField] private UITexture m_background;

	GameObject m_currResult;

	void Awake()
	{
		m_background.gameObject.SetActive(true);
		// Showing starts as soon as the popup wakes, before any result panel is loaded.
		ShowPopup();
	}
	
	public void ShowResult()
	{
		m_currResult.GetComponent<CardResultUIObj>().ShowResult();
	}

	public void SetGrowthResult(Card oldCard, Card newCard, bool isBigSuccess)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GrowthResult);
        m_currResult.GetComponent<GrowthResultUI>().SetResult(oldCard, newCard, isBigSuccess, gameObject);
	}

	public void SetStrengthenResult(Card oldCard, Card newCard, bool isSuccess)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_StrengthenResult);
        m_currResult.GetComponent<StrengthenResultUI>().SetResult(oldCard, newCard, isSuccess, gameObject, m_background);
	}

	public void SetRecipeResult(Card newCard, InfoCardRecipe infoCardRecipe)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_RecipeResult);
        m_currResult.GetComponent<RecipeResultUI>().SetResult(newCard, infoCardRecipe, gameObject);
	}

	public void SetCashGachaResult(Card newCard, GameObject gachaUI, bool isTicket)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GachaResult);
        // isCash is true here; isTicket chooses tickets over cash for the draw-again label and
        // check.
        m_currResult.GetComponent<GachaResultUI>().SetResult(newCard, gachaUI, gameObject, true, isTicket);
	}

	public void SetFPGachaResult(Card newCard, GameObject gachaUI)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GachaResult);
        // A single FP draw uses the same prefab with both flags false, which gives
        // ResultType.FPGacha.
        m_currResult.GetComponent<GachaResultUI>().SetResult(newCard, gachaUI, gameObject, false, false);
	}

	public void SetFPGachaResult(List<Card> cardList)
	{
        // A list of cards goes to a separate bundle prefab that shows them one at a time.
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GachaBundleResult);
        m_currResult.GetComponent<GachaBundleResultUI>().SetResult(cardList, gameObject);
	}

	public void SetTicketGachaResult(Card newCard)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GachaResult);
        m_currResult.GetComponent<GachaResultUI>().SetResult(newCard, GachaResultUI.ResultType.TicketGacha, gameObject);
	}

	public void SetEvolutionResult(Card newCard, GameObject strengthenUI, bool isFirst)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_GachaResult);
        // Evolution reuses the gacha result prefab; isFirst picks Evolution_First, which offers a
        // retry button.
        m_currResult.GetComponent<GachaResultUI>().SetResult(newCard, isFirst, strengthenUI, gameObject);
	}

	public void SetAwakeResult(Card oldCard, Card newCard)
	{
        m_currResult = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_Result_AwakeResult);
        m_currResult.GetComponent<AwakeResultUI>().SetResult(oldCard, newCard, gameObject);
	}

	void OnDestroy()
	{
		// GachaResultUI starts the achievement banner in its own confirm handler, so it is
		// excluded here; every other panel gets the banner when the popup is destroyed.
		if (m_currResult.GetComponent<GachaResultUI>() == null)
			uiManager.achievementUI.StartShowingBanner();
	}

	public override void CloseByShortcutKey()
	{
		m_currResult.GetComponent<CardResultUIObj>().OnClickShortcutClose();
	}
}
