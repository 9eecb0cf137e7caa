/*
 * Shows one character portrait tile for a user, a hero or a monster, and opens a detail popup for
 * it on long press. Callers call InitUI first, which stores the click handler, scales the tile and
 * hides it. A later SetUser, SetMonster or SetHero looks the character up in
 * infoManager.infoCharacterMap, stores the kind, level, arena grade and user serial in fields, and
 * reactivates the tile. LongClickThumbnail reads those same fields, so it acts on whatever the
 * latest Set call stored.
 */
using UnityEngine;
using Info;
using Data;
using Enum;
using Util;

public class CharacterThumbnail : BaseBehaviour {
	#region Inspector Variables
	[SerializeField] UISprite m_frameSprite;
	[SerializeField] UITexture m_thumbnailTexture;
	[SerializeField] UILabel m_levelLabel;

	[SerializeField] GameObject m_emptySprite;

	[SerializeField] GameObject m_guildObj;
	[SerializeField] UISprite m_guildRole;

	[SerializeField] GameObject m_mainCharObj;
	[SerializeField] GameObject m_mainChar;

	[SerializeField] GameObject m_selectSprite;
	[SerializeField] GameObject m_newBadge;
	#endregion
	#region Member Variables
	UIEventListener.VoidDelegate m_onClick;
	ThumbnailType m_type;
	MonsterInfoPopup.MonsterInfoMode m_monsterMode;
	/// <summary>
	/// Stays null until a Set call finds the character; long press does nothing while it is null.
	/// </summary>
	InfoCharacter m_ic = null;
	Data.Character m_character = null;
	int m_level = 0;
	int m_iagsn = 0;
	int m_usn = 0;
	GameObject m_parent = null;
	bool m_showInfoPopup = true;
	#endregion
	#region Properties
	public Data.Character character { get { return m_character; } }
	#endregion
	#region MonoBehaviour Functions
	void Awake() {
		AddOnLongClick(gameObject, LongClickThumbnail);
		AddOnClick(gameObject, OnClickItem);
		m_levelLabel.text = string.Empty;
		m_guildObj.SetActive(false);
		m_mainCharObj.SetActive(false);
		m_selectSprite.SetActive(false);
		m_newBadge.SetActive(false);
	}
	/// <summary>
	/// Opens the popup that fits m_type. A user tile opens only for another player with a positive
	/// serial, so the player's own tile and serial 0 do nothing.
	/// </summary>
	public void LongClickThumbnail(GameObject go) {
		if (m_ic == null)
			return;
		if (!m_showInfoPopup)
			return;

		if (m_type == ThumbnailType.User) {
			if (m_usn != dataManager.GetUSN() && m_usn > 0)
				popupManager.ShowFriendHomePopup(m_usn, m_ic.sn, null, null);
		} else if (m_type == ThumbnailType.Hero) {
			popupManager.ShowCardSlotPopup(m_ic.sn, null, null);
		} else if (m_type == ThumbnailType.Monster) {
			GameObject popupObj = popupManager.Show(PopupManager.Popup.Mission_MonsterInfo);
			popupObj.GetComponent<MonsterInfoPopup>().ShowMonsterInfo(m_ic.sn, m_level, m_monsterMode);
		}
	}
	void OnClickItem(GameObject go) {
		if (m_onClick != null)
			m_onClick(go);
	}
	#endregion
	#region Public Functions
	/// <summary>
	/// Both short overloads pass LongClickThumbnail as the click handler, so a plain tap opens the
	/// same popup as a long press.
	/// </summary>
	public void InitUI(GameObject parent) {
		InitUI(parent, LongClickThumbnail, true, 1f);
	}
	public void InitUI(GameObject parent, float scaleFactor) {
		InitUI(parent, LongClickThumbnail, true, scaleFactor);
	}
	public void InitUI(GameObject parent, UIEventListener.VoidDelegate OnClick, bool showInfoPopup = true, float scaleFactor = 1f) {
		m_parent = parent;
		m_onClick = OnClick;
		m_showInfoPopup = showInfoPopup;
		this.transform.localScale = Vector3.one * scaleFactor;
		HideUI();
	}

	/// <summary>
	/// A failed lookup returns before any other field is written, so the old type, level and
	/// serials stay in place and only the tile is hidden.
	/// </summary>
	public void SetUser(int ihsn, int level, int iagsn, int usn) {
		m_ic = infoManager.infoCharacterMap[ihsn];
		if (m_ic == null) {
			HideUI();
			return;
		}

		m_type = ThumbnailType.User;
		m_level = level;
		m_iagsn = iagsn;
		m_usn = usn;
		gameObject.SetActive(true);
		SetDefaultUI();
		SetArenaGrade();
	}

