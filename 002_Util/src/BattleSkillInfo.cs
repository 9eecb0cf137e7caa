/*
 * Fills a skill info panel with the skill's name and up to three effect rows, each with an icon
 * and a text. Rows are filled in order, only for effects with non-empty text, and any rows left
 * over are hidden.
 */
using UnityEngine;

public class BattleSkillInfo : BaseBehaviour {
	
	[SerializeField]
	private UILabel 	m_skillNameLabel 		= null;
	[SerializeField]
	private GameObject[] 	m_skillEffectInfos = { null, null, null };
	[SerializeField]
	private UISprite[] 	m_skillEffectIcons = { null, null, null };
	[SerializeField]
	private UILabel[]	m_skillEffectLabels = { null, null, null };

	private bool m_inited = false;

	private void Awake() {
		SetActive(m_skillEffectInfos[0], false);
		SetActive(m_skillEffectInfos[1], false);
		SetActive(m_skillEffectInfos[2], false);
		m_inited = true;
	}

	public void Set(Info.InfoSkill infoSkill, int skillLevel){
		// Set can run before Awake; calling Awake here makes sure the rows start hidden.
		if (!m_inited) Awake();
		if(!infoSkill) return;
		SetLabelText_new(m_skillNameLabel, Util.SkillUtil.GetSkillName(infoSkill, skillLevel), infoSkill.GetSource_name());

		int cnt = 0;
		foreach (var infoEffect in Util.SkillUtil.GetInfoSkillEffects(infoSkill)){
			if(!infoEffect) continue;
			
			string effectText = Util.SkillUtil.GetSkillEffectBuffText(infoEffect, skillLevel);
			if(string.IsNullOrEmpty(effectText)) continue;

			SetSpriteName(m_skillEffectIcons[cnt], Util.SkillUtil.GetBuffThumbnail(infoEffect));
			SetLabelText_new(m_skillEffectLabels[cnt], effectText, infoEffect.GetSource_buffText());
			SetActive(m_skillEffectInfos[cnt], infoEffect ? true : false);
			cnt++;
		}

		// Hides the unused rows; e.g. two effects with text leave the row at index 2 hidden.
		for(;cnt<m_skillEffectInfos.Length;cnt++)
			SetActive(m_skillEffectInfos[cnt], false);
	}
}
