/*
 * Shows the battle start banner with an optional guild buff box and an optional mission quest box.
 * SetGuildBuff and SetMissionQuest store their info, fill the labels, toggle their box and raise
 * m_isSet. The next Update then runs OnSet once to lay out the shared m_ani02 group for whichever
 * boxes are present. OnEnable reapplies each box's visibility from the stored info. length reports
 * the longest Animation clip among the children, inactive ones included.
 */
using UnityEngine;

public class BattleStartAni : BaseBehaviour {
	[SerializeField]
	private Transform	m_ani01 = null;	//미션(희미한 배경)
	[SerializeField]
	private Transform	m_ani02 = null;	//길드버프 및 미션퀘스트(어두운 배경)
	[SerializeField]
	private GameObject m_infoBackground = null;

	[SerializeField]
	private GameObject	m_guildBuff = null;
	[SerializeField]
	private UITexture	m_guildBuffIcon = null;
	[SerializeField]
	private UILabel		m_guildBuffNameLabel = null;
	[SerializeField]
	private UILabel		m_guildBuffDescriptionLabel = null;

	[SerializeField]
	private GameObject m_missionQuest = null;
	[SerializeField]
	private UILabel m_missionQuestTitleLabel = null;
	[SerializeField]
	private GameObject	m_missionQuestRewardExp = null;
	[SerializeField]
	private UILabel		m_missionQuestRewardExpLabel = null;
	[SerializeField]
	private GameObject m_missionQuestRewardCash = null;
	[SerializeField]
	private UILabel m_missionQuestRewardCashLabel = null;
	[SerializeField]
	private GameObject m_missionQuestRewardGold = null;
	[SerializeField]
	private UILabel m_missionQuestRewardGoldLabel = null;

	private Info.InfoSkill m_infoGuildBuffSkill = null;
	private Info.InfoMissionQuest m_infoMissionQuest = null;

	/// <summary>
	/// Defers the layout to Update, so calling both setters in the same frame leads to a single
	/// OnSet that sees both values.
	/// </summary>
	private bool m_isSet = false;

	[SerializeField]
	private float m_guildBuffOnlyX = 200;
	[SerializeField]
	private float m_missionQuestOnlyX = -200;

	public float length {
		get {
			// Children without a clip are skipped; e.g. clips of 1.2 and 2.5 give 2.5, and no
			// clips gives 0.
			float length = 0;
			foreach (var ani in GetComponentsInChildren<Animation>(true)) {
				if (ani.clip && length < ani.clip.length) {
					length = ani.clip.length;
				}
			}
			return length;
		}
	}

	private void Awake() {
		// The icon stays hidden until its image loads successfully.
		SetActive(m_guildBuffIcon, false);
	}
	private void OnEnable() {
		// Uses the stored info's truth test, so a missing info hides its box.
		SetActive(m_guildBuff, m_infoGuildBuffSkill);
		SetActive(m_missionQuest, m_infoMissionQuest);
	}
	private void Update() {
		if(m_isSet) {
			m_isSet = false;
			OnSet();
		}
	}

	#region GuildBuff

	public void SetGuildBuff(Info.InfoSkill infoSkill) {
		m_infoGuildBuffSkill = infoSkill;
		if (infoSkill) {
			SetLabelText_new(m_guildBuffNameLabel, Util.SkillUtil.GetSkillName(infoSkill), infoSkill.GetSource_name());
			SetLabelText_new(m_guildBuffDescriptionLabel, Util.SkillUtil.GetSkillDescription(infoSkill), infoSkill.GetSource_description());
			resourceManager.SetImage(m_guildBuffIcon, infoSkill.thumbnail, (filename, bSuccess) => {
				// The icon is shown only when the load succeeds.
				SetActive(m_guildBuffIcon, bSuccess);
			});
		}
		SetActive(m_guildBuff, infoSkill);
		m_isSet = true;
	}
	#endregion

	#region MissionQuest
	public void SetMissionQuest(Info.InfoMissionDetail imd) {
		var infoMissionQuest = Util.QuestUtil.GetInfoMissionQuest(imd);
		m_infoMissionQuest = infoMissionQuest;
		// In Replay story mode, the mission quest box is suppressed even when a quest exists.
		if (Util.StoryUtil.currStoryMode == Util.StoryUtil.StoryMode.Replay) m_infoMissionQuest = null;

		if (m_infoMissionQuest) {
			// The description is a format string that gets category_val as its first argument.
			SetLabelText_new(m_missionQuestTitleLabel, string.Format(m_infoMissionQuest.description, m_infoMissionQuest.category_val), m_infoMissionQuest.GetSource_description());
			// Each reward row is shown only for a positive amount; zero or negative hides it.
			bool showExp = m_infoMissionQuest.d_exp > 0;
			if (showExp) {
				SetLabelText_new(m_missionQuestRewardExpLabel, m_infoMissionQuest.d_exp, null);
			}
			SetActive(m_missionQuestRewardExp, showExp);
			bool showCash = m_infoMissionQuest.d_cash > 0;
			if (showCash) {
				SetLabelText_new(m_missionQuestRewardCashLabel, m_infoMissionQuest.d_cash, null);
			}
			SetActive(m_missionQuestRewardCash, showCash);
			bool showGold = m_infoMissionQuest.d_gold > 0;
			if (showGold) {
				SetLabelText_new(m_missionQuestRewardGoldLabel, m_infoMissionQuest.d_gold, null);
			}
			SetActive(m_missionQuestRewardGold, showGold);
			SortMissionQuestReward(showExp, showCash, showGold);
		}

		SetActive(m_missionQuest, m_infoMissionQuest);
		m_isSet = true;
	}

	private void SortMissionQuestReward(bool showExp, bool showCash, bool showGold) {
		Vector3 pos = Vector3.zero;
		// Visible rows stack down from y = 0 in steps of 40; e.g. with exp hidden, cash goes to 0
		// and gold to -40.
		if (showExp) {
			SetLocalPosition(m_missionQuestRewardExp, pos);
			pos.y -= 40;
		}
		if (showCash) {
			SetLocalPosition(m_missionQuestRewardCash, pos);
			pos.y -= 40;
		}
		if (showGold) {
			SetLocalPosition(m_missionQuestRewardGold, pos);
		}
	}
	#endregion

	private float GetWidth(GameObject go) {
		if (!go) return 0;
		var boxCollider = go.collider as BoxCollider;
		if (!boxCollider) return 0;
		return boxCollider.size.x;
	}

	private void OnSet() {
		// Nothing is laid out when m_ani02 is not assigned.
		if(m_ani02) {
			// A single box shifts m_ani02 sideways (200 or -200 by default). With both or neither,
			// the position is left alone and the background is shown for both and hidden for
			// neither.
			if (m_infoGuildBuffSkill  && !m_infoMissionQuest) {
				var vec = m_ani02.localPosition;
				vec.x = m_guildBuffOnlyX;
				m_ani02.localPosition = vec;
			}
			else if(!m_infoGuildBuffSkill  && m_infoMissionQuest) {
				var vec = m_ani02.localPosition;
				vec.x = m_missionQuestOnlyX;
				m_ani02.localPosition = vec;
			}else {
				SetActive(m_infoBackground, m_infoGuildBuffSkill || m_infoMissionQuest);
			}
		}
	}
}
