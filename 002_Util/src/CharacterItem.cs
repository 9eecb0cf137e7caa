/*
 * Displays one character cell and serves two flows. In the first, Set(InfoHeroGroup) and Refresh
 * check whether the user owns the hero group and fall back to a level-1 template character if not.
 * They then update the thumbnail, level, lock, main-character mark and badge. In the second, the
 * Sett overloads and showUI serve a character-choice popup: they resolve a character or serial to
 * an InfoCharacter and set the visuals directly, or hide the item when given nothing. A long press
 * opens the card slot popup.
 */
using UnityEngine;

public class CharacterItem : BaseBehaviour {
	[SerializeField] private UITexture   m_charThumbnail;
	[SerializeField] private UILabel     m_levelLabel;
	[SerializeField] private GameObject  m_lockSprite;
	[SerializeField] private GameObject  m_mainCharSprite;
	[SerializeField] private GameObject  m_highlightSprite;
	[SerializeField] private GameObject  m_ribbonObj;
	[SerializeField] private GameObject  m_newRibbon;
	[SerializeField] private GameObject  m_bestRibbon;
	/// <summary>
	/// SetBadge indexes this with badgetype minus one, so badge type 1 uses entry 0.
	/// </summary>
	[SerializeField] private GameObject[] m_badge = new GameObject[4];
	
	public Info.InfoHeroGroup ihg { get { return m_ihg; } }
	public Info.InfoCharacter ic  { get { return m_ic;  } }
	public Data.Character character { get { return m_character; } }
	public bool isMyCharacter { get { return m_isMyCharacter; } }
	/// <summary>
	/// True only for an owned character whose uhsn equals the user's main_uhsn. Template characters
	/// for unowned groups always report false.
	/// </summary>
	public bool isMainCharacter {
		get {
			if (m_isMyCharacter && m_character != null)
				return m_character.uhsn == dataManager.myUser.main_uhsn;
			return false;
		}
	}
	
	/// <summary>
	/// The cell starts with all badges, the lock, the main mark and the highlight hidden.
	/// </summary>
	void Awake () {
		foreach (GameObject obj in m_badge)
			obj.SetActive(false);

		ShowLock(false);
		ShowMainChar(false);
		SetSelect(false);
	    AddOnLongClick(gameObject, OnLongClickThumbnail);
	}

	void OnLongClickThumbnail (GameObject go) {
        // Prefers the sn of m_ic, which the hero-group flow sets. It falls back to the serial
        // stored by the popup flow.
        popupManager.ShowCardSlotPopup(ic != null ? ic.sn : m_infoCharacterSN, null, null);
	}

	Info.InfoHeroGroup m_ihg;
	Info.InfoCharacter m_ic;
	Data.Character m_character;
	bool m_isMyCharacter;
	public void Set (Info.InfoHeroGroup ihg) {
		if (ihg == null)
			return;
		
		m_ihg = ihg;
		
		SetInfo();
		SetThumbnail();
		SetLock();
		SetMain();
		SetBadge();
	}
	
	void SetInfo () {
		// if user doesn't have it
		m_character = Util.HeroUtil.GetCharacter(m_ihg.ihgsn);
		
		if (m_character == null) {
			// Get base info
			m_ic = infoManager.infoCharacterMap[infoManager.infoHeroMap2[m_ihg.ihgsn][1].icsn];
			m_character = Util.CharacterUtil.CreateCharacter(m_ic, 1);
			
			m_isMyCharacter = false;
		} else {
			m_ic = infoManager.infoCharacterMap[m_character.ihsn];
			m_isMyCharacter = true;
		}
	}
	
	void SetThumbnail () {
		SetActive(m_charThumbnail, false);
		// The thumbnail stays hidden until the load callback reports success, so a failed load
		// leaves it hidden.
		SetCharThumb(m_charThumbnail, m_ic, false, delegate(string filename, bool bSuccess) {
			SetActive(m_charThumbnail, bSuccess);
		});		

		m_levelLabel.text = m_character.level.ToString();
	}

    void SetLock () {
		ShowLock(!m_isMyCharacter);
	}

	void ShowLock (bool bshow) {
		m_levelLabel.color = bshow ? Color.grey : Color.white;
		m_lockSprite.SetActive(bshow);
	}

	public void SetMain () {
		ShowMainChar(isMyCharacter && m_character.uhsn == dataManager.myUser.main_uhsn);
	}
	
	void ShowMainChar (bool bshow) {
		// Returning when the sprite is already in the requested state keeps Refresh from
		// restarting the tweens and reloading the effect.
		if (m_mainCharSprite.activeSelf == bshow) {
			return;
		}
		
		// Effect for main char
        TweenScale[] tweens = m_mainCharSprite.GetComponentsInChildren<TweenScale>(true);
        foreach (TweenScale ts in tweens) {
			// Hiding resets the scale tweens, and showing plays them forward. The effect prefab is
			// then loaded onto the shown sprite.
			if (!bshow) ts.Reset();
			else        ts.Play(true);
        }
		
		SetActive(m_mainCharSprite, bshow);
		
		if (bshow) {
			PrefabManager.LoadUIEffect(m_mainCharSprite, PrefabManager.UIEffect.Character_SetMainEffect);
		}
	}

	void SetBadge () {
		// Badges appear only for unowned groups. A badgetype of 0 shows none.
		if (m_ihg.badgetype > 0 && !m_isMyCharacter) {
			m_badge[m_ihg.badgetype - 1].SetActive(true);
		}
    }

