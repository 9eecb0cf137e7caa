/*
 * Builds a preview of the player's characters and their equipped cards. Play either shows the
 * preview at once or passes a deactivation of this object to SetTimeout with the given duration.
 * Show picks one of five preset hero groups by how many characters there are. SetHeros fills that
 * group's child slots in map order. SetHero sets each slot's hero portrait and card grid.
 * SetHeroCard fills one card slot, loading a CardUI prefab into it when the slot has none.
 */
using Data;
using Info;
using System.Linq;

public class CoverUI_PreviewEquip : BaseBehaviour {
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_hero1;
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_hero2;
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_hero3;
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_hero4;
	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_hero5;

	/// <summary>
	/// All groups start hidden so that only the one chosen by Show ever appears.
	/// </summary>
	private void Awake() {
		SetActive(m_hero1, false);
		SetActive(m_hero2, false);
		SetActive(m_hero3, false);
		SetActive(m_hero4, false);
		SetActive(m_hero5, false);
    }
	public void Play(float duration, bool forward) {
		if (forward) {
			Show();
		}
		else {
			SetTimeout(duration, SetActive, false);
		}
    }
	private void Show() {
		int number = dataManager.myCharacterMap.Count;

		// Exactly one group ends up active: 3 characters activates only m_hero3, and 7 characters
		// uses m_hero5.
		SetActive(m_hero1, number == 1);
		SetActive(m_hero2, number == 2);
		SetActive(m_hero3, number == 3);
		SetActive(m_hero4, number == 4);
		SetActive(m_hero5, number >= 5);

		if (number >= 5) {
			SetHeros(m_hero5);
		}
		else if (number == 4) {
			SetHeros(m_hero4);
		}
		else if (number == 3) {
			SetHeros(m_hero3);
		}
		else if (number == 2) {
			SetHeros(m_hero2);
		}
		else if (number == 1) {
			SetHeros(m_hero1);
		}

		// The object itself is activated only after the chosen group is filled.
		SetActive(true);
    }
	private void SetHeros(UnityEngine.GameObject heroGroup) {
		if (!heroGroup) {
			return;
		}
		// The count of filled slots is capped by myCharHaveMap, while the characters themselves
		// are read by position from myCharacterMap; with 5 children and 3 entries, slots 0 to 2
		// are filled and 3 to 4 are hidden.
		int numberOfHeros = heroGroup.transform.childCount;
		int numberOfChars = dataManager.myCharHaveMap.Count;
		int minHeros = UnityEngine.Mathf.Min(numberOfHeros, numberOfChars);

		int i = 0;
		for (; i < minHeros; i++) {
			var hero = heroGroup.transform.GetChild(i);
			try {
				var character = dataManager.myCharacterMap.Values.ElementAtOrDefault(i);
				SetHero(hero.gameObject, character);
			}
			catch {
				SetActive(hero, false);
			}
		}
		for (; i < numberOfHeros; i++) {
			var hero = heroGroup.transform.GetChild(i);
			SetActive(hero, false);
		}
    }
	private void SetHero(UnityEngine.GameObject hero, Character character) {
		var characterItem = hero.GetComponentsInChildren<CharacterItem>().FirstOrDefault();
		if (characterItem) {
			// Character to hero info by ihsn, then hero info to hero group by ihgsn.
			var infoHero = infoManager.infoHeroMap[character.ihsn];
			var infoHeroGroup = infoManager.infoHeroGroupMap[infoHero.ihgsn];
			characterItem.Set(infoHeroGroup);
		}
		var cardHolder = hero.GetComponentsInChildren<UIGrid>().FirstOrDefault();
		if (cardHolder) {
			var charCardSlot = dataManager.myCharCardSlotMap[character.uhsn];
			if (charCardSlot) {
				int numberOfCards = cardHolder.transform.childCount;
				int cardIdx = 0;
				// The six slot fields map in order to the first six grid children; any further
				// children are hidden by the loop below.
				if (numberOfCards >= 1) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn1);
				}
				if (numberOfCards >= 2) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn2);
				}
				if (numberOfCards >= 3) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn3);
				}
				if (numberOfCards >= 4) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn4);
				}
				if (numberOfCards >= 5) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn5);
				}
				if (numberOfCards >= 6) {
					SetHeroCard(cardHolder.transform.GetChild(cardIdx++), charCardSlot.slot_ucsn6);
				}
				for (; cardIdx < numberOfCards; cardIdx++) {
					SetActive(cardHolder.transform.GetChild(cardIdx), false);
                }
				// Tells the UIGrid to lay out its children again after some were shown or hidden.
				cardHolder.repositionNow = true;
				SetActive(cardHolder, true);
			}
			else {
				SetActive(cardHolder, false);
			}
		}
	}
	private void SetHeroCard(UnityEngine.Transform heroCardHolder, int ucsn) {
		if (!heroCardHolder) {
			SetActive(heroCardHolder, false);
			return;
		}
		var card = dataManager.myCardMap[ucsn];
		if (!card) {
			SetActive(heroCardHolder, false);
			return;
		}
		var cardUI = heroCardHolder.GetComponentsInChildren<CardUI>().FirstOrDefault();
		if (!cardUI) {
			foreach (UnityEngine.Transform child in heroCardHolder) {
				SetActive(child, false);
            }
			// The original x is kept before the holder is moved, and is then handed to InitCardUI
			// for the new card.
			var posX = heroCardHolder.localPosition.x;
			heroCardHolder.localPosition = UnityEngine.Vector3.one;
			var cardUIprefab = PrefabManager.LoadPrefab(heroCardHolder.gameObject, PrefabManager.Prefab.Card_CardUI);
			if (cardUIprefab) {
				cardUI = cardUIprefab.GetComponent<CardUI>();
				if (cardUI) {
					cardUI.DisableEffect();                       
					cardUI.InitCardUI(posX, "CardUI");                            
				}
			}
		}
		// Reached when the prefab failed to load or has no CardUI, so the slot is hidden.
		if (!cardUI) {
			SetActive(heroCardHolder, false);
			return;
		}
		cardUI.SetActive(true);
		cardUI.SetCardUI(card, true);
		SetActive(heroCardHolder, true);
    }
}
