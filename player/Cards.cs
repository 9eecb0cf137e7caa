// The card screens' part of the start, shared by the start program (through Boot) and the tests: the card
// composition screen's and the card list's views as their code implies them, the prefabs not being here (see
// ArrangeView).
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Cards
	{
		// The prefabs' parts as the card screens use them:
		// - each composition tab's card list (CompositionCardList) holds its base-card, material and recipe lists,
		//   each scroll panel inside its list object, which SetCardList shows or hides; without the prefab the
		//   blank panels would sit beside the list objects, all shown at once;
		// - the card-sell list's filter checkboxes (CardSellUI) start unchecked and each on its own, not in a
		//   radio group; blank ones would start checked (NGUI's default) and keep only material cards.
		// - the card slot popup's six slot places (CardSlotPopup.m_cardSlotPosition), two rows of three inside the area
		//   where its drag code lets a card in (x -204..172, y -322..-74, each slot taking a card let go within 35 of
		//   it) and left of its line for taking a card off (x 55); blank ones would all sit at 0,0, outside the area;
		// - a card thumbnail (Card/CardThumbnailUI) carries the UIDragPanelContents that drags its list, which the card
		//   slot popup's list turns off while a card is carried out of it.
		// They work on the Resources.Load templates, so this runs after each FrameLoop.Reset.
		public static void ArrangeView()
		{
			foreach (string folder in new[] { "UIPrefab/UI/", "UIPrefab/UI_l/" })
			{
				CardCompositionUI composition = ((GameObject)Resources.Load(folder + "CardCompositionUI", typeof(GameObject))).GetComponent<CardCompositionUI>();
				foreach (string tab in new[] { "m_growthUI", "m_strengthenUI", "m_evolutionUI", "m_awakenUI", "m_recipeUI" })
				{
					CompositionCardList list = Part<CompositionCardList>(Part<Component>(composition, tab), "m_cardList");
					Part<Component>(list, "m_baseCardListPanel").transform.parent = Part<GameObject>(list, "m_baseCardListObj").transform;
					Part<Component>(list, "m_mCardListPanel").transform.parent = Part<GameObject>(list, "m_mCardListObj").transform;
					Part<Component>(list, "m_recipeListPanel").transform.parent = Part<GameObject>(list, "m_recipeListObj").transform;
				}
			}

			CardListPopup cardList = ((GameObject)Resources.Load("UIPrefab/Popup/Card/CardListPopup", typeof(GameObject))).GetComponent<CardListPopup>();
			CardSellUI sell = Part<GameObject>(cardList, "m_sellObject").GetComponent<CardSellUI>();
			foreach (string filter in new[] { "m_levelFilter", "m_rareFilter", "m_noSkillFilter" })
			{
				UICheckbox checkbox = Part<UICheckbox>(sell, filter);
				checkbox.startsChecked = false;
				checkbox.radioButtonRoot = null;
			}

			CardSlotPopup slotPopup = ((GameObject)Resources.Load("UIPrefab/Popup/Card/CardSlotPopup", typeof(GameObject))).GetComponent<CardSlotPopup>();
			GameObject[] places = Part<GameObject[]>(slotPopup, "m_cardSlotPosition");
			for (int i = 0; i < places.Length; i++)
			{
				places[i].transform.localPosition = new Vector3(-170f + 80f * (i % 3), -120f - 120f * (i / 3), 0f);
			}
			((GameObject)Resources.Load("UIPrefab/Prefab/Card/CardThumbnailUI", typeof(GameObject))).AddComponent<UIDragPanelContents>();
		}

		static T Part<T>(object owner, string field)
		{
			for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo info = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (info != null) return (T)info.GetValue(owner);
			}
			return default(T);
		}
	}
}