	public void SetSelect (bool bselect) {
		SetActive(m_highlightSprite, bselect);
	}

	/// <summary>
	/// Reruns the chain from Set on the stored m_ihg, so Set must have received a non-null group
	/// first.
	/// </summary>
	public void Refresh () {
		SetInfo();
		SetThumbnail();
		SetLock();
		SetMain();
		SetBadge();
	}

	void SetEnable (bool isEnable) {
		// Disabled items are drawn at half alpha.
		SetWidgetAlpha(m_charThumbnail, isEnable ? 1.0f : 0.5f);
	}
	
	



	// Choose New Character Popup
	public int icharSN { get { return m_infoCharacterSN;} }
	public Info.InfoHero2 infoHero { get { return m_infoHero;} }

	/// <summary>
	/// A null character hides the item. Otherwise the item shows the owned level, unlocked, with
	/// the main mark when its uhsn is the user's main.
	/// </summary>
	public void Sett (Data.Character character, bool isSelected) {
		if (character) {
			Info.InfoHero2 infoHero = infoManager.infoHeroMap[character.ihsn];
			bool isMain = character.uhsn == dataManager.myUser.main_uhsn;
			Set(infoHero, isSelected, isMain, character.level, false);
		} else {
			SetEmpty();
		}
	}
	
	/// <summary>
	/// A hero given without an owned character is shown locked at level 1 and never marked as main.
	/// </summary>
	public void Sett (Info.InfoHero2 infoHero, bool isSelected) {
		Set(infoHero, isSelected, false, 1, true);
	}
	
	/// <summary>
	/// Looks up the InfoCharacter by the hero's icsn and remembers the hero so the infoHero
	/// property can return it.
	/// </summary>
	void Set (Info.InfoHero2 infoHero, bool isSelected, bool isMain, int level, bool isLocked, bool cropThumbnail = false) {
		if (infoHero) {
			m_infoHero = infoHero;
			Info.InfoCharacter infoCharacter = infoManager.infoCharacterMap[infoHero.icsn];

			Set(infoCharacter, isSelected, isMain, level, isLocked, cropThumbnail);
		} else {
			SetEmpty();
		}
	}
	
	void Set (Info.InfoCharacter infoCharacter, bool isSelected, bool isMain, int level, bool isLocked, bool cropThumbnail = false) {
		if (infoCharacter) {
			m_infoCharacterSN = infoCharacter.sn;
			
			SetActive(m_charThumbnail, false);
			SetCharThumb(m_charThumbnail, infoCharacter, cropThumbnail, delegate(string filename, bool bSuccess) {
				SetActive(m_charThumbnail, bSuccess);
			});
			
			SetSelect(isSelected);
			ShowMainChar(isMain);
			SetLabelText(m_levelLabel, level);
			ShowLock(isLocked);
		} else {
			SetEmpty();
		}
	}
	
	/// <summary>
	/// Clears both stored identifiers and deactivates the whole item.
	/// </summary>
	void SetEmpty () {
		m_infoHero = null;
		m_infoCharacterSN = 0;
		SetActive(false);
	}
	
	private int m_infoCharacterSN;
	private GameObject m_parent;
	private UIEventListener.VoidDelegate m_clickFunc;


	private Info.InfoHero2 m_infoHero;
	private bool m_isMainChar;
	/// <summary>
	/// Scans the owned characters for one whose ihsn equals icharSN. A match is shown unlocked with
	/// its level through SetData. Otherwise SetLock shows the item locked and dimmed.
	/// </summary>
	public void showUI (int icharSN, UIEventListener.VoidDelegate funcClick, GameObject parent) {
		m_infoCharacterSN = icharSN;
		m_parent = parent;
		m_clickFunc = funcClick;
		UIEventListener.Get(gameObject).onClick = OnItemClick;

		foreach	(Data.Character mycharInfo in dataManager.myCharacterMap.Values) {
			if(mycharInfo.ihsn == icharSN) {
				SetData (mycharInfo);
				return;
			}
		}
		SetLock(icharSN);
	}
	
	
	void OnItemClick (GameObject go) {
		if (m_clickFunc != null) {
			m_clickFunc(gameObject);
		}
	}

	void SetData (Data.Character chData) {
		ShowLock(false);
		SetEnable(true);
		m_highlightSprite.SetActive(false);
		m_levelLabel.text = chData.level.ToString();
		ShowMainChar(chData.uhsn == dataManager.myUser.main_uhsn);
		SetCharImg(chData.ihsn);
	}
	
	void SetCharImg (int icharSN) {
		Info.InfoCharacter info = infoManager.infoCharacterMap[icharSN];
		if (info == null) {
			return;
		}

		SetActive(m_charThumbnail, false);
		SetCharThumb(m_charThumbnail, info, delegate(string filename, bool bSuccess) {
			SetActive(m_charThumbnail, bSuccess);
		});		
	}
	
	/// <summary>
	/// Used when the user does not own the character: the lock is shown, the image still loads, and
	/// the thumbnail is halved in alpha.
	/// </summary>
	void SetLock (int icharSN) {
		ShowLock(true);
		SetCharImg(icharSN);
		SetEnable(false);
	}

	public void ShowNewMark (bool isNew)
	{
		SetActive (m_newRibbon, isNew);
	}
	
	public void ShowBestMark (bool isBest)
	{
		SetActive (m_bestRibbon, isBest);
	}
}
