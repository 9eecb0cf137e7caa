/*
 * A popup that fills up to four checkbox slots with step-1 guild guardians, showing each one's
 * thumbnail, HP, attribute, attack and default buff, and returns the chosen icsn to the
 * GuildCreateUI on the parent object. After Awake, ShowUI must be called with the parent and the
 * current selection so the slots are filled. Clicking a slot records that slot's icsn. The select
 * button passes m_selectedICSN to GuildCreateUI.SelectGuardian and then destroys the popup.
 */
using System;
using UnityEngine;

using Data;
using Info;
using Util;

/// <summary>
/// Guild select guardian popup.
/// </summary>
public class GuildSelectGuardianPopup : PopupObject {

	[SerializeField]
	private GameObject			m_closeBtn		= null;
	[SerializeField]
	private GameObject			m_selectBtn		= null;

	private GameObject			m_parent		= null;
	/// <summary>
	/// Zero means no guardian has been chosen, and OnClickSelect passes it on unchanged.
	/// </summary>
	private int					m_selectedICSN	= 0;

	[SerializeField]
	private UICheckbox[]		m_guardianBtn	= new UICheckbox[4];
	[SerializeField]
	private UISprite[]			m_frame			= new UISprite[4];
	[SerializeField]
	private UITexture[]			m_thumbnail		= new UITexture[4];
	[SerializeField]
	private UILabel[]			m_nameLabel		= new UILabel[4];
	[SerializeField]
	private UILabel[]			m_attrLabel		= new UILabel[4];
	[SerializeField]
	private UILabel[]			m_hpLabel		= new UILabel[4];
	[SerializeField]
	private UISprite[]			m_attrSprite	= new UISprite[4];
	[SerializeField]
	private UILabel[]			m_atkLabel		= new UILabel[4];
	[SerializeField]
	private UILabel[]			m_buffName		= new UILabel[4];
	[SerializeField]
	private UISprite[]			m_upLine		= new UISprite[4];
	[SerializeField]
	private UISprite[]			m_downLine		= new UISprite[4];

	/// <summary>
	/// Maps each slot to its guardian's icsn. OnClickGuardian looks up the clicked checkbox's slot
	/// here.
	/// </summary>
	private int[]				m_guardianICSN	= new int[4];


	/// <summary>
	/// Awake
	/// </summary>
	private void Awake() {
		// on click
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_selectBtn, OnClickSelect);
		foreach(var btn in m_guardianBtn) {
			AddOnClick(btn, OnClickGuardian);
		}

