/*
 * Shows one card recipe as a list row: the result card's name, description and thumbnail, plus a
 * selection marker. Awake builds the thumbnail, and ShowUI must run afterwards to fill it from the
 * recipe in the row's detail object. SetSelect(list) turns the marker on when the recipe is in the
 * panel's selection. Clicks on the row or its thumbnail go to the CompositionCardList on the
 * parent, so SetParent must be called before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardRecipeItem : ListPanelItem {

	[SerializeField] private GameObject				m_resultCardPosition;
	[SerializeField] private UILabel				m_resultCardNameLabel;
	[SerializeField] private UILabel				m_resultCardDescLabel;
	[SerializeField] private GameObject				m_selectSprite;

	private CardThumbnailUI							m_resultCardThumbnail;
	private Info.InfoCardRecipe						m_icr;
	private GameObject								m_parent;
	private bool									m_isSelected;

	///////////
	// basic //
	///////////

	public Info.InfoCardRecipe		icr				{ get { return m_icr; } }

	private void Awake() {
		SetActive(m_selectSprite, false);

		AddOnClick(gameObject, OnClickRecipe);
		if(m_resultCardThumbnail == null) {
			m_resultCardThumbnail = PrefabManager.LoadPrefab(m_resultCardPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			// The thumbnail's click handler ignores its argument and passes this row's own
			// gameObject, so the parent receives the same object whichever part was clicked.
			m_resultCardThumbnail.InitUI(gameObject, (go) => OnClickRecipe(gameObject), false, true, false, true, false);
			m_resultCardThumbnail.transform.localScale = Vector3.one * 0.85f;
		}
	}

	public override void SetParent(GameObject parent) {
		m_parent = parent;
	}

	public override void ShowUI(ListPanelItemDetail listPanelItemDetail) {
		// The detail is cast with as, so a detail of another type yields null and fails when its
		// recipe is read.
		m_icr = (listPanelItemDetail as CardRecipeItemDetail).infoCardRecipe;
		// Get Result Card
		SetResultCard();
	}

	private void SetResultCard() {
		m_resultCardNameLabel.text = infoManager.infoCardMap[m_icr.result_icsn].title;
		m_resultCardDescLabel.text = infoManager.infoCardMap[m_icr.result_icsn].use_description;
		m_resultCardThumbnail.SetData(Util.CardUtil.CreateCardByInfoSN(m_icr.result_icsn));
		m_resultCardThumbnail.TurnOffLvTween();
		// The thumbnail is marked selectable only when CompositionUtil.HaveMForRecipe reports true
		// for this recipe.
		m_resultCardThumbnail.SetSelectable(Util.CompositionUtil.HaveMForRecipe(m_icr));
	}

	///////////////
	// OnClick() //
	///////////////

	public override void SetSelect(List<ListPanelItemDetail> selectedList) {
		// Recipes are compared by icrsn; the first match selects the row and returns, and if
		// nothing matches (including an empty list) the row is unselected.
		foreach(ListPanelItemDetail item in selectedList) {
			CardRecipeItemDetail crId = item as CardRecipeItemDetail;
			if(crId.infoCardRecipe.icrsn == m_icr.icrsn) {
				SetSelect(true, true);
				return;
			}
		}
		SetSelect(false, true);
	}

	private void OnClickRecipe(GameObject go) {
		m_parent.GetComponent<CompositionCardList>().OnClickCard(go);
	}

	public void Unselect() {
		SetSelect(false, false);
	}

	/// <summary>
	/// The isInstant argument has no effect here; only the flag and the marker sprite change.
	/// </summary>
	private void SetSelect(bool isSelected, bool isInstant) {
		m_isSelected = isSelected;
		SetActive(m_selectSprite, m_isSelected);
	}

	private void TutorialClickRecipe() {
		OnClickRecipe(gameObject);
	}
}
