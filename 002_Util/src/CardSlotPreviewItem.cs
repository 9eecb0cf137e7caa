/*
 * Renders one card-slot preview. SetUI stores the slot info and then runs four steps in order.
 * SetAttr first computes a frame color from the slot's attribute. SetFrame and SetSlotBuff then
 * paint the attribute frames and the buff label with that shared color, so they must run after it.
 * SetSkill toggles the skill frames, and InitUI only records the slot number.
 */
using UnityEngine;

public class CardSlotPreviewItem : BaseBehaviour {
	[SerializeField] private UISprite m_normalFrame;
	[SerializeField] private UISprite m_normalAttrFrame;
	[SerializeField] private UISprite m_skillFrame;
	[SerializeField] private UISprite m_skillAttrFrame;
	[SerializeField] private UILabel m_slotBuffLabel;

	private int m_slotNumber;
	private Color m_frameColor = Color.white;
	private Info.InfoHeroCardSlot m_ihcs;

	public void InitUI (int slotNumber) {
		m_slotNumber = slotNumber;
	}

	public void SetUI (Info.InfoHeroCardSlot ihcs) {
		m_ihcs = ihcs;

		SetAttr();
		SetFrame();
		SetSkill();
		SetSlotBuff();
	}

	/// <summary>
	/// Unmatched attribute types fall back to white. A null slot returns early and keeps the
	/// previous color, which starts as white.
	/// </summary>
	void SetAttr () {
		if (m_ihcs == null) return;

		if (m_ihcs.attrtype == AttrType.Earth) 			m_frameColor = new Color(255/255f, 206/255f, 000/255f, 255/255f);	// Earth 	(FFCE00)
		else if (m_ihcs.attrtype == AttrType.Fire)	m_frameColor = new Color(255/255f, 045/255f, 045/255f, 255/255f);	// Fire (FF2D2D)
		else if (m_ihcs.attrtype == AttrType.Air)	m_frameColor = new Color(053/255f, 225/255f, 030/255f, 255/255f);	// Air (35E11E)
		else if (m_ihcs.attrtype == AttrType.Water)	m_frameColor = new Color(045/255f, 133/255f, 255/255f, 255/255f);	// Water	(2D85FF)
		else 											m_frameColor = Color.white;
	}

	void SetFrame () {
		m_normalAttrFrame.color = m_frameColor;
		m_skillAttrFrame.color = m_frameColor;
	}

	void SetSkill () {
		if (m_ihcs == null) return;

		// Both skill frames are shown only when the slot's skill type is not None.
		m_skillFrame.gameObject.SetActive(m_ihcs.skilltype != Battle.SkillType.None);
		m_skillAttrFrame.gameObject.SetActive(m_ihcs.skilltype != Battle.SkillType.None);
	}

	void SetSlotBuff () {
		// For example, Fire with a ratio of 10 shows "+10%" in red. No attribute or a zero ratio
		// clears the label, which still takes the current frame color.
		if (m_ihcs != null && m_ihcs.attrtype != AttrType.None && m_ihcs.slot_attr_addatk_ratio != 0) {
			m_slotBuffLabel.text = "+" + m_ihcs.slot_attr_addatk_ratio + "%";
		}
		else {
            m_slotBuffLabel.text = string.Empty;
		} 
		m_slotBuffLabel.color = m_frameColor;
	}
}