		// show popup
		ShowPopup();
	}

	/// <summary>
	/// Raises the click close event.
	/// </summary>
	/// <param name="go">Go.</param>
	private new void OnClickClose(GameObject go) {
		// Declared with new to hide the base OnClickClose. The Awake binding uses this version,
		// which destroys the popup through popupManager.
		popupManager.DestroyPopup(gameObject);
	}

	/// <summary>
	/// Raises the click select event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickSelect(GameObject go) {
		// Needs ShowUI to have set m_parent to an object that carries a GuildCreateUI.
		m_parent.GetComponent<GuildCreateUI>().SelectGuardian(m_selectedICSN);

		popupManager.DestroyPopup(gameObject);
	}

	/// <summary>
	/// Shows the UI.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="selectedICSN">Selected ICSN.</param>
	public void ShowUI(GameObject parent, int selectedICSN) {
		m_parent	= parent;
		SetGuardianData(selectedICSN);

		// With an existing selection, optionCanBeNone is turned off on every checkbox, so the
		// choice cannot be cleared back to none.
		if(selectedICSN > 0) {
			foreach(var btn in m_guardianBtn) {
				btn.optionCanBeNone = false;
			}
		}
	}

	/// <summary>
	/// Sets the guardian data.
	/// </summary>
	/// <param name="selectedICSN">Selected ICSN.</param>
	private void SetGuardianData(int selectedICSN) {
		int index = 0;

		// Slots are filled in the map's enumeration order, one per step-1 entry.
		foreach(var info in infoManager.infoGuildGuardianMap.Values) {
			if(info.step == 1) {
				// Only the entry matching selectedICSN is marked selected. If none matches,
				// m_selectedICSN stays 0.
				SetGuardianDetailData(index++, info.icsn, selectedICSN == info.icsn);
			}
		}
	}

	/// <summary>
	/// Sets the guardian detail data.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="icsn">Icsn.</param>
	/// <param name="isSelected">If set to <c>true</c> is selected.</param>
	private void SetGuardianDetailData(int index, int icsn, bool isSelected) {
		InfoCharacter info = infoManager.infoCharacterMap[icsn];
		// The HP and attack values shown come from the Character this call builds from the info.
		Character data = CharacterUtil.CreateCharacter(info, 1);

		m_guardianICSN[index] = icsn;

		// thumbnail
		SetActive(m_thumbnail[index], false);
		resourceManager.SetImage(
			m_thumbnail[index],
			info.thumbnail,
			delegate(string filename, bool bSuccess) {
				SetActive(m_thumbnail[index], bSuccess);
			}
		);

		// basic info
		m_nameLabel[index].text = info.name;
		m_hpLabel[index].text = data.hp.ToString("N0");

		// attr
		m_attrSprite[index].spriteName = "ico_atk_" + info.attribution.ToString().ToLower();
		m_attrLabel[index].text = GetScript("COMMON_ATTR_" + info.attribution.ToString().ToUpper());

		// atk
		if(info.attribution == AttrType.Earth) {
			m_atkLabel[index].text = data.atk_earth.ToString("N0");
			m_frame[index].color = new Color(255/255f, 209/255f, 8/255f, 255/255f);
			m_upLine[index].color = new Color(255/255f, 255/255f, 255/255f, 255/255f);
			m_upLine[index].spriteName = "bg_line_win";
			m_downLine[index].color = new Color(255/255f, 255/255f, 255/255f, 255/255f);
			m_downLine[index].spriteName = "bg_line_win";
		} else if(info.attribution == AttrType.Fire) {
			m_atkLabel[index].text = data.atk_fire.ToString("N0");
			m_frame[index].color = new Color(255/255f, 0/255f, 0/255f, 255/255f);
			m_upLine[index].color = new Color(178/255f, 0/255f, 0/255f, 255/255f);
			m_upLine[index].spriteName = "bg_line_win";
			m_downLine[index].color = new Color(178/255f, 0/255f, 0/255f, 255/255f);
			m_downLine[index].spriteName = "bg_line_win";
		} else if(info.attribution == AttrType.Air) {
			m_atkLabel[index].text = data.atk_air.ToString("N0");
			m_frame[index].color = new Color(51/255f, 206/255f, 11/255f, 255/255f);
			m_upLine[index].color = new Color(158/255f, 222/255f, 47/255f, 255/255f);
			m_upLine[index].spriteName = "bg_line_continue";
			m_downLine[index].color = new Color(158/255f, 222/255f, 47/255f, 255/255f);
			m_downLine[index].spriteName = "bg_line_continue";
		} else if(info.attribution == AttrType.Water) {
			m_atkLabel[index].text = data.atk_water.ToString("N0");
			m_frame[index].color = new Color(17/255f, 146/255f, 255/255f, 255/255f);
			m_upLine[index].color = new Color(0/255f, 244/255f, 255/255f, 255/255f);
			m_upLine[index].spriteName = "bg_line_result";
			m_downLine[index].color = new Color(0/255f, 244/255f, 255/255f, 255/255f);
			m_downLine[index].spriteName = "bg_line_result";
		}

		// default buff
		m_buffName[index].text = SkillUtil.GetSkillDescription(infoManager.infoSkillMap[infoManager.infoGuildGuardianMap[icsn].default_buff_issn]);

		// checkbox
		m_guardianBtn[index].isChecked = isSelected;
		// m_selectedICSN is written only for a selected slot here.
		if(isSelected) {
			m_selectedICSN = icsn;
		}
	}

	/// <summary>
	/// Raises the click guardian event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickGuardian(GameObject go) {
		// Array.IndexOf finds the clicked checkbox's slot, and that slot's icsn becomes the
		// selection. From the first click on, no checkbox can be cleared back to none.
		m_selectedICSN = m_guardianICSN[Array.IndexOf(m_guardianBtn, go.GetComponent<UICheckbox>())];
		foreach(var btn in m_guardianBtn) {
			btn.optionCanBeNone = false;
		}
	}
}
