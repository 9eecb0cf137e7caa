/*
 * Fills one skill list entry with a skill's localized name and description, or with a no-skill
 * label when no skill is given. It then makes the entry's collider taller.
 */
using UnityEngine;

public class MonsterInfoSkillItem : BaseBehaviour
{
	[SerializeField] private UILabel		m_skillNameLabel;
	[SerializeField] private UILabel		m_skillDescLabel;

	//=====================================================
	// public
	//=====================================================
	public void SetMonsterSkill(Info.InfoSkill infoSkill)
	{
		// When infoSkill tests false, the name shows the COMMON_NO_SKILL text and the description
		// is blanked.
		if (infoSkill)
		{
			SetLabelText_new(m_skillNameLabel, Util.SkillUtil.GetSkillName(infoSkill), infoSkill.GetSource_name());
			SetLabelText_new(m_skillDescLabel, Util.SkillUtil.GetSkillDescription(infoSkill), infoSkill.GetSource_description());
		}
		else
		{
			FormatLabel(m_skillNameLabel, "COMMON_NO_SKILL");
			SetLabelText(m_skillDescLabel, "");
		}
        NGUITools.AddWidgetCollider(gameObject);
        // The widget-fitted collider is made 15 units taller, and its x and z sizes are kept.
        gameObject.GetComponent<BoxCollider>().size = new Vector3(gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y + 15, gameObject.GetComponent<BoxCollider>().size.z);
	}
}
