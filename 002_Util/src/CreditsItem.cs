/*
 * Shows one credits entry: a title label and a member label that grows by one line per added name.
 */
using UnityEngine;

public class CreditsItem : BaseBehaviour {
	[SerializeField] private UILabel m_titleLabel = null;
	[SerializeField] private UILabel m_memberLabel = null;

	public void InitLabel(string title, string member) {
		m_titleLabel.text = title;
		m_memberLabel.text = member;
	}

	public void AddMember(string member) {
		m_memberLabel.text += "\n" + member;
	}
}
