/*
 * Shows a skill cut-in with the skill's image, its name and up to three effect texts, and destroys
 * itself once its Animation clip has played. Set starts an image load and keeps the image hidden
 * until the load callback reports success. It then collects the non-empty buff texts and turns on
 * only the layout group whose label count matches, from zero to three. When the object is
 * destroyed, the onDestory callback lets the owner react to the cut-in going away.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(Animation))]
public class BattleSkillCutIn : BaseBehaviour {
	
	#region skill

	[SerializeField]
	private UITexture m_cutInImage = null;
	
	[SerializeField]
	private GameObject	m_skillEffect0 = null;
	[SerializeField]
	private UILabel	m_skillLabel0 = null;

	[SerializeField]
	private GameObject	m_skillEffect1 = null;
	[SerializeField]
	private UILabel	m_skillLabel1 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel1_1 = null;

	[SerializeField]
	private GameObject	m_skillEffect2 = null;
	[SerializeField]
	private UILabel	m_skillLabel2 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel2_1 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel2_2 = null;

	[SerializeField]
	private GameObject	m_skillEffect3 = null;
	[SerializeField]
	private UILabel	m_skillLabel3 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel3_1 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel3_2 = null;
	[SerializeField]
	private UILabel	m_skillEffectLabel3_3 = null;
	
	#endregion

	/// <summary>
	/// Called from OnDestroy, so it fires after the timed Destroy scheduled in Awake or after any
	/// other destruction.
	/// </summary>
	public Action onDestory = null;




	private void Awake() {
		// Scheduling destruction here makes the lifetime equal to the clip length, whenever Set is
		// called.
		Destroy(gameObject, animation.clip.length);
		SetActive(m_cutInImage, false);
	}

	private void OnEnable() {
	}

	public void Set(Info.InfoSkill infoSkill, int skillLevel){
		// Hides any earlier image while the new one loads; OnSetImage shows it again only on
		// success.
		SetActive(m_cutInImage, false);
		
		var skillCard = infoManager.infoCardMapByISSN[infoSkill.sn];
		// A card tied to this skill gives a file name built from its icsn, e.g. icsn 123 gives
		// "cutin_123.png"; otherwise the skill's thumbnail is used.
		var cutInImage = skillCard ? 
			string.Format("cutin_{0}.png", skillCard.icsn) : infoSkill.thumbnail;
		resourceManager.SetImage(m_cutInImage, cutInImage, OnSetImage);

		List<string> LabelBuffTexts =  new List<string>();
		Info.InfoSkillEffect effectInfo1 = Util.SkillUtil.GetInfoSkillEffect1(infoSkill);
		Info.InfoSkillEffect effectInfo2 = Util.SkillUtil.GetInfoSkillEffect2(infoSkill);
		Info.InfoSkillEffect effectInfo3 = Util.SkillUtil.GetInfoSkillEffect3(infoSkill);
		string LabelBuffText1 = Util.SkillUtil.GetSkillEffectBuffText(effectInfo1, skillLevel);
		string LabelBuffText2 = Util.SkillUtil.GetSkillEffectBuffText(effectInfo2, skillLevel);
		string LabelBuffText3 = Util.SkillUtil.GetSkillEffectBuffText(effectInfo3, skillLevel);
		// Empty texts are dropped, so the list holds only texts that will be shown, kept in effect
		// order.
		if (!string.IsNullOrEmpty(LabelBuffText1)) LabelBuffTexts.Add(LabelBuffText1);
		if (!string.IsNullOrEmpty(LabelBuffText2)) LabelBuffTexts.Add(LabelBuffText2);
		if (!string.IsNullOrEmpty(LabelBuffText3)) LabelBuffTexts.Add(LabelBuffText3);

		int size = LabelBuffTexts.Count;

		// For counts 0 to 3, exactly one of the four groups ends up active.
		SetActive(m_skillEffect0, size == 0);
		SetActive(m_skillEffect1, size == 1);
		SetActive(m_skillEffect2, size == 2);
		SetActive(m_skillEffect3, size == 3);

		var skillName = Util.SkillUtil.GetSkillName(infoSkill, skillLevel);
		switch(size) {
		case 0:
			SetLabelText_new(m_skillLabel0, skillName, infoSkill.GetSource_name());
			break;
		case 1:
			SetLabelText_new(m_skillLabel1, skillName, infoSkill.GetSource_name());
			SetLabelText_new(m_skillEffectLabel1_1, LabelBuffTexts[0], effectInfo1.GetSource_buffText());
			break;
		case 2:
			SetLabelText_new(m_skillLabel2, skillName, infoSkill.GetSource_name());
			SetLabelText_new(m_skillEffectLabel2_1, LabelBuffTexts[0], effectInfo1.GetSource_buffText());
			SetLabelText_new(m_skillEffectLabel2_2, LabelBuffTexts[1], effectInfo2.GetSource_buffText());
			break;
		case 3:
			SetLabelText_new(m_skillLabel3, skillName, infoSkill.GetSource_name());
			SetLabelText_new(m_skillEffectLabel3_1, LabelBuffTexts[0], effectInfo1.GetSource_buffText());
			SetLabelText_new(m_skillEffectLabel3_2, LabelBuffTexts[1], effectInfo2.GetSource_buffText());
			SetLabelText_new(m_skillEffectLabel3_3, LabelBuffTexts[2], effectInfo3.GetSource_buffText());
			break;
		default:
			SetLabelText_new(m_skillLabel0, skillName, infoSkill.GetSource_name());
			SetActive(m_skillEffect0, true);
			SetActive(m_skillEffect1, false);
			SetActive(m_skillEffect2, false);
			SetActive(m_skillEffect3, false);
			break;
		}
		
	}

	private void OnSetImage(string filename, bool bSuccess) {
		// The image stays hidden when the load fails.
		SetActive(m_cutInImage, bSuccess);
	}

	private void OnDestroy() {
		// The null check lets the cut-in be destroyed when no one has subscribed.
		if (onDestory != null) onDestory();
	}
}
