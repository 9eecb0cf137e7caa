/*
 * Shows one of two child views of a guild guardian panel, a display view or a battle view, chosen
 * by whether a guild battle is under way. Open and tab-animation messages are forwarded only to
 * the battle view.
 */
using UnityEngine;

public class Guild_GuardianUI : BaseBehaviour {
	//가디언 정보-전시 상태
	[SerializeField]GameObject m_normalState;
	//가디언 정보-전투 중
	[SerializeField]GameObject m_battleState;
	/// <summary>
	/// Both views start hidden until ShowUI picks one.
	/// </summary>
	void Awake() {
		m_normalState.SetActive(false);
		m_battleState.SetActive(false);
	}

	void OnOpened() {
		m_battleState.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
	}

	public void ShowUI(GameObject parent) {
		if(Util.GuildUtil.IsUnderBattle()) {//전투 중
			m_battleState.SetActive(true);
			m_normalState.SetActive(false);
			m_battleState.GetComponent<Guild_GuardianBattleUI>().ShowUI(parent);
		}
		else {//그 외
			m_battleState.SetActive(false);
			m_normalState.SetActive(true);
			m_normalState.GetComponent<Guild_GuardianNormalUI>().ShowUI(parent);
		}
	}

	public Guild_GuardianNormalUI GetGGNormalUI() {
		return m_normalState.GetComponent<Guild_GuardianNormalUI>();
	}

	public Guild_GuardianBattleUI GetGGBattleUI() {
		return m_battleState.GetComponent<Guild_GuardianBattleUI>();
	}

	void OnTabAnimationEnd() {
		// The message is dropped while the battle view is inactive.
		if(m_battleState.activeSelf) {
			m_battleState.SendMessage("OnTabAnimationEnd", SendMessageOptions.DontRequireReceiver);
		}
	}
}