	public void SetMonster(int infoSN, int level, bool isBoss, MonsterInfoPopup.MonsterInfoMode monsterMode = MonsterInfoPopup.MonsterInfoMode.None) {
		m_ic = infoManager.infoCharacterMap[infoSN];
		if (m_ic == null) {
			HideUI();
			return;
		}
		m_type = ThumbnailType.Monster;
		m_level = level;
		m_monsterMode = monsterMode;
		gameObject.SetActive(true);
		SetDefaultUI();
		SetMonsterFrame(isBoss);
	}

	/// <summary>
	/// A null character is looked up as info serial 0; if that yields nothing, showEmpty chooses
	/// between the empty placeholder and hiding. m_character keeps the passed object, even null,
	/// for the character property.
	/// </summary>
	public void SetHero(Data.Character character, int iagsn, int usn, bool showMain = false, bool showEmpty = false) {
		m_character = character;
		if (character == null)
			SetHero(0, 0, iagsn, usn, showMain, showEmpty);
		else
			SetHero(character.ihsn, character.level, iagsn, usn, showMain, showEmpty);
	}
	void SetHero(int infoSN, int level, int iagsn, int usn, bool showMain, bool showEmpty) {
		m_ic = infoManager.infoCharacterMap[infoSN];
		if (m_ic == null && !showEmpty) {
			HideUI();
			return;
		}

		m_type = ThumbnailType.Hero;
		m_level = level;
		m_iagsn = iagsn;
		m_usn = usn;
		gameObject.SetActive(true);
		if (m_ic != null)
			SetDefaultUI();
		else
			SetEmptyUI();
		SetArenaGrade();
		if (showMain)
			SetMainChar();
	}

	public void HideUI() {
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// The portrait loads through SetCharThumb's callback, which swaps in the empty sprite when
	/// loading fails; the level label is written at once without waiting for it.
	/// </summary>
	void SetDefaultUI() {
		SetCharThumb(m_thumbnailTexture, m_ic, (filename, bSuccess) => {
			SetActive(m_thumbnailTexture, bSuccess);
			SetActive(m_emptySprite, !bSuccess);
		});
		m_levelLabel.text = m_level.ToString();
	}

	void SetEmptyUI() {
		SetActive(m_thumbnailTexture, false);
		SetActive(m_emptySprite, true);
		m_levelLabel.text = string.Empty;
	}

	/// <summary>
	/// Grade serials group by threes: 1–3 platinum, 4–6 gold, 7–9 silver and 10–12 bronze, while 0,
	/// negatives and values above 12 get the plain frame. For example, m_iagsn 5 falls in the
	/// second band and gives bg_thumb_gold.
	/// </summary>
	void SetArenaGrade() {
		if (0 < m_iagsn && m_iagsn <= 3) {
			m_frameSprite.spriteName = "bg_thumb_platinum";
		} else if (3 < m_iagsn && m_iagsn <= 6) {
			m_frameSprite.spriteName = "bg_thumb_gold";
		} else if (6 < m_iagsn && m_iagsn <= 9) {
			m_frameSprite.spriteName = "bg_thumb_silver";
		} else if (9 < m_iagsn && m_iagsn <= 12) {
			m_frameSprite.spriteName = "bg_thumb_bronze";
		} else {
			m_frameSprite.spriteName = "bg_thumb";
		}
	}

	/// <summary>
	/// Monsters always use the plain frame, and bosses are marked only by tinting it red.
	/// </summary>
	void SetMonsterFrame(bool isBoss) {
		m_frameSprite.spriteName = "bg_thumb";
		m_frameSprite.color = isBoss ? Color.red : Color.white;
	}

	public void SetGuildRole(int role) {
		m_guildObj.SetActive(true);
		if (role == Util.GuildUtil.ROLE_MASTER)
			m_guildRole.spriteName = "ico_master";
		else if (role == Util.GuildUtil.ROLE_SUBMASTER)
			m_guildRole.spriteName = "ico_sub_master";
		m_guildRole.gameObject.SetActive(role == Util.GuildUtil.ROLE_MASTER || role == Util.GuildUtil.ROLE_SUBMASTER);
	}

	/// <summary>
	/// Shows the mark only when the tile belongs to the current user and its info serial matches
	/// that user's main character, so other players' tiles never get it through this path.
	/// </summary>
	void SetMainChar() {
		m_mainCharObj.SetActive(true);
		if (m_ic == null) {
			m_mainChar.SetActive(false);
			return;
		}
		if (m_usn == dataManager.GetUSN()) {
			m_mainChar.SetActive(m_ic.sn == CharacterUtil.GetMainCharacter().ihsn);
		} else {
			m_mainChar.SetActive(false);
		}
	}
	public void SetMainChar(bool isMain) {
		m_mainCharObj.SetActive(true);
		m_mainChar.SetActive(isMain);
	}

	public void SetSelect(bool isSelect) {
		m_selectSprite.SetActive(isSelect);
	}

	public void SetNewBadge(bool isNew) {
		m_newBadge.SetActive(isNew);
	}
	#endregion

	enum ThumbnailType {
		None = 0,
		User,
		Hero,
		Monster
	}
}
