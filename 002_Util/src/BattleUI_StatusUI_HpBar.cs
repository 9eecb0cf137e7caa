/*
 * Fills the HP label, HP slider, level label, friend icon and one attribute icon from a bound
 * character's status. Set only stores the character, and nothing is drawn until Refresh, which
 * also runs the one-time Awake if needed and always switches to the detailed layout.
 */
using UnityEngine;

public class BattleUI_StatusUI_HpBar : BaseBehaviour {

	[SerializeField] private UILabel m_levelLabel;
	[SerializeField] private UILabel m_hpLabel;
	[SerializeField] private UISlider m_hpBar;

	[SerializeField] private GameObject m_simple;
	[SerializeField] private UIWidget m_simple_highlight;
	[SerializeField] private GameObject m_detail;
	[SerializeField] private UIWidget m_detail_highlight;
	[SerializeField] private UIWidget m_detail_icon_friend;
	[SerializeField] private UIWidget m_detail_icon_earth;
	[SerializeField] private UIWidget m_detail_icon_fire;
	[SerializeField] private UIWidget m_detail_icon_air;
	[SerializeField] private UIWidget m_detail_icon_water;

	private UIWidget m_highlight;
	private Battle.BattleCharCtrl m_battleCharCtrl;
	private bool m_inited;

	void Awake() {
		if (m_inited) return;

		SetActive(m_simple_highlight, false);
		SetActive(m_detail, false);
		SetActive(m_detail_highlight, false);
		m_inited = true;
	}

	public void Set(Battle.BattleCharCtrl battleCharCtrl) {

		m_battleCharCtrl = battleCharCtrl;
	}

	public void Refresh() {

		// Does nothing until a character with a status is bound.
		if (!m_battleCharCtrl || !m_battleCharCtrl.status) {
			return;
		}
		if (!m_inited) Awake();

		var status = m_battleCharCtrl.status;

		// 체력
		int hp = Mathf.Max(0, status.uiHp);
		// The label uses HP clamped at 0, so -20 prints as 0; the slider takes hpRatio as given.
		SetLabelText(m_hpLabel, Util.Formatter.Int(hp));
		SetSliderValue(m_hpBar, status.hpRatio);


		SetLabelText(m_levelLabel, Util.Formatter.Int(status.level));

		// 친구 UI
		bool friend = !m_battleCharCtrl.isMonster && Battle.BattleManager.currentInstance.IsFriend(m_battleCharCtrl);
		// Monsters never show the friend icon, whatever the battle manager reports.
		SetActive(m_detail_icon_friend, friend);

		SetIcon(m_battleCharCtrl.attrType);

		// Always the detailed variant, so after the first Refresh, Highlight toggles the detail
		// highlight.
		SetSimpleOrDetail(false);
	}

	/// <summary>
	/// 간단 버전 UI 또는 상세 버전 UI를 설정함.
	/// </summary>
	/// <param name="isSimple">true if this <see cref="BattleUI_StatusUI_HpBar"/> is simple.</param>
	void SetSimpleOrDetail(bool isSimple) {

		if (isSimple) {
			m_highlight = m_simple_highlight;
		} else {
			m_highlight = m_detail_highlight;
		}
		SetActive(m_simple, isSimple);
		SetActive(m_detail, !isSimple);
	}

	/// <summary>
	/// At most one of the four icons is on; any attribute other than Earth, Fire, Air or Water
	/// hides them all.
	/// </summary>
	private void SetIcon(AttrType attribution) {
		// 속성 별 아이콘 처리
		SetActive(m_detail_icon_earth, attribution == AttrType.Earth);
		SetActive(m_detail_icon_fire,  attribution == AttrType.Fire);
		SetActive(m_detail_icon_air,   attribution == AttrType.Air);
		SetActive(m_detail_icon_water, attribution == AttrType.Water);
	}

	public void Highlight(bool value) {
		SetActive(m_highlight, value);
	}
}
